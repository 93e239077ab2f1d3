using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines an object that holds a AdMob native express ad view.
    /// </summary>
    public interface INativeExpressAdClient
    {
        // Raised when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when an ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when a user returns to the application after visiting the URL from the ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when an ad opened an external link causing the user to
        // leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a native express ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">AdMob ad size.</param>
        /// <param name="position">AdMob ad position.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a native express ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">AdMob ad size.</param>
        /// <param name="x">The horizontal position of the native express ad view.</param>
        /// <param name="y">The vertical position of the native express ad view.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Loads a Natine express ad view using the defeult client.
        /// </summary>
        /// <param name="request">Load request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the native express ad view.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the native express ad view.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroies the native express ad view.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
