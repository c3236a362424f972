// Stand-in for the Google Mobile Ads (AdMob) SDK.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static AdSize SmartBanner;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { throw new System.NotImplementedException(); }
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { throw new System.NotImplementedException(); }
        public void Show() { throw new System.NotImplementedException(); }
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { throw new System.NotImplementedException(); }
        public event EventHandler<EventArgs> AdClosed;
        public void LoadAd(AdRequest request) { throw new System.NotImplementedException(); }
        public bool IsLoaded() { throw new System.NotImplementedException(); }
    }
}
