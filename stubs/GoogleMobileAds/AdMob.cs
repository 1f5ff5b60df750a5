// Stand-in for the Google Mobile Ads (AdMob) SDK: its request, size and event types, the interstitial and
// the rewarded video. No network: an ad loads when asked, and a rewarded video shown is watched to the end.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public int Width { get; }
        public int Height { get; }
        public AdSize(int width, int height) => (Width, Height) = (width, height);
        public static readonly AdSize Banner = new AdSize(320, 50);
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public bool IsLoaded() => loaded;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("AdMob interstitial loaded: " + adUnitId);
        }

        /// <summary>
        /// Here Show leaves the ad loaded, so IsLoaded stays true. In the real SDK an interstitial
        /// is shown once per load.
        /// </summary>
        public void Show() => Debug.Log("AdMob interstitial shown: " + adUnitId);
        public void Destroy() => Debug.Log("AdMob interstitial destroyed: " + adUnitId);
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        string adUnitId;

        public event EventHandler<Reward> OnAdRewarded;
        public bool IsLoaded() => adUnitId != null;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Debug.Log("AdMob rewarded video loaded: " + adUnitId);
        }

        public void Show()
        {
            Debug.Log("AdMob rewarded video shown: " + adUnitId);
            adUnitId = null;
            // The reward event fires inside Show, before it returns. The real SDK raises it later,
            // after the user has watched.
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>The native layer behind a banner or a native express ad: it prints what it would draw.</summary>
    internal class NativeAdClient : IBannerClient, INativeExpressAdClient
    {
        string kind, adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => Create("banner", adUnitId, adSize, position);
        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) => Create("native ad", adUnitId, adSize, position);

        void Create(string kind, string adUnitId, AdSize adSize, AdPosition position)
        {
            (this.kind, this.adUnitId) = (kind, adUnitId);
            Print($"made, {adSize.Width}x{adSize.Height} at {position}");
        }

        public void LoadAd(AdRequest request)
        {
            Print("loaded");
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void ShowBannerView() => Print("shown");
        public void HideBannerView() => Print("hidden");
        public void DestroyBannerView() => Print("destroyed");
        public void ShowNativeExpressAdView() => Print("shown");
        public void HideNativeExpressAdView() => Print("hidden");
        public void DestroyNativeExpressAdView() => Print("destroyed");

        void Print(string what) => Debug.Log($"AdMob {kind} {what}: {adUnitId}");
    }
}
