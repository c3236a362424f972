// Stand-in for the Unity Ads SDK: placements are ready once initialized; a shown ad finishes at once.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string game;

        public static void Initialize(string gameId)
        {
            game = gameId;
            Debug.Log("UnityAds: initialize " + gameId);
        }

        public static bool IsReady(string placementId)
        {
            return game != null && !string.IsNullOrEmpty(placementId);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("UnityAds: show " + placementId + " -> " + result);
            // The callback runs before Show returns; Unity Ads calls it only after the ad has
            // closed.
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
        }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }
}
