using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // IBannerClient interface.
    internal interface IBannerClient
    {
        // Create a Banner ad from the unity plugin.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Raised after LoadAd once an ad has arrived.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Raised instead of OnAdLoaded when the request fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when the user taps the ad and its content opens over the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Pairs with OnAdOpening, raised when that content is closed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Raised when a tap sends the user out of the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;
        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner ad.
        void ShowBannerView();

        //
        // Summary:
        //     Hides the banner ad. This doesn't destroy the banner ad and it can be
        //     shown again by calling GoogleMobileAds.Api.IBannerClient.Show().
        void HideBannerView();
        //
        // Summary:
        //     Destroys the BannerView object, calls destroy methods of the underlying
        //     native BannerView objects, and releases the ad object references. This
        //     will stop any ads from being shown.
        //     You should call this method when you are done with a BannerView object
        //     and want to reload the ad. The ad for a destroyed BannerView object cannot
        //     be shown again. Make sure no other objects reference a BannerView object
        //     before calling GoogleMobileAds.Api.IBannerClient.Destroy(), otherwise
        //     you may cause a NullReferenceException.
        void DestroyBannerView();
    }
}
