using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing, and results arrive only through these two events.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Raised when Admob failed to deliver a native ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when a new custom native ad was loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Load ad using the default ad loader client.
        /// </summary>
        /// <param name="request"> Admob AdMob API request.</param>
        void LoadAd(AdRequest request);
    }
}
