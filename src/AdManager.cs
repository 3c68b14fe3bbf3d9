using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour
{
    // The one instance, reached by GameManager
    public static AdManager instence;

    // Ad ids, set in the scene
    [SerializeField]
    private string unityGameId;

    [SerializeField]
    private string admobInterstitialId;

    private InterstitialAd interstitial;

    private void Awake()
    {
        instence = this;
    }

    public void InitialAds()
    {
        Advertisement.Initialize(unityGameId); // Unity Ads for the buttons
        Chartboost.cacheInterstitial(CBLocation.Default); // Chartboost interstitial for pause
        interstitial = new InterstitialAd(admobInterstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build()); // AdMob interstitial for level success
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void ShowChartBoost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void ShowUnityAd()
    {
        Advertisement.Show();
    }
}
