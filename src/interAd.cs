/*
 * Loads one interstitial ad through the shared AdManager when the scene starts and shows it once
 * score.bolumTamamenBitti turns true. Each ad's events append a line to an on-screen debug text
 * and write to the log. LoadAdManually and ShowAdManually let UI hooks replace or show the ad at
 * any time. The coroutine and the manual methods share one controller field, so after
 * LoadAdManually the end-of-level show uses the newer ad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class interAd : MonoBehaviour
{
    public Text m_debugText;

    private InterstitialAdController m_interstitialAdController;

    // Use this for initialization
    void Start()
    {
        m_interstitialAdController = new InterstitialAdController(MonoManager<AdManager>.Instance.PrepareInterstitialAd());
        // Loading starts at once; the handlers below are then attached to the same ad instance.
        MonoManager<AdManager>.Instance.LoadInterstitialAd(m_interstitialAdController.Ad, MonoManager<AdManager>.Instance.PrepareAdRequest());

        m_interstitialAdController.Ad.OnAdLoaded += this.HandleOnAdLoaded;
        m_interstitialAdController.Ad.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        m_interstitialAdController.Ad.OnAdOpening += this.HandleOnAdOpened;
        m_interstitialAdController.Ad.OnAdClosed += this.HandleOnAdClosed;
        m_interstitialAdController.Ad.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;

        StartCoroutine(WaitForEndOfLevel());
    }

    IEnumerator WaitForEndOfLevel()
    {
        // The check runs once per frame until the level is fully finished, and the coroutine then
        // runs the rest only once.
        yield return new WaitUntil(() => score.bolumTamamenBitti);

        // The preference is set to 0 whether or not an ad is shown.
        PlayerPrefs.SetInt("showInterstitialAd", 0);
        // If the ad has not loaded by the end of the level, nothing is shown and this coroutine
        // does not try again.
        if (m_interstitialAdController.Ad.IsLoaded())
        {

            MonoManager<AdManager>.Instance.ShowInterstitialAd(m_interstitialAdController.Ad);
        }
    }

    /// <summary>
    /// Replaces the current ad with a fresh one, destroying the previous instance.
    /// </summary>
    public void LoadAdManually()
    {
        // The old ad is destroyed before the field is replaced, because once the field is
        // overwritten nothing here can reach that ad.
        m_interstitialAdController.Ad.Destroy();
        m_interstitialAdController = new InterstitialAdController(MonoManager<AdManager>.Instance.PrepareInterstitialAd());
        MonoManager<AdManager>.Instance.LoadInterstitialAd(m_interstitialAdController.Ad, MonoManager<AdManager>.Instance.PrepareAdRequest());

        // Handlers belong to the destroyed ad, so they must be attached again to the new one.
        m_interstitialAdController.Ad.OnAdLoaded += this.HandleOnAdLoaded;
        m_interstitialAdController.Ad.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        m_interstitialAdController.Ad.OnAdOpening += this.HandleOnAdOpened;
        m_interstitialAdController.Ad.OnAdClosed += this.HandleOnAdClosed;
        m_interstitialAdController.Ad.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
    }

    public void ShowAdManually()
    {
        MonoManager<AdManager>.Instance.ShowInterstitialAd(m_interstitialAdController.Ad);
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        m_debugText.text += "\nAd loaded.";
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // The SDK's failure message is added on its own line so the reason shows on screen.
        m_debugText.text += "\nAd load failed." + "\n" + args.Message;
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        m_debugText.text += "\nAd opened.";
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        m_debugText.text += "\nAd closed.";
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        m_debugText.text += "\napp leaved when ad showed.";
        MonoBehaviour.print("HandleAdLeavingApplication event received");
    }
}
