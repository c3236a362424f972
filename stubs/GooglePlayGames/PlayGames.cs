// Stand-in for the Google Play Games plugin and the Google API types its interface files name.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public static bool DebugLogEnabled { get; set; }
        public ILocalUser localUser { get { return user; } }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (instance == null) instance = new PlayGamesPlatform();
            Log("initialized");
        }

        // Makes the platform Social.Active (initialized with the default configuration if it was not).
        public static PlayGamesPlatform Activate()
        {
            if (instance == null) instance = new PlayGamesPlatform();
            Social.Active = instance;
            Log("activated");
            return instance;
        }

        // Stand-in only: the signed-in player's saved game, the file cloud_<id>.json in the data
        // folder; empty when there is none.
        public string LoadCloudSave()
        {
            string file = System.IO.Path.Combine(Application.persistentDataPath, "cloud_" + user.id + ".json");
            return user.authenticated && System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : string.Empty;
        }

        public void SignOut()
        {
            user.signedIn = false;
            Log("signed out");
        }

        internal static void Log(string text)
        {
            if (DebugLogEnabled) Debug.Log("PlayGames: " + text);
        }
    }

    public interface TokenClient
    {
    }

    // The player on this machine: the setting GAME_PLAYER_ID (default player1); sign-in succeeds
    // unless test code has the player cancel it (testCancelled).
    public class PlayGamesLocalUser : ILocalUser
    {
        internal bool signedIn;
        public static bool testCancelled;

        public bool authenticated { get { return signedIn; } }
        public string id
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_PLAYER_ID");
                return !signedIn ? string.Empty : string.IsNullOrEmpty(p) ? "player1" : p;
            }
        }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = !testCancelled;
            PlayGamesPlatform.Log(signedIn ? "signed in as " + id : "sign-in cancelled");
            if (callback != null) callback(signedIn);
        }

        public class PlayerStats
        {
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration.Builder EnableSavedGames() { return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }

    public enum CommonStatusCodes
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }

    public class Status
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public abstract class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult
    {
        public abstract Com.Google.Android.Gms.Common.Api.Status getStatus();
        public abstract PlayerStats getPlayerStats();
    }

    public interface PlayerStats
    {
    }
}
