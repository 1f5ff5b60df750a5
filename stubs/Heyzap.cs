// Stand-in for the Heyzap ads SDK: no network, it prints what it would show.
using UnityEngine;

public static class HeyzapAds
{
    internal static string publisherId;

    public static void Start(string publisherId)
    {
        HeyzapAds.publisherId = publisherId;
        Debug.Log("Heyzap started: " + publisherId);
    }

    public static void ShowMediationTestSuite() => Debug.Log("Heyzap test suite shown: " + publisherId);
}

public static class HZInterstitialAd
{
    public static void Show() => Debug.Log("Heyzap interstitial shown: " + HeyzapAds.publisherId);
}
