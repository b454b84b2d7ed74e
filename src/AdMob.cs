using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMob : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each call builds a new top-anchored banner into the caller's variable and starts a load. The
    /// banner appears once the load completes.
    /// </summary>
    public static void loadBanner(ref BannerView bannerView){
        string bannerId = "YOUR_BANNER_AD_UNIT_ID"; //Assigns the banner ID to a string to be used when a request to get a banner is required
        AdSize adSize = AdSize.SmartBanner; //Size the banner will take up (the full width of the screen, at the device's banner height)
        bannerView = new BannerView(bannerId, adSize, AdPosition.Top); //Sets values to the banner view that was in the assigned variable
        AdRequest m_BannerRequest = new AdRequest.Builder().Build(); //Initialised the request for a banner to be displayed on screen
        bannerView.LoadAd(m_BannerRequest); //Load a ad using the request
    }

    public static void loadinter(ref InterstitialAd interstitial){
        string interstitialID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        interstitial = new InterstitialAd(interstitialID); //Create a new instance of a intersitial ad.
        AdRequest m_interstitialRequest = new AdRequest.Builder().Build(); //Init a new request for a ad
        interstitial.LoadAd(m_interstitialRequest); //Load the ad using the request   
    }

    /// <summary>
    /// Show runs only after loading has finished. Calling before then shows nothing and raises no
    /// error.
    /// </summary>
    public static void showinter(InterstitialAd interstitial){
        if(interstitial.IsLoaded()){
            interstitial.Show();
        }
    }



}
