// Stand-in for the AppLovin ads SDK: no network; an ad loads when asked, and a rewarded video shown is
// watched to the end.
using System;
using UnityEngine;

public static class AppLovin
{
    static string sdkKey;
    static bool rewardedLoaded;

    public static void SetSdkKey(string key) => sdkKey = key;
    public static void InitializeSdk() => Debug.Log("AppLovin initialised: " + sdkKey);
    public static void PreloadInterstitial() => Debug.Log("AppLovin interstitial loaded: " + sdkKey);

    public static void LoadRewardedInterstitial()
    {
        rewardedLoaded = true;
        Debug.Log("AppLovin rewarded video loaded: " + sdkKey);
    }

    public static bool IsIncentInterstitialReady() => rewardedLoaded;

    public static void ShowRewardedInterstitial(Action watched)
    {
        rewardedLoaded = false;
        Debug.Log("AppLovin rewarded video shown: " + sdkKey);
        watched();
    }
}
