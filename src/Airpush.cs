using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;



public class Airpush : MonoBehaviour
{
    /// <summary>
    /// Static, so Airpushdisable and Back can destroy the banner from other scenes.
    /// </summary>
    public static BannerView bannerView;
    string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
    // Start is called before the first frame update
    void Start()
    {
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
}
