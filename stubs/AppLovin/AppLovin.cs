// Stand-in for the AppLovin SDK: events go as text to the listener object's onAppLovinEventReceived.
using UnityEngine;

public class AppLovin
{
    static string listener;
    static bool loaded;

    public static void SetSdkKey(string sdkKey) { Debug.Log("AppLovin: sdk key " + sdkKey); }
    /// <summary>
    /// Only logs; the real SDK initializes.
    /// </summary>
    public static void InitializeSdk() { Debug.Log("AppLovin: initialize"); }
    public static void SetUnityAdListener(string gameObjectToNotify) { listener = gameObjectToNotify; }

    /// <summary>
    /// Ready at once here; the SDK reports a load only after fetching an ad.
    /// </summary>
    public static void LoadRewardedInterstitial()
    {
        loaded = true;
        Send("LOADEDREWARDED");
    }

    public static bool IsIncentInterstitialReady() { return loaded; }

    // A placement "rwd|<amount>|<currency>" rewards that amount; the ad then closes.
    public static void ShowRewardedInterstitial(string placement)
    {
        Debug.Log("AppLovin: show " + placement);
        if (!loaded) return;
        loaded = false;
        string[] p = placement.Split('|');
        if (p.Length == 3 && p[0] == "rwd") Send("REWARDAPPROVEDINFO|" + p[1] + "|" + p[2]);
        Send("HIDDENREWARDED");
    }

    static void Send(string ev)
    {
        GameObject go = listener == null ? null : GameObject.Find(listener);
        if (go == null) Debug.Log("AppLovin: no listener for " + ev);
        else go.SendMessage("onAppLovinEventReceived", ev);
    }
}
