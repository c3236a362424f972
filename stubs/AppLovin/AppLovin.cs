// Stand-in for the AppLovin SDK.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AppLovin
{
    public static void SetSdkKey(string sdkKey) { throw new System.NotImplementedException(); }
    public static void InitializeSdk() { throw new System.NotImplementedException(); }
    public static void SetUnityAdListener(string gameObjectToNotify) { throw new System.NotImplementedException(); }
    public static void LoadRewardedInterstitial() { throw new System.NotImplementedException(); }
    public static bool IsIncentInterstitialReady() { throw new System.NotImplementedException(); }
    public static void ShowRewardedInterstitial(string placement) { throw new System.NotImplementedException(); }
}
