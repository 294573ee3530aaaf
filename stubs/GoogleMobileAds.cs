// Stand-in for Google Mobile Ads (AdMob, GoogleMobileAds.Api): no network; a load makes the ad ready, a show uses it up.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder { public AdRequest Build() { return new AdRequest(); } }
    }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class AdSize
    {
        public int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("AdMob rewarded video loaded: " + adUnitId);
            // OnAdLoaded is raised inside LoadAd, at once, where the real SDK loads over the
            // network and raises it later.
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        /// <summary>
        /// Ready at once with no request made, where the real ad becomes ready only after a network
        /// load.
        /// </summary>
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show() { loaded = false; Debug.Log("AdMob interstitial shown: " + adUnitId); }
    }

    public class BannerView
    {
        public void Show() { Debug.Log("AdMob banner shown"); }
        public void Hide() { Debug.Log("AdMob banner hidden"); }
    }

    public class NativeExpressAdView
    {
        public readonly string adUnitId;
        public readonly AdSize size;
        public readonly AdPosition position;
        public readonly int x, y;
        public bool loaded, hidden;

        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId; size = adSize; this.position = position;
            Debug.Log("AdMob native ad " + adUnitId + " " + adSize.width + "x" + adSize.height + " at " + position);
        }

        public NativeExpressAdView(string adUnitId, AdSize adSize, int x, int y)
        {
            this.adUnitId = adUnitId; size = adSize; this.x = x; this.y = y;
            Debug.Log("AdMob native ad " + adUnitId + " " + adSize.width + "x" + adSize.height + " at " + x + "," + y);
        }

        public void LoadAd(AdRequest request) { loaded = true; Debug.Log("AdMob native ad loaded: " + adUnitId); }
        public void Hide() { hidden = true; Debug.Log("AdMob native ad hidden: " + adUnitId); }
    }
}
