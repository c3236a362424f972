// Stand-in for the Unity Ads SDK.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) { throw new System.NotImplementedException(); }
        public static bool IsReady(string placementId) { throw new System.NotImplementedException(); }
        public static void Show(string placementId, ShowOptions showOptions) { throw new System.NotImplementedException(); }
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
