/*
 * Drives a level scene through the cannon, camera, pause, snow and end panels, and checks what the
 * game scripts do in return. Each test starts in Level2 after one frame; tests that need another
 * scene load it and run a frame again. Collisions are typed as "hit A B" commands. Scoring,
 * winning and losing are read from the static fields of score and pointsystem and from
 * PlayerPrefs.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// The extra frame lets every script's Start run before a test acts.
    /// </summary>
    public LevelTests() : base("Level2") { Run("frames 1"); }

    /// <summary>
    /// Land strikes Element5 and upward, one element per count. A later call with a larger count
    /// repeats the earlier elements, and an element scores only once, so HitElements(3) followed by
    /// HitElements(4) adds just Element8.
    /// </summary>
    static void HitElements(int count) { for (int i = 1; i <= count; i++) Run("hit Land Element" + (4 + i)); }
    /// <summary>
    /// Reads a UI Text if the object has one, otherwise its GUIText, so one helper serves both
    /// kinds of label.
    /// </summary>
    static string TextOf(string name) => Find(name).GetComponent<Text>()?.text ?? Find(name).GetComponent<GUIText>().text;

    /// <summary>
    /// The camera orbits the point (0,2,0). Pressing left for 30 frames changes x but keeps the
    /// distance to that point, and motion stops once the button is released. Holding up or down for
    /// 600 frames ends near y 9 or y 1, where it stops.
    /// </summary>
    [Fact]
    public void CameraOrbitsRisesAndStopsWithinBounds()
    {
        var start = Find("Main Camera").transform.position;
        Run("send cameraMovement PressLeft", "frames 30", "send cameraMovement ReleaseControlButton");
        var orbited = Find("Main Camera").transform.position;
        Assert.NotEqual(start.x, orbited.x, 2);
        Assert.Equal((start - new Vector3(0, 2, 0)).magnitude, (orbited - new Vector3(0, 2, 0)).magnitude, 3);
        Run("frames 10");
        Assert.Equal(orbited, Find("Main Camera").transform.position);
        Run("send cameraMovement PressUp", "frames 600");
        Assert.InRange(Find("Main Camera").transform.position.y, 8.9f, 9.1f);
        Run("send cameraMovement PressDown", "frames 600");
        Assert.InRange(Find("Main Camera").transform.position.y, 0.9f, 1.1f);
    }

    [Fact]
    public void ChargingAndReleasingShootsOneBall()
    {
        // Ten frames of charge give power 500, and the bar fills 500/3500 of its length. The
        // release fires one ball of mass 0.7 with force 500, plays the barrel animation and shot
        // sound, and leaves four of five balls.
        Run("send cannon ButtonPress", "frames 10");
        Assert.Equal("Power: 500", TextOf("power"));
        Assert.Equal(500f / 3500, Find("FillPowerBar").GetComponent<Image>().fillAmount, 4);
        Run("send cannon ButtonRelease", "frames 7");
        var ball = Find("ball(Clone)");
        Assert.Single(Host.Objects, g => g.name == "ball(Clone)");
        Assert.Equal(500f, ball.GetComponent<Rigidbody>().addedForce.magnitude, 2);
        Assert.Equal(0.7f, ball.GetComponent<Rigidbody>().mass);
        Assert.Equal(new[] { "canonAnimation" }, Find("Barrel").GetComponent<Animation>().played);
        Assert.Equal(new[] { "canonShot" }, Find("cannon").GetComponent<AudioSource>().played);
        Assert.Equal("Remaining Balls: 4", TextOf("ReaminingBombCounter"));
    }

    [Fact]
    public void SomeLevelsHaveTheirOwnBallAndTimeScale()
    {
        // Level6 keeps timeScale 1 and fires a ball of scale 4 and mass 5, and 100 frames of
        // charge there give force 20000; Level22 sets timeScale 3.
        Host.LoadScene("Level6");
        Run("frames 1");
        Assert.Equal(1f, Time.timeScale);
        Shoot(100);
        var ball = Find("ball(Clone)");
        Assert.Equal(4f, ball.transform.localScale.x);
        Assert.Equal(5f, ball.GetComponent<Rigidbody>().mass);
        Assert.Equal(20000f, ball.GetComponent<Rigidbody>().addedForce.magnitude, 1);
        Host.LoadScene("Level22");
        Run("frames 1");
        Assert.Equal(3f, Time.timeScale);
    }

    [Fact]
    public void NothingIsShotWhilePausedOrOnceOverAndAnEmptyCannonSoundsEmpty()
    {
        // While paused, a press and release fire nothing. Unpaused, five shots fire five balls,
        // and a sixth only plays canonEmpty.
        Run("click PauseButton");
        Shoot();
        Assert.False(Find("ball(Clone)"));
        Run("click PauseButton");
        for (int i = 0; i < 5; i++) Shoot();
        Assert.Equal(5, Host.Objects.Count(g => g.name == "ball(Clone)"));
        Assert.Equal("canonShot", Find("cannon").GetComponent<AudioSource>().played.Last());
        Shoot();
        Assert.Equal(5, Host.Objects.Count(g => g.name == "ball(Clone)"));
        Assert.Equal("canonEmpty", Find("cannon").GetComponent<AudioSource>().played.Last());
    }

    [Fact]
    public void AnElementScoresOnceAndTheBarsFollow()
    {
        // Two hits on Element9 in one frame tag it fallenObject and score 42 once. The completion
        // readouts then show 25 percent in three text forms, and a hit between Element8 and
        // Element7 adds nothing.
        Shoot();
        Run("hit ball(Clone) Element9", "hit ball(Clone) Element9", "frames 1");
        Assert.Equal("fallenObject", Find("Element9").tag);
        Assert.Equal(42, pointsystem.point);
        Assert.Equal("Score: 42", TextOf("Score"));
        Assert.Equal(0.25f, Find("FillLevelCompletionBar").GetComponent<Image>().fillAmount, 4);
        Assert.Equal("%25", TextOf("LevelCompletionPercentageText"));
        Assert.Equal("% 25", TextOf("completionPercentage"));
        Run("hit Element8 Element7");
        Assert.Equal(42, pointsystem.point);
    }

    [Fact]
    public void FortyPercentWinsWithTheBonusOnceAndUnlocksTheNextLevel()
    {
        // After three elements and 200 frames the level is not over; the fourth element ends it
        // within 150 frames. The score text first ends in 4 x 1000, matching the four balls left
        // after one shot. The total is only added after 200 more frames: 4 x 42 + 4 x 1000 = 4168.
        // Level3 is then unlocked, and the stored best of 99999 is kept because 4168 is lower.
        PlayerPrefs.SetInt("Level2score", 99999);
        Shoot();
        HitElements(3);
        Run("frames 200");
        Assert.False(score.bolumBitti);
        HitElements(4);
        Run("frames 150");
        Assert.True(score.bolumBitti);
        Assert.EndsWith("  + 4 x 1000", TextOf("Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level3"));
        Run("frames 200");
        Assert.Equal(4168, pointsystem.point);
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
        Assert.Equal(99999, PlayerPrefs.GetInt("Level2score"));
        Assert.StartsWith("Level Complete!\nYour Score: 4168\nBest Score: 99999", TextOf("LevelWonText"));
        Assert.True(Find("LevelWonPanel") && Find("Next") && Drawn("NextLevelButtonReleased"));
        Assert.Equal(0.614f, Find("EndGameNextLevel").transform.position.y, 3);
        Assert.True(Find("CongratulateText").transform.position.y < 1.01f);
        Run("click Next", "frames 1");
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void TheBestScoreIsStoredWhenBeaten()
    {
        // A stored best of 100 is replaced by the 4168 won here. WonRestart reloads Level2, and
        // score.bolumBitti reads false again.
        PlayerPrefs.SetInt("Level2score", 100);
        Shoot();
        HitElements(4);
        Run("frames 320");
        Assert.Equal(4168, PlayerPrefs.GetInt("Level2score"));
        Run("click WonRestart", "frames 1");
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.False(score.bolumBitti);
    }

    [Fact]
    public void TheEndButtonsLeaveTheLevel()
    {
        // Each button leaves the level, so every round loads a fresh Level2 and wins it again
        // before clicking.
        foreach (var (button, scene) in new[] { ("WonSelectLevel", "SelectLevel"), ("WonMenu", "Menu1final3") })
        {
            Host.LoadScene("Level2");
            Run("frames 1");
            Shoot();
            HitElements(4);
            Run("frames 320", "click " + button, "frames 1");
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void CompletingLevel25AddsUpTheScoresAndReports()
    {
        // Level25 shows no Next button and no won panel. totalScoreofAllTime adds the stored bests
        // of Level1 and Level24 to the 4168 won here: 1000 + 500 + 4168 = 5668. That sum goes to
        // the leaderboard, and the achievement is reported at 100.
        PlayerPrefs.SetInt("Level1score", 1000);
        PlayerPrefs.SetInt("Level24score", 500);
        PlayGamesPlatform.Activate().Authenticate(ok => { });
        Host.LoadScene("Level25");
        Run("frames 1");
        Shoot();
        HitElements(4);
        Run("frames 320");
        Assert.False(Find("Next") || Find("LevelWonPanel"));
        Assert.False(Drawn("NextLevelButtonReleased"));
        Assert.Equal(5668, PlayerPrefs.GetInt("totalScoreofAllTime"));
        Assert.Contains("You have completed", TextOf("GameCompletionText"));
        Assert.Equal(100, PlayGamesPlatform.Instance.Reported["ACHIEVEMENT_ID_PLACEHOLDER"]);
        Assert.Equal(5668, PlayGamesPlatform.Instance.Reported["LEADERBOARD_ID_PLACEHOLDER"]);
    }

    [Fact]
    public void RunningOutOfBallsLosesAndNeverAlsoWins()
    {
        // Five shots with no hits: the level is still not lost at 200 frames but is lost by 320,
        // with the lose panel, its text and one of four failure lines. LostSelectLevel leads to
        // SelectLevel.
        for (int i = 0; i < 5; i++) Shoot();
        Run("frames 200");
        Assert.False(score.bolumKaybedildi);
        Run("frames 120");
        Assert.True(score.bolumKaybedildi);
        Assert.True(Find("LevelLosePanel"));
        Assert.StartsWith("Level lose :(", TextOf("LevelLoseText"));
        Assert.Contains(TextOf("LevelFailedText"), new[] { "Out of Balls", "Try Again", "Not Good Enough", "You can do better" });
        Run("click LostSelectLevel", "frames 1");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void ReachingTheThresholdWithTheLastBallWinsAndIsNotLost()
    {
        // The fourth element is hit after the last ball has gone out. The win takes over, so
        // bolumTamamenBitti is set and neither the lose flag nor the lose panel appears.
        for (int i = 0; i < 5; i++) Shoot();
        Run("frames 100");
        HitElements(4);
        Run("frames 400");
        Assert.True(score.bolumTamamenBitti);
        Assert.False(score.bolumKaybedildi || Find("LevelLosePanel"));
    }

    [Fact]
    public void PauseStopsTimeAndItsButtonsWork()
    {
        // Pausing sets timeScale 0 and shows PausePanel, and a second click resumes. Continue also
        // resumes and sets showInterstitialAd to 0. Sending the player to the background pauses
        // too, and PauseMenu goes to Menu1final3.
        Run("click PauseButton", "frames 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PausePanel"));
        Assert.Equal(0.17f, Find("ReturnToMenuButton").transform.position.y, 3);
        Run("click PauseButton", "frames 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PausePanel"));

        PlayerPrefs.SetInt("showInterstitialAd", 1);
        Run("click PauseButton", "frames 1", "click Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("showInterstitialAd"));

        Run("background");
        Run("frames 1");
        Assert.True(Find("PausePanel"));
        Run("click PauseMenu", "frames 1");
        Assert.Equal("Menu1final3", Application.loadedLevelName);

        // Level1 runs at 1.5, and resuming goes back to it.
        Host.LoadScene("Level1");
        Run("frames 1", "click PauseButton", "click PauseButton");
        Assert.Equal(1.5f, Time.timeScale);
        Run("click PauseButton", "frames 1", "click Continue");
        Assert.Equal(1.5f, Time.timeScale);
    }

    [Fact]
    public void PauseIsIgnoredOnceTheLevelIsOver()
    {
        // Once the fourth element ends the level, PauseButton.PauseActive stays false and time
        // keeps running.
        Shoot();
        HitElements(4);
        Run("frames 1", "click PauseButton", "frames 1");
        Assert.False(PauseButton.PauseActive);
        Assert.NotEqual(0, Time.timeScale);
    }

    [Fact]
    public void OnGuiPauseButtonsRestartAndReturnToTheOlderMenu()
    {
        // The OnGUI buttons are hit by screen position. A tap at 640,260 restarts Level2 over two
        // frames and leaves PauseActive false. A tap at 640,410 and ReturnToMenuButton both lead
        // to Menu1final2.
        Run("click PauseButton", "frames 1", "tap 640 260", "frames 1", "frames 1");
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.False(PauseButton.PauseActive);
        Run("click PauseButton", "frames 1", "tap 640 410", "frames 2");
        Assert.Equal("Menu1final2", Application.loadedLevelName);
        Host.LoadScene("Level2");
        Run("frames 1", "click PauseButton", "click ReturnToMenuButton", "frames 1");
        Assert.Equal("Menu1final2", Application.loadedLevelName);
    }

    [Fact]
    public void SnowTogglesAndFollowsTheStoredChoice()
    {
        // Snow starts off in Level2 and is on after a load with snowing set to 1.
        // SnowDeactivatorButton toggles it and stores 0 or 1, and on the pause screen a tap at
        // 1080,60 toggles it the same way.
        Assert.False(Find("Snow_WithSplash_Legacy_Prefab"));
        PlayerPrefs.SetInt("snowing", 1);
        Host.LoadScene("Level2");
        Run("frames 2");
        Assert.True(Find("Snow_WithSplash_Legacy_Prefab"));
        Run("click SnowDeactivatorButton");
        Assert.False(Find("Snow_WithSplash_Legacy_Prefab"));
        Assert.Equal(0, PlayerPrefs.GetInt("snowing"));
        Run("click SnowDeactivatorButton");
        Assert.True(Find("Snow_WithSplash_Legacy_Prefab"));
        Run("click PauseButton", "frames 1", "tap 1080 60", "frames 1");
        Assert.False(Find("Snow_WithSplash_Legacy_Prefab"));
        Run("tap 1080 60", "frames 1");
        Assert.True(Find("Snow_WithSplash_Legacy_Prefab"));
        Assert.Equal(1, PlayerPrefs.GetInt("snowing"));
    }

    [Fact]
    public void SnowAmountGoesToTheShadersAndFollowsTheKeys()
    {
        // The level sets global shader values: amount 0.6, start height 100 and the snow texture.
        // Key 2 adds 0.025 and key 1 takes 0.025 away, each read in its own frame, so 0.6 + 0.025
        // - 0.025 - 0.025 = 0.575.
        Assert.Equal(0.6f, Shader.GetGlobalFloat("_SnowAmount"), 3);
        Assert.Equal(100f, Shader.GetGlobalFloat("_SnowStartHeight"));
        Assert.Equal("snow", Shader.GetGlobalTexture("_SnowTexture").name);
        Run("key 2", "frames 1", "frames 1");
        Assert.Equal(0.625f, Shader.GetGlobalFloat("_SnowAmount"), 3);
        Run("key 1", "frames 1", "key 1", "frames 1", "frames 1");
        Assert.Equal(0.575f, Shader.GetGlobalFloat("_SnowAmount"), 3);
    }

    [Fact]
    public void EscapeLeavesForSelectLevelDestroyingALoadedEndBanner()
    {
        // After five shots and 322 frames, score.adload is set. The log is cleared first, so only
        // a banner destroyed on escape counts, and escape also loads SelectLevel.
        for (int i = 0; i < 5; i++) Shoot();
        Run("frames 320", "frames 2");
        Assert.True(score.adload);
        Host.Log.Clear();
        Run("key escape", "frames 1");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Assert.True(Logged("Banner YOUR_AD_UNIT_ID destroyed"));
    }

    [Fact]
    public void TheBuildingsOwnScriptsReactToHitsAndFalls()
    {
        // Element1 gains a Rigidbody only when Sphere hits it. Concrete striking Element3 joins
        // them with a FixedJoint and retags Concrete as Respawn; Element3 is kinematic at first
        // and no longer kinematic seven frames later. Land hitting Element4 plays
        // buildingCollapse, and Cube_cell is gone a frame later.
        Assert.False(Find("Element1").GetComponent<Rigidbody>());
        Run("hit Element1 Sphere");
        Assert.True(Find("Element1").GetComponent<Rigidbody>());

        Run("hit Element3 Concrete");
        Assert.Same(Find("Element3").GetComponent<Rigidbody>(), Find("Concrete").GetComponent<FixedJoint>().connectedBody);
        Assert.Equal("Respawn", Find("Concrete").tag);
        Assert.True(Find("Element3").GetComponent<Rigidbody>().isKinematic);
        Run("frames 7");
        Assert.False(Find("Element3").GetComponent<Rigidbody>().isKinematic);

        Run("hit Element4 Land");
        Assert.Equal(new[] { "buildingCollapse" }, Find("Element4").GetComponent<AudioSource>().played);
        Run("frames 1");
        Assert.False(Find("Cube_cell"));
    }

    [Fact]
    public void ABallNearTheChangingBlockSwapsItUntilRetagged()
    {
        // A ball placed at (0,1,0) replaces Element2 with a second ball at (0,1.5,0). In a fresh
        // Level2, a ball that has already hit Element2 is tagged bombHit and no longer swaps it.
        Shoot();
        var ball = Find("ball(Clone)");
        Run("pos ball(Clone) 0 1 0", "frames 1");
        // Destroy takes effect at the end of the frame, so the new ball stands where the block stood.
        Assert.False(Find("Element2"));
        Assert.Equal(2, Host.Objects.Count(g => g.name == "ball(Clone)"));
        Assert.Contains(Host.Objects, g => g.name == "ball(Clone)" && g.transform.position == new Vector3(0, 1.5f, 0));

        Host.LoadScene("Level2");
        Run("frames 1");
        Shoot();
        Run("hit ball(Clone) Element2", "pos ball(Clone) 0 1 0", "frames 1");
        Assert.Equal("bombHit", Find("ball(Clone)").tag);
        Assert.True(Find("Element2"));
    }

    [Fact]
    public void AFallenBallIsRemoved()
    {
        // A ball moved to y -6 is gone within 31 frames.
        Shoot();
        Run("pos ball(Clone) 0 -6 0", "frames 31");
        Assert.False(Find("ball(Clone)"));
    }

    [Fact]
    public void OnScreenHelpers()
    {
        // The crosshair and the fps readout are drawn during play, and the crosshair is hidden
        // while paused. memoryLoader.text55 holds bar3hor. Setting pointsystem.point to 100 logs
        // "more than 100" on the next frame.
        Assert.True(Drawn("Texture [crosshairdot]") && Drawn(" fps)"));
        Run("click PauseButton", "frames 1");
        Assert.False(Drawn("crosshairdot"));
        Assert.Equal("bar3hor", memoryLoader.text55.name);
        Assert.False(Logged("more than 100"));
        pointsystem.point = 100;
        Run("frames 1");
        Assert.True(Logged("more than 100"));
    }

    [Fact]
    public void EveryLevelCanBeMarkedCompleted()
    {
        // setLevel takes a level number counted from 1, so level 25 is marked at index 24.
        completedLevels.setLevel(25);
        Assert.Equal(1, completedLevels.levels[24]);
    }
}
