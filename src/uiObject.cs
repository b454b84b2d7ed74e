/*
 * Main-menu controller. Start creates a top smart banner, loads it with a default request and
 * resets the saved snow flag to off. The public methods destroy the banner before switching
 * scenes, open store pages, toggle master volume and show achievements or leaderboards.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class uiObject : MonoBehaviour
{

    private bool muteOn;
    public Sprite soundOn;
    public Sprite soundOff;
    public Image volumeButton;

    public static BannerView bannerView;
    private string adUnitId = "YOUR_AD_UNIT_ID";

    void Start()
    {
        //ad
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        // Runs each time this menu starts, so snow is switched off whenever the player returns
        // here.
        PlayerPrefs.SetInt("snowing", 0);
    }

    public void play()
    {
        // A Level2 flag of 0, including a missing key, means Level1 is not cleared yet and sends the
        // player straight to Level1; otherwise to level selection.
        if (PlayerPrefs.GetInt("Level2") == 0)
        {
            bannerView.Destroy();
            Application.LoadLevel("Level1");
        }

        else
        {
            bannerView.Destroy();
            Application.LoadLevel("SelectLevel");
        }
    }

    public void build()
    {
        bannerView.Destroy();
        Application.LoadLevel("Build Scene");
    }

    public void getGS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalrolix.gravityspace");
    }

    public void getBDF()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalrolix.BDFun");
    }

    public void getClickMaster()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalrolix.ClickMaster");
    }

    public void getSU()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalrolix.StackUp");
    }

    public void soundOnOff()
    {
        // Compares exactly to 1: any other volume, such as 0.5, falls to the else branch and is
        // raised to 1.
        if (AudioListener.volume == 1)
        {
            AudioListener.volume = 0;
            volumeButton.sprite = soundOff;

        }

        else
        {
            AudioListener.volume = 1;
            volumeButton.sprite = soundOn;
        }
    }

    public void showAchivements()
    {
        // When the user is not signed in, the click does nothing.
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }

    }

    public void showLeaderboard()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }

    }

    private void OnApplicationQuit()
    {
        // Stores a flag in PlayerPrefs on quit, so it persists into the next launch.
        PlayerPrefs.SetInt("showInterstitialAd", 1);
    }

}
