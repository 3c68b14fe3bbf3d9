// Stand-in for the Unity Ads, Chartboost and Google Mobile Ads SDKs: the members AdManager calls; an ad shows as a line.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId) => initialized = true;

        public static void Show()
        {
            if (initialized)
            {
                Console.WriteLine("[ad] Unity ad");
            }
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        private static CBLocation cached;

        public static void cacheInterstitial(CBLocation location) => cached = location;

        public static void showInterstitial(CBLocation location)
        {
            if (cached == location)
            {
                Console.WriteLine("[ad] Chartboost interstitial");
            }
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        /// <summary>
        /// Here the load succeeds at once, whereas the Google Mobile Ads SDK loads over the
        /// network, so IsLoaded stays false until that load finishes.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("[ad] AdMob interstitial");
            loaded = false; // One load, one show
        }
    }
}
