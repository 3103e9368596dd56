// Stand-ins for Unity Ads (UnityEngine.Advertisements) and Google Mobile Ads (GoogleMobileAds.Api):
// no ad is real. Only the members the game's scripts call.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        public static bool isSupported => true;
        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady(string placementId) => initialized;

        // A video "plays" to its end once initialised; before that it fails.
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Video " + placementId + (initialized ? " shown" : " failed"));
            options?.resultCallback?.Invoke(initialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public void Show()
        {
            UnityEngine.Debug.Log("Interstitial " + adUnitId + " shown");
            loaded = false;
        }
    }
}
