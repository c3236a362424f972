using UnityEngine;

public class AppLovinAdEventListener : MonoBehaviour
{
    /// <summary>
    /// Receives SDK event strings. The checks run in order and match substrings, so the first
    /// branch whose text appears in the event wins.
    /// </summary>
    void onAppLovinEventReceived(string ev) {
        Debug.Log("onAppLovinEventReceived : "+ ev);
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            char[] delimiter = { '|' };
            string[] split = ev.Split(delimiter);

            // A reward event is split on '|', with the amount at index 1 and the name at index 2;
            // fewer fields or a non-numeric amount throws here.
            double currencyAmount = double.Parse(split[1]);
            string  currencyName = split[2];

            updateBalance(currencyAmount, currencyName);
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
            // A rewarded video was successfully loaded.
            Debug.Log(" A rewarded video was successfully loaded.");
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            // A rewarded video failed to load.
            Debug.Log("A rewarded video failed to load.");
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // A rewarded video has been closed.  Preload the next rewarded video.
            Debug.Log("A rewarded video has been closed.  Preload the next rewarded video.");
            // Reloads after the ad closes so the next rewarded ad is ready.
            AppLovin.LoadRewardedInterstitial();
        }
    }

    void updateBalance(double amount, string currencyName) {
        Debug.Log("updateBalance amount : " + amount + ", currencyName : " + currencyName);
        Singleton<GPGSMng>.GetInstance.uADMng.AppLovinFinish(); //광고보고 주는 보상 추가
    }
}
