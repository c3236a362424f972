/*
 * Creates and preloads an AdMob interstitial and a bottom smart banner on Android, and reloads the
 * interstitial whenever one closes. Reward requests do not display an ad here. They go straight to
 * GameManager.gm.ShowAdsFinished with the requested type.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class GoogleAdMobManager : MonoBehaviour
{
    BannerView bannerView;
    InterstitialAd interstitial;

    string googleAdType = string.Empty;

    /// <summary>
    /// Requests a fresh interstitial after each close, so the next show has one loaded.
    /// </summary>
    public void EventAdClose(object sender, EventArgs args)
    {
        print("event ad close!");
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        interstitial.LoadAd(request);
    }

    void Awake()
    {
        // Ad objects are created only on Android, so on other platforms bannerView and
        // interstitial stay unassigned.
        if (Application.platform == RuntimePlatform.Android)
        {
            interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
            interstitial.AdClosed += EventAdClose;
            bannerView = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
            AdRequest.Builder builder = new AdRequest.Builder();
            AdRequest request = builder.Build();
            interstitial.LoadAd(request);
            bannerView.LoadAd(request);
        }
    }

    public void AdmobBannerView()
    {
        bannerView.Show();
    }

    public bool AdMobFullAdIsReady()
    {
        // Reports ready in the Windows editor so ad flows can run there.
        if (Application.platform == RuntimePlatform.WindowsEditor)
            return true;
        else
        {
            return interstitial != null && interstitial.IsLoaded();
        }
    }

    public void VideoSubShowGoogleAd(string adType)
    {
        googleAdType = adType;
        googleAdReward();
    }

    void googleAdReward()
    {
        // An empty type is ignored, and clearing the type afterwards stops a repeated call from
        // rewarding again.
        if (googleAdType == string.Empty)
            return;

        GameManager.gm.ShowAdsFinished(googleAdType);
        googleAdType = string.Empty;
    }
}
