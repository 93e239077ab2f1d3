// Stand-in for the Google Mobile Ads SDK: no ad service. The API types the game's interfaces
// name, and one interstitial client: LoadAd marks an ad loaded, ShowInterstitial prints it.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

namespace GoogleMobileAds.Common
{
#pragma warning disable 67
    public class InterstitialClient : IInterstitialClient
    {
        string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Debug.Log("AdMob interstitial shown (" + adUnitId + ")");
            loaded = false;
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
#pragma warning restore 67
}
