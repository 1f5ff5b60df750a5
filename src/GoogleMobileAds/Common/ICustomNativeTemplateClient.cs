using System;
using System.Collections.Generic;
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Asset keys from GetAvailableAssetNames are the keys to pass to GetText, GetImageByteArray
    /// and PerformClick.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Gets identifier for Custom Native Template being rendered.
        String GetTemplateId();
        // Return byte array for asset with String key passed in.
        byte[] GetImageByteArray(String key);
        // Returns list of asset keys corresponding to assets returned from
        // native ad.
        List<String> GetAvailableAssetNames();
        // Returns text for given asset key.
        String GetText(String key);
        // Performs a click on the asset with assetName in native ad.
        void PerformClick(String assetName);
        // Records impression for the native ad.
        void RecordImpression();
    }
}
