// Stand-in for the Google Mobile Ads (AdMob) SDK: an ad is loaded once requested; banners are logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string unit;
        readonly AdPosition at;
        bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            unit = adUnitId;
            at = position;
        }

        public void LoadAd(AdRequest request) { loaded = true; }

        // Shows the loaded banner; one with no ad loaded shows nothing.
        public void Show() { if (loaded) Debug.Log("AdMob: banner " + unit + " at " + at); }
    }

    public class InterstitialAd
    {
        readonly string unit;
        bool loaded;

        public InterstitialAd(string adUnitId) { unit = adUnitId; }
        public event EventHandler<EventArgs> AdClosed;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("AdMob: loaded " + unit);
        }

        public bool IsLoaded() { return loaded; }
    }
}
