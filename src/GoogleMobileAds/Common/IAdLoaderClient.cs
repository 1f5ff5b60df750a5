using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // AlLoaderClient interface.
    internal interface IAdLoaderClient
    {
        // A CustomNativeTemplate Ad has been received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Ad loading failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Load Ad.
        void LoadAd(AdRequest request);
    }
}
