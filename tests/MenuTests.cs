/*
 * Loads the menus and SelectLevel, then clicks, taps and presses keys through them. It checks
 * which scene loads next, the banner and link lines in the log, PlayerPrefs, sound, and the moving
 * menu scenery. Tests start in Menu1final3 and load Menu1final2 where its own scripts are tested.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartShowsBannerClearsSnowAndSignsIn()
    {
        // The menu's Start shows the top banner, resets snowing to 0 and signs in, so
        // Social.Active becomes PlayGamesPlatform.Instance.
        PlayerPrefs.SetInt("snowing", 1);
        Run("frames 2");
        Assert.True(Logged("Banner YOUR_AD_UNIT_ID shows at Top"));
        Assert.Equal(0, PlayerPrefs.GetInt("snowing"));
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        Assert.True(Social.localUser.authenticated);
    }

    /// <summary>
    /// Each menu destroys its own banner on Play. Once Level2 is unlocked, which winning Level1
    /// does, Play goes to SelectLevel instead of Level1.
    /// </summary>
    [Theory]
    [InlineData("Menu1final3", "YOUR_AD_UNIT_ID")]
    [InlineData("Menu1final2", "YOUR_BANNER_AD_UNIT_ID")]
    public void PlayGoesToLevel1UntilLevel1IsClearedThenToSelectLevel(string menu, string banner)
    {
        Host.LoadScene(menu);
        Run("frames 1", "click Play", "frames 1");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.True(Logged("Banner " + banner + " destroyed"));

        PlayerPrefs.SetInt("Level2", 1);
        Host.LoadScene(menu);
        Run("frames 1", "click Play", "frames 1");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void OlderMenuPlayTurnsRed()
    {
        // In Menu1final2 a click turns the Play texture red, with red component 1 and green 0.
        Host.LoadScene("Menu1final2");
        Run("frames 1", "click Play");
        Assert.Equal(Color.red.r, Find("Play").GetComponent<GUITexture>().color.r);
        Assert.Equal(0f, Find("Play").GetComponent<GUITexture>().color.g);
    }

    [Fact]
    public void BuildGoesToBuildSceneFromBothMenus()
    {
        // The banner made by Menu1final3 outlives the switch to Menu1final2, so a Build click
        // there logs both banners destroyed.
        Run("frames 1", "click Build", "frames 1");
        Assert.Equal("Build Scene", Application.loadedLevelName);
        Host.LoadScene("Menu1final3");
        Run("frames 1");
        Host.LoadScene("Menu1final2");
        Host.Log.Clear();
        Run("frames 1", "click Build", "frames 1");
        Assert.Equal("Build Scene", Application.loadedLevelName);
        Assert.True(Logged("Banner YOUR_AD_UNIT_ID destroyed"));
        Assert.True(Logged("Banner YOUR_BANNER_AD_UNIT_ID destroyed"));
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        // Sound toggles AudioListener.volume between 0 and 1 and the button sprite between
        // soundOff and soundOn.
        Run("frames 1", "click Sound");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("soundOff", Find("Sound").GetComponent<Image>().sprite.name);
        Run("click Sound");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("soundOn", Find("Sound").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void StoreLinksAndHangingAdsOpenTheirPages()
    {
        // Each of the four store buttons logs an OpenURL line ending in its own id. With the
        // pointer over hangingAdGS, a press held for five frames opens its page exactly once and
        // opens no other page.
        Run("frames 1", "click GravitySpace", "click BDFun", "click ClickMaster", "click StackUp", "frames 1");
        foreach (var id in new[] { "gravityspace", "BDFun", "ClickMaster", "StackUp" })
            Assert.True(Logged("OpenURL https://play.google.com/store/apps/details?id=com.jalrolix." + id), id);
        Host.Log.Clear();
        Run("over hangingAdGS", "frames 1", "press 1 1", "frames 5");
        Assert.Equal(1, Host.Log.Count(l => l.Contains("id=com.jalrolix.gravityspace")));
        Assert.False(Logged("ClickMaster"));
    }

    [Fact]
    public void ScoreTableShowsBestScoresAndCloses()
    {
        // The table is hidden until Scores is clicked. It then draws one label for each of the 25
        // levels with its stored best, and in the default layout a tap at 640,560 closes it.
        PlayerPrefs.SetInt("Level3score", 1234);
        PlayerPrefs.SetInt("Level20score", 99);
        Run("frames 1");
        Assert.False(Drawn("Level 3:"));
        Run("click Scores", "frames 1");
        Assert.True(Drawn("Label \"Level 3: 1234\""));
        Assert.True(Drawn("Label \"Level 20: 99\""));
        Assert.Equal(25, Host.GuiTexts.Count(t => t.StartsWith("Label \"Level ")));
        Run("tap 640 560", "frames 2");
        Assert.False(Drawn("Level 3:"));

        // A short screen draws the other layout, whose Close sits lower right.
        Run("screen 1280 600", "click Scores", "tap 640 560", "frames 1");
        Assert.True(Drawn("Level 3: 1234"));
        Run("tap 700 440", "frames 2");
        Assert.False(Drawn("Level 3:"));
    }

    [Fact]
    public void MenuSceneryMoves()
    {
        // After one frame exactly one MenuBuilding is active, and Sky and Ground each wear one of
        // their materials. Tilting moves the camera at a fixed distance from the origin and turns
        // the sky, and the Background material scrolls. MenuBall moves past x 1, Room sits at -30
        // degrees in z, and a press pushes MenuBall up with force 10.
        Run("frames 1");
        Assert.Single(Enumerable.Range(1, 3), i => Find("MenuBuilding" + i));
        Assert.Contains(Find("Sky").GetComponent<MeshRenderer>().material.name, new[] { "Sky1", "Sky2", "Sky3" });
        Assert.Contains(Find("Ground").GetComponent<MeshRenderer>().material.name, new[] { "Ground1", "Ground2" });
        var camera = Find("Main Camera").transform.position;
        var sky = Find("Sky").transform.rotation;
        Run("tilt 0.3", "frames 30");
        Assert.NotEqual(camera, Find("Main Camera").transform.position);
        Assert.Equal(camera.magnitude, Find("Main Camera").transform.position.magnitude, 3);
        Assert.NotEqual(sky.z, Find("Sky").transform.rotation.z);
        Assert.True(Resources.Load("Background", typeof(Material)) is Material m && m.mainTextureOffset.x > 0);
        Assert.True(Find("MenuBall").transform.position.x > 1);
        Assert.Equal(-30f, Find("Room").transform.rotation.eulerAngles.z - 360, 2);
        Assert.True(Drawn(" fps)"));
        Run("press 10 10", "frames 1");
        Assert.Equal(10f, Find("MenuBall").GetComponent<Rigidbody>().addedForce.y);
    }

    [Fact]
    public void EscapeGoesBackOrQuits()
    {
        // Escape in Menu1final2 destroys its banner and goes to Menu1final3, and escape in
        // SelectLevel goes there too. Escape in Menu1final3 requests a quit, as does QuitFromGame
        // sent to Quit1.
        Host.LoadScene("Menu1final2");
        Run("frames 2", "key escape", "frames 2");
        Assert.True(Logged("Banner YOUR_BANNER_AD_UNIT_ID destroyed"));
        Assert.Equal("Menu1final3", Application.loadedLevelName);

        Host.LoadScene("SelectLevel");
        Run("frames 1", "key escape", "frames 1");
        Assert.Equal("Menu1final3", Application.loadedLevelName);

        Run("frames 1", "key escape", "frames 2");
        Assert.True(Host.QuitRequested);
        Host.QuitRequested = false;
        Run("send Quit1 QuitFromGame");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void LevelSelectShowsLocksAndLoadsOpenLevels()
    {
        // With Level2 stored as 1, Level2 stays open while Level3 is locked; clicking the locked
        // Level3 stays in SelectLevel.
        PlayerPrefs.SetInt("Level2", 1);
        Host.LoadScene("SelectLevel");
        // Awake has run when the scene is built; Start waits for the first frame.
        Assert.False(Find("Level2/Lock") || Find("Level2").transform.Find("Lock").gameObject.activeSelf);
        Assert.True(Find("Level3").transform.Find("Lock").gameObject.activeSelf);
        Assert.Equal("Level3", Find("Level3").GetComponent<GUITexture>().texture.name);
        Run("frames 1");
        Assert.Equal("lock", Find("Level3").GetComponent<GUITexture>().texture.name);
        Assert.Equal("Level2", Find("Level2").GetComponent<GUITexture>().texture.name);
        Assert.Equal(1, PlayerPrefs.GetInt("snowing"));
        Assert.Equal(1, PlayerPrefs.GetInt("showInterstitialAd"));

        Run("click Level3", "frames 1");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Run("click Level2", "frames 1");
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectorWarnsAboutLockedLevels()
    {
        // A click on a locked level draws a warning that is gone 185 frames later, or at once
        // after a tap at 560,330. Level1 and the unlocked Level2 load straight away.
        PlayerPrefs.SetInt("Level2", 1);
        Host.LoadScene("SelectLevel");
        Run("frames 1", "send Level3 OnMouseDown", "frames 1");
        Assert.True(Drawn("Level not unlocked!"));
        Run("frames 185");
        Assert.False(Drawn("Level not unlocked!"));
        Run("send Level3 OnMouseDown", "frames 1", "tap 560 330", "frames 2");
        Assert.False(Drawn("Level not unlocked!"));
        Assert.Equal("SelectLevel", Application.loadedLevelName);

        Run("send Level1 OnMouseDown", "frames 1");
        Assert.Equal("Level1", Application.loadedLevelName);
        Host.LoadScene("SelectLevel");
        Run("frames 1", "send Level2 OnMouseDown", "frames 1");
        Assert.Equal("Level2", Application.loadedLevelName);
    }
}
