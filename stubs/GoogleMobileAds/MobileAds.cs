// Stand-in for the mobile ad SDK: no network. A load finishes on the next frame, through a hidden
// kept-alive behaviour as the real plug-in does, and raises OnAdLoaded; shown ads print a line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("MobileAds initialized: " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);
        public int Width, Height;
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs { }

    // Runs the ad callbacks on the main thread, one frame after the request.
    class MobileAdsEventExecutor : MonoBehaviour
    {
        static MobileAdsEventExecutor instance;
        readonly List<Action> pending = new List<Action>();

        public static void Next(Action action)
        {
            if (!instance)
            {
                var go = new GameObject("MobileAdsMainThreadExecuter");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<MobileAdsEventExecutor>();
            }
            instance.pending.Add(action);
        }

        void Update()
        {
            var now = new List<Action>(pending);
            pending.Clear();
            foreach (var action in now) action();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;
        bool destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => MobileAdsEventExecutor.Next(() =>
        {
            if (!destroyed) Debug.Log("Banner " + adUnitId + " shows at " + position);
        });

        public void Destroy()
        {
            destroyed = true;
            Debug.Log("Banner " + adUnitId + " destroyed");
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded, destroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        /// <summary>
        /// A load here always succeeds on the next frame and never raises OnAdFailedToLoad, while
        /// the real SDK loads over the network and can fail.
        /// </summary>
        public void LoadAd(AdRequest request) => MobileAdsEventExecutor.Next(() =>
        {
            if (destroyed) return;
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        });

        public bool IsLoaded() => loaded && !destroyed;

        public void Show()
        {
            if (!IsLoaded()) return;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Debug.Log("Interstitial " + adUnitId + " shows");
            // OnAdClosed fires right after OnAdOpening here, while the real SDK raises it only
            // when the user dismisses the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => destroyed = true;
    }
}
