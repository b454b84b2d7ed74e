/*
 * Wraps the Google Mobile Ads SDK for interstitial ads, with one shared instance reached through
 * MonoManager<AdManager>.Instance. Awake initializes the SDK with APP_ID, and it can outlive scene
 * loads. Callers create an ad, build a request, load the ad with it, and show it only after it has
 * loaded.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdManager : MonoManager<AdManager>
{
    [SerializeField]
    private bool m_dontDestroyOnLoad = true;

    public const string INTERSTITIAL_AD_UNIT_KEY = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public const string INTERSTITIAL_AD_UNIT_KEY_OLD = "YOUR_OLD_INTERSTITIAL_AD_UNIT_ID";
    public const string INTERSTITIAL_TEST_AD_UNIT_KEY = "ca-app-pub-3940256099942544/1033173712";
    public const string APP_ID = "YOUR_ADMOB_APP_ID";

    private void Awake()
    {
        // When the flag is on, the same manager stays alive across scene loads.
        if (m_dontDestroyOnLoad)
        {
            DontDestroyOnLoad(this);
        }

        MobileAds.Initialize(APP_ID);
    }

    public InterstitialAd PrepareInterstitialAd()
    {
        // Each call makes a new, unloaded ad for INTERSTITIAL_AD_UNIT_KEY, so the caller owns it
        // and must load it before showing it.
        InterstitialAd interstitialAd = new InterstitialAd(INTERSTITIAL_AD_UNIT_KEY);
        return interstitialAd;
    }

    public AdRequest PrepareAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    public void LoadInterstitialAd(InterstitialAd interstitialAd, AdRequest adRequest)
    {
        interstitialAd.LoadAd(adRequest);
    }

    public void ShowInterstitialAd(InterstitialAd interstitialAd)
    {
        interstitialAd.Show();
    }
}
