using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{

    /// <summary>
    /// Defines an object that holds a AdMob banner view.
    /// </summary>
    public interface IBannerClient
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
        /// Creates a bannerview.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">AdMob ad size.</param>
        /// <param name="position">AdMob ad position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a bannerview.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        /// <param name="adSize">AdMob ad size.</param>
        /// <param name="x">The horizontal position of the banner view.</param>
        /// <param name="y">The vertical position of the banner view.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Loads a banner view using the defeult banner view.
        /// </summary>
        /// <param name="request">Load request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroies the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
