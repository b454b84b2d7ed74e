/*
 * Wraps one interstitial ad and attaches logging handlers to its five lifecycle events when
 * constructed. The Ad property returns the wrapped instance to callers. Closing the ad destroys
 * it, so each later showing needs a new InterstitialAd and a new controller.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class InterstitialAdController{
    private InterstitialAd m_interstitialAd;

	public InterstitialAdController(InterstitialAd m_interstitialAd){
		this.m_interstitialAd = m_interstitialAd;
		// Handlers are attached only here, so events the ad raised before it was wrapped are not
		// logged.
		this.m_interstitialAd.OnAdLoaded += HandleOnAdLoaded;
        this.m_interstitialAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        this.m_interstitialAd.OnAdOpening += HandleOnAdOpened;
        this.m_interstitialAd.OnAdClosed += HandleOnAdClosed;
        this.m_interstitialAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;
	}

	public InterstitialAd Ad{
		get { return m_interstitialAd; }
	}

	#region Interstitial callback handlers
    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        // Destroy runs on close, so this instance must not be shown again; loading another
        // interstitial needs a new ad object.
        m_interstitialAd.Destroy();
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeavingApplication event received");
    }
    #endregion
}
