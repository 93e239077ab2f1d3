using UnityEngine;
using ChartboostSDK;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Persistent singleton, like SoundManager. Shows an AdMob interstitial on every third counted
/// call, and a Chartboost interstitial on request.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public string interstitialAdUnitId;
    IInterstitialClient interstitial;
    int interstitialCounter;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        interstitial = new InterstitialClient();
        interstitial.CreateInterstitialAd(interstitialAdUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    public void showInterstitialAdsInCounter()
    {
        interstitialCounter++;
        if (interstitialCounter % 3 == 0 && interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
            interstitial.LoadAd(new AdRequest());
        }
    }

    public void showChartBoostInterstitial()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }
}
