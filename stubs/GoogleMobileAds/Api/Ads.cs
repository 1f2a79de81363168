// Stand-in for the AdMob SDK (not AdMob): loading marks an ad loaded; showing one prints a line naming it.
// A rewarded video reports that it was watched to the end; a closed interstitial raises OnAdClosed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { }

        public void Show() { Debug.Log("[AdMob] banner '" + adUnitId + "' shown at " + position); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        /// <summary>
        /// Unlike the SDK, where OnAdClosed comes only after the user closes the ad, Show here
        /// raises it at once, before returning.
        /// </summary>
        public void Show()
        {
            loaded = false;
            Debug.Log("[AdMob] interstitial '" + adUnitId + "' shown and closed");
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        string adUnitId;

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) { this.adUnitId = adUnitId; }

        public bool IsLoaded() { return adUnitId != null; }

        /// <summary>
        /// Both events fire inside Show, reward first; the SDK raises them only after the user
        /// watches and closes the video.
        /// </summary>
        public void Show()
        {
            string shown = adUnitId;
            adUnitId = null;
            Debug.Log("[AdMob] rewarded video '" + shown + "' watched to the end");
            if (OnAdRewarded != null) OnAdRewarded(this, EventArgs.Empty);
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
