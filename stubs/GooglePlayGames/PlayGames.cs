// Stand-in for the Google Play Games plugin and the Google API types its interface files name.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : UnityEngine.SocialPlatforms.ISocialPlatform
    {
        public static bool DebugLogEnabled { get; set; }
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { throw new System.NotImplementedException(); }
        public static PlayGamesPlatform Activate() { throw new System.NotImplementedException(); }
        public void SignOut() { throw new System.NotImplementedException(); }
    }

    public interface TokenClient
    {
    }

    public class PlayGamesLocalUser
    {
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
            public PlayGamesClientConfiguration.Builder EnableSavedGames() { throw new System.NotImplementedException(); }
            public PlayGamesClientConfiguration Build() { throw new System.NotImplementedException(); }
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
