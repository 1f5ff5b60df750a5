using System;
using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Same lifecycle as IBannerClient: the view is created at a fixed position, then loaded,
    /// shown, hidden and destroyed.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Create a Native Express ad from the unity plugin.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                AdPosition position);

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

        // Shows the Native Express ad.
        void ShowNativeExpressAdView();

        //
        // Summary:
        //     Hides the NativeExpress ad. This doesn't destroy the NativeExpress ad and
        //     it can be shown again by calling GoogleMobileAds.Api.NativeExpressAdView.Show().
        void HideNativeExpressAdView();

        //
        // Summary:
        //     Destroys the NativeExpress view. This will stop any ads from being shown.
        //     Manually calling this method is not required for apps compiled for iOS. On
        //     iOS, the NativeExpress ad views have to be cached on the objective C side without
        //     the ability to destroy instances of them.
        //     You should call this method when you are done with a NativeExpress object
        //     and want to reload the ad. A destroyed ad cannot be shown again. Make sure
        //     no other objects reference a NativeExpress object before calling GoogleMobileAds.Api.NativeExpressAdView.Destroy(),
        //     otherwise you may cause a NullReferenceException.
        void DestroyNativeExpressAdView();
    }
}
