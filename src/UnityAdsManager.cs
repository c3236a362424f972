/*
 * Picks and plays a rewarded video from AppLovin or Unity Ads. ShowAd relies on VideoAdsCheck
 * having set isAds to whichever network is ready, with either chosen at even odds when both are.
 * ShowAd plays that network and falls back to the other if it is no longer ready. Completion, from
 * Unity's result callback or from AppLovinFinish and AdcolonyFinish, passes adType to
 * GameManager.ShowAdsFinished. A monthly video item skips the ad and rewards at once.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

// ** 동영상 광고 핸들러 입니다. (유니티, 앱러빈)

public class UnityAdsManager : MonoBehaviour {

	string uAdZone = "rewardedVideo";
    string isAds = "null";
    string adType = "adsPotion";

    public bool ShowAdView = false;

    void Awake()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    // 광고 준비 여부 확인
    public bool VideoAdsCheck()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable) { return false; }

        // 정액상품 구매시
        if (NetworkManager.Instance.m_mounth_VideoItem) { return true; }

        isAds = "null";

        // AppLovin IsReady check - 둘다 준비된 경우 무작위로 선택
        if (CheckAppLovin() && Advertisement.IsReady(uAdZone))
        {
            // Range(0, 100) gives 0 to 99, so values below 50 make an even split.
            int num = UnityEngine.Random.Range(0, 100);
            if (num < 50) { isAds = "ads_lovin"; return true; }
            else { isAds = "ads_unity"; return true; }
        }else{
            if (CheckAppLovin())
            {
                isAds = "ads_lovin";
                return true;
            }
            
            if (Advertisement.IsReady(uAdZone))
            {
                isAds = "ads_unity";
                return true;
            }
        }

        isAds = "null";
        return false;
    }

    // 앱러빈 확인
    bool CheckAppLovin()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            return true;
        }
        else
        {
            // A failed check also starts a load, so a later check can succeed.
            AppLovin.LoadRewardedInterstitial();            
            return false;
        }
    }

    void Play_Lovin()
    {
        AppLovin.ShowRewardedInterstitial("rwd|20|potion");
        ShowAdView = true;
    }
    void Play_Unity()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        // 광고 팝업 틈에 얼음 내리는 버그 방지를 위해 체크
        ShowAdView = true;
        Advertisement.Show(uAdZone, options);
    }

    public void ShowAd(string type)
    {
        // 광고 타입 체크
        adType = type;

        // 네트워크 체크
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (NetworkManager.Instance.m_mounth_VideoItem) { GameManager.gm.ShowAdsFinished(adType); return; }

            // If isAds is still "null", as after a failed or skipped check, nothing plays and no
            // callback follows.
            if (isAds == "ads_lovin")
            {
                if (CheckAppLovin())
                { Play_Lovin(); }
                else if (Advertisement.IsReady(uAdZone))
                { Play_Unity(); }
            }
            else if(isAds == "ads_unity")
            {
                if (Advertisement.IsReady(uAdZone))
                { Play_Unity(); }
                else if (CheckAppLovin())
                { Play_Lovin(); }
            }
        }

    }

    public void AppLovinFinish()
    {
        GameManager.gm.ShowAdsFinished(adType);
    }
    public void AdcolonyFinish()
    {
        GameManager.gm.ShowAdsFinished(adType);
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameManager.gm.ShowAdsFinished(adType);
                break;
            case ShowResult.Skipped:

                // Skipped or failed videos give no reward; only updateActionPause is lifted.
                GameManager.gm.updateActionPause = false;
                break;
            case ShowResult.Failed:
 
                GameManager.gm.updateActionPause = false;
                break;
        }
    }

    public Int64 DateTimeToUnixTimestamp(DateTime _DateTime)
    {
        // Counts seconds since 1970-01-01 00:00 with DateTime.Kind ignored, so a local time yields
        // local-based seconds, and fractions are truncated.
        return (Int64)((_DateTime - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds);
    }
}
