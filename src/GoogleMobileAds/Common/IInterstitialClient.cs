using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines an object that holds an AdMob interstitial ad.
    /// </summary>
    public interface IInterstitialClient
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
        /// Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an interstitial ad using the default client.
        /// </summary>
        /// <param name="request">Load request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns wether an interstitial ad is loaded or not..
        /// </summary>
        /// <returns><c>true</c>, if interstitial ad is loaded, <c>false</c> otherwise.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows an interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroies an interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
