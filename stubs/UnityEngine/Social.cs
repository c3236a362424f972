// Stand-in for Unity's UnityEngine.Social and UnityEngine.SocialPlatforms.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; }
        public static ILocalUser localUser { get; }
        public static void ShowLeaderboardUI() { throw new System.NotImplementedException(); }
        public static void ShowAchievementsUI() { throw new System.NotImplementedException(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
    }
}
