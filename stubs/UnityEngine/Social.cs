// Stand-in for Unity's UnityEngine.Social and UnityEngine.SocialPlatforms.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static readonly ILocalUser noUser = new NoPlatformUser();

        // The platform that Activate installs (the Play Games platform); none until then.
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser { get { return Active != null ? Active.localUser : noUser; } }
        public static void ShowLeaderboardUI() { Debug.Log("Social: leaderboard UI for " + localUser.id); }
        public static void ShowAchievementsUI() { Debug.Log("Social: achievements UI for " + localUser.id); }

        // The user while no platform is active: never signed in.
        class NoPlatformUser : ILocalUser
        {
            public string id { get { return string.Empty; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Social: no platform active, sign-in fails");
                if (callback != null) callback(false);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }
}
