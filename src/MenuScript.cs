using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Start menu: shows a top banner and routes the first click to Level1 or to level selection.
/// </summary>
public class MenuScript : MonoBehaviour
{

    private BannerView bannerView;

    private float setMyTextSizeTo = 1f;

    private string adUnitId = "YOUR_BANNER_AD_UNIT_ID";


    // Use this for initialization
    void Start()
    {

        // Create a 320x50 banner at the top of the screen.
        bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);


        // Clears the snowing flag every time the menu starts.
        PlayerPrefs.SetInt("snowing", 0);
    }




    void OnMouseDown()
    {
        GetComponent<GUITexture>().color = Color.red;
        // Level2 reads 0 until Level1 is cleared, so new players skip the selector.
        if (PlayerPrefs.GetInt("Level2") == 0)
        {
            // The banner is a native view outside the scene, so it is destroyed before every scene
            // change.
            bannerView.Destroy();                
            Application.LoadLevel("Level1");
        }
        else
        {
            bannerView.Destroy();
            Application.LoadLevel("SelectLevel");
        }
    }

}
