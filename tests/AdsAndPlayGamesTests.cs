/*
 * Checks the ad and Play Games code by playing scenes. Each test loads a scene through Host and
 * steps it with text commands given to Run, such as "frames", "hit", "click" and "press". It then
 * checks the lines collected in Host.Log, the "showInterstitialAd" player pref, static fields of
 * score, and the achievement values recorded in PlayGamesPlatform.Instance.Reported. WinLevel and
 * LoseLevel wrap the same load, shoot and wait sequence, so tests differ only in shots, hits and
 * the flag's starting value.
 */
using System.Linq;
using GoogleMobileAds.Api;
using GooglePlayGames;
using BuildingDestroy;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsAndPlayGamesTests : Play
{
    /// <summary>
    /// Matches substrings and counts every matching line, so a message logged twice counts 2, and
    /// "X shows" also matches "X shows at Top".
    /// </summary>
    static int Count(string text) => Host.Log.Count(l => l.Contains(text));
    static PlayGamesPlatform Games => PlayGamesPlatform.Instance;

    /// <summary>
    /// Hits elements counting down from Element10. With the default elements = 4 that is Element10,
    /// 9, 8 and 7; elements = 10 hits Element10 down to Element1. The 320 frames give the level
    /// time to end.
    /// </summary>
    static void WinLevel(string level, int shots = 1, int elements = 4)
    {
        Host.LoadScene(level);
        Run("frames 1");
        for (int i = 0; i < shots; i++) Shoot(3);
        for (int i = 10; i > 10 - elements; i--) Run("hit Land Element" + i);
        Run("frames 320");
    }

    /// <summary>
    /// Fires five shots and hits nothing, then waits the same 320 frames as a win.
    /// </summary>
    static void LoseLevel(string level)
    {
        Host.LoadScene(level);
        Run("frames 1");
        for (int i = 0; i < 5; i++) Shoot(3);
        Run("frames 320");
    }

    [Fact]
    public void MenuBannersShowAtTheTopAndGoBeforeSceneChanges()
    {
        Host.LoadScene("Menu1final2");
        Run("frames 2");
        Assert.True(Logged("Banner YOUR_BANNER_AD_UNIT_ID shows at Top"));
        // The two lines include the "shows at Top" one checked just above.
        Assert.Equal(2, Count("Banner YOUR_BANNER_AD_UNIT_ID shows"));
        Host.LoadScene("SelectLevel");
        Run("frames 1");
        Assert.Equal(1, Count("Banner YOUR_BANNER_AD_UNIT_ID destroyed"));
    }

    [Fact]
    public void TheEndBannerLoadsOnlyWhenNoInterstitialIsArmedAndIsDestroyedOnlyWhenLoaded()
    {
        PlayerPrefs.SetInt("showInterstitialAd", 0);
        WinLevel("Level2");
        Assert.True(score.adload);
        Assert.Equal(1, Count("Banner YOUR_AD_UNIT_ID shows at Top"));
        Run("click WonRestart", "frames 1");
        Assert.Equal(1, Count("Banner YOUR_AD_UNIT_ID destroyed"));

        PlayerPrefs.SetInt("showInterstitialAd", 1);
        LoseLevel("Level2");
        // With the flag armed, no end-of-level banner loads.
        Assert.False(score.adload);
        Run("click LostRestart", "frames 1");
        // Still 1, because the count includes the first half's line, so no destroy was logged for
        // the banner that never loaded.
        Assert.Equal(1, Count("Banner YOUR_AD_UNIT_ID destroyed"));
    }

    [Fact]
    public void OneAdManagerInitializesTheSdkOnceAndInterAdShowsItsInterstitialOnWinning()
    {
        WinLevel("Level2");
        Assert.Equal("\nAd loaded.\nAd opened.\nAd closed.", Find("interAd").GetComponent<Text>().text);
        Assert.Equal(1, Count("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows"));
        Assert.True(Logged("HandleAdClosed event received"));
        Assert.Equal(0, PlayerPrefs.GetInt("showInterstitialAd"));
        WinLevel("Level3");
        // Two levels in a row must leave a single AdManager, and the SDK is initialized once.
        Assert.Single(Host.Objects, g => g.GetComponent<AdManager>());
        Assert.Equal(1, Count("MobileAds initialized"));

        var ad = Find("interAd").GetComponent<interAd>();
        ad.LoadAdManually();
        Run("frames 1");
        ad.ShowAdManually();
        // Three shows: one per won level plus this manual one.
        Assert.Equal(3, Count("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows"));
        ad.ShowAdManually();
        // A second show with no new load logs nothing more.
        Assert.Equal(3, Count("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows"));
    }

    [Fact]
    public void FullScreenAdShowsOnceWhenArmedAndQuittingRearmsIt()
    {
        // interAd clears the same flag as soon as the level is won, so it is left out here.
        PlayerPrefs.SetInt("showInterstitialAd", 1);
        Host.LoadScene("Level2");
        Find("interAd").SetActive(false);
        Run("frames 1");
        Shoot(3);
        for (int i = 5; i <= 8; i++) Run("hit Land Element" + i);
        Run("frames 380");
        Assert.Equal(1, Count("Interstitial ca-app-pub-0000000000000000/0000000000 shows"));
        Assert.Equal(0, PlayerPrefs.GetInt("showInterstitialAd"));

        WinLevel("Level3");
        Assert.Equal(1, Count("Interstitial ca-app-pub-0000000000000000/0000000000 shows"));
        Host.Quit();
        // Quitting sets the flag back to 1 after the win cleared it.
        Assert.Equal(1, PlayerPrefs.GetInt("showInterstitialAd"));
    }

    [Fact]
    public void EveryTenthLevelEndRearmsTheInterstitial()
    {
        // Nine level ends count 1 to 9. The tenth sets the counter back to 0 and rearms the flag,
        // even though the flag was just set to 0.
        score.levelEndCounter = 0;
        for (int i = 0; i < 9; i++)
        {
            if (i % 2 == 0) WinLevel("Level2"); else LoseLevel("Level2");
            Assert.Equal(i + 1, score.levelEndCounter);
        }
        PlayerPrefs.SetInt("showInterstitialAd", 0);
        LoseLevel("Level2");
        Assert.Equal(0, score.levelEndCounter);
        Assert.Equal(1, PlayerPrefs.GetInt("showInterstitialAd"));
    }

    [Fact]
    public void TheStaticHelpersLoadAndShow()
    {
        BannerView banner = null;
        InterstitialAd ad = null;
        AdMob.loadBanner(ref banner);
        AdMob.loadinter(ref ad);
        AdMob.showinter(ad);
        Run("frames 1");
        Assert.True(Logged("Banner YOUR_BANNER_AD_UNIT_ID shows at Top"));
        AdMob.showinter(ad);
        // Two showinter calls gave only one show.
        Assert.Equal(1, Count("Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows"));
        banner.Destroy();
        Assert.True(Logged("Banner YOUR_BANNER_AD_UNIT_ID destroyed"));
    }

    [Fact]
    public void SignedInTapsAndWinsReportAchievementsThatTheMenuShows()
    {
        Run("frames 1", "press 1 1", "frames 1");
        Assert.Equal(100, Games.Reported[GPGSIds.achievement_bounce_the_ball]);
        var jump = Find("MenuBall").GetComponent<BallJump>();
        // Setting the private counter to 999 makes the next press reach 1000, which reports the
        // bounce_1000 achievement.
        typeof(BallJump).GetField("counter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(jump, 999);
        Run("press 1 1", "frames 1");
        Assert.Equal(1000, Games.Reported[GPGSIds.achievement_bounce_1000]);

        // One shot and all ten elements hit earns both achievements.
        WinLevel("Level2", 1, 10);
        Assert.Equal(100, Games.Reported["YOUR_ONE_SHOT_ONE_KILL_ACHIEVEMENT_ID"]);
        Assert.Equal(100, Games.Reported["YOUR_MAXIMUM_SCORE_ACHIEVEMENT_ID"]);
        Host.LoadScene("Menu1final3");
        // Clearing the log lets the Logged checks see only the menu's output.
        Host.Log.Clear();
        Run("frames 1", "click Achievements", "click Leaderboard");
        Assert.True(Logged("Play Games achievements:") && Logged("Play Games leaderboard:"));
        Assert.True(Logged("YOUR_ONE_SHOT_ONE_KILL_ACHIEVEMENT_ID = 100"));
    }

    [Fact]
    public void AWinWithFewerBallsOrPointsReportsNeither()
    {
        Run("frames 1");
        // Two shots and the default four hits report neither achievement.
        WinLevel("Level2", 2);
        Assert.False(Games.Reported.ContainsKey("YOUR_ONE_SHOT_ONE_KILL_ACHIEVEMENT_ID"));
        Assert.False(Games.Reported.ContainsKey("YOUR_MAXIMUM_SCORE_ACHIEVEMENT_ID"));
    }

    [Fact]
    public void SignedOutNothingIsReported()
    {
        Host.Reset(Data);
        Player.Start();
        // Play Games is active, but the player has not signed in.
        Host.Objects.Single(g => g.name == "GPGLoign").SetActive(false);
        PlayGamesPlatform.Activate();
        Run("frames 1", "press 1 1", "frames 1", "click Achievements");
        WinLevel("Level2");
        Assert.False(Social.localUser.authenticated);
        Assert.Empty(Games.Reported);
        Assert.False(Logged("Play Games"));
    }
}
