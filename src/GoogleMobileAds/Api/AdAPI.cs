using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Signal purchases you want to handle.
    /// 
    /// Note: Purchases are initiated from the native layer and can be handled
    /// asynchronously.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase is initiated.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Signal purchases you want to handle.
    /// 
    /// Note: Purchases are initiated from the native layer and can be handled
    /// asynchronously.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when a purchase is successfully completed. The default
        /// behavior is to finish the purchase.
        ///
        /// Call DeferFinish to defer the finishing of the purchase until the
        /// transaction is regognized as valid.
        /// </summary>
        /// <param name="result">Result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Returns true if the transaction for the sku is valid.
        ///
        /// For Android this means the purchase is signed and verified using
        /// the public key.
        ///
        /// See AndroidPublicKey for more information.
        ///
        /// </summary>
        /// <returns><c>true</c>, if purchase is valid, <c>false</c> otherwise.
        /// </returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The Android public key.
        ///
        /// This is used to verify the signature associated with a purchase,
        /// after an in-app billing purchase is complete. Replace "null", with
        /// your public key supplied by Google Play.
        ///
        /// See: https://developer.android.com/google/play/billing/billing_best_practices.html#verify-purchase.
        /// </summary>
        /// <value>The android public key.</value>
        String AndroidPublicKey { get; }
    }

    /// <summary>
    /// Encapsulates a response to an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier, which is the sku from Google Play or
        /// the product identifier from iTunes Connect.
        /// </summary>
        /// <value>The sku.</value>
        String ProductId { get; }

        /// <summary>
        /// Finish the transaction with the native store.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// Signify to the store the result of an in-app purchase execution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        String ProductId { get; }

        /// <summary>
        /// Record the resolution of the purchase. This will call
        /// the native code to finish the transaction, then call the
        /// delegate with the appropriate result.
        /// </summary>
        /// <param name="resolution">Determines which native method to call,
        /// e.g. - DidFailToPurchase().</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    // Specify purchase resolution status codes.

    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Values number from 0 in declaration order, so Failure is the default of an unset field.
        /// Reordering changes every value.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        /// <summary>
        /// The last resolution, used when the product itself is not valid rather than the purchase
        /// failing.
        /// </summary>
        InvalidProduct
    }

    /// <summary>
    /// Enumeration of different Native Ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only native ad type; IAdLoaderClient raises OnCustomNativeTemplateAdLoaded for it.
        /// </summary>
        CustomTemplate
    }

    /// <summary>
    /// Screen anchor passed to CreateBannerView and CreateNativeExpressAdView when the view is
    /// made.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is the zero value, so it is the position an unset field holds.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        /// <summary>
        /// Center is the only value not tied to an edge or corner.
        /// </summary>
        Center
    }

    /// <summary>
    /// Unknown is the zero value, so an unset gender reads as Unknown rather than either sex.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
