// Stand-in for Unity Ads and Google Mobile Ads: no ad network, every request and showing is
// logged, and a rewarded ad always reports Finished. Only the members the game calls.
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
        public static bool IsReady(string placementId) { return true; }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ad shown: " + placementId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GoogleMobileAds.Api
{
    using UnityEngine;

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly string adUnitId;
        readonly Enum position;
        // The game's own AdPosition enum (src/GoogleMobileAds) is not visible from this assembly,
        // so the position is taken as any enum.
        public BannerView(string adUnitId, AdSize adSize, Enum position) { this.adUnitId = adUnitId; this.position = position; }
        public void LoadAd(AdRequest request) { Debug.Log("Banner requested: " + adUnitId + " at " + position); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; Debug.Log("Interstitial requested: " + adUnitId); }
        public bool IsLoaded() { return loaded; }
        public void Show() { Debug.Log("Interstitial shown: " + adUnitId); }
    }
}
