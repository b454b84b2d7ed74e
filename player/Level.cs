/*
 * Builds one level scene from its number. Every level gets the same layout: the number changes
 * only two things, because level 25 gets no Next button and only level 25 gets a
 * GameCompletionText object. Ten tagged elements are stacked into a column and four of them are
 * given element scripts; then come the canvas, the inGameGui buttons, the cannon and a long run of
 * helper objects. Several objects are fetched back by name through GameObject.Find just after they
 * are made, so those names must be unique among the active objects. Ball supplies the components
 * of the "ball" prefab.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// One builder for Level1 … Level25: camera and cannon, a building of ten elements, the in-level UI and scripts.
public static partial class Scenes
{
    static void Level(int number)
    {
        var cam = MainCamera(new Vector3(0, 3, -12));
        Obj("Barrel", cam.transform, null, typeof(Animation));
        // The target sits at (0, 2, 0) inside the column of elements.
        Obj("Target").transform.position = new Vector3(0, 2, 0);
        // Land carries pointsystem, the same script the ball prefab gets.
        Obj("Land", null, null, typeof(BoxCollider), typeof(pointsystem));
        Obj("Exp");
        Obj("Cube_cell");
        Obj("Sphere", null, null, typeof(BoxCollider));
        Obj("Concrete", null, "conc", typeof(BoxCollider));

        // The building: ten elements, some carrying the element scripts.
        for (int i = 1; i <= 10; i++)
        {
            var e = Obj("Element" + i, null, "buildingelement", typeof(MeshRenderer), typeof(BoxCollider));
            // Each element is placed at y = i - 0.5, one unit above the last: Element1 is centred
            // at 0.5 and Element10 at 9.5.
            e.transform.position = new Vector3(0, i - 0.5f, 0);
        }
        // Find returns the first active object with the name, which here is the element just made
        // in the loop.
        Add<kirilma>(Find("Element1"));
        Add<changePrefab>(Find("Element2"));
        var joint = Find("Element3");
        // Element3's Rigidbody starts kinematic; the property is set on the component returned by
        // Add.
        Add<Rigidbody>(joint).isKinematic = true;
        Add<jointscript>(joint);
        Add<addKinematic>(joint);
        var collapse = Find("Element4");
        Add<AudioSource>(collapse);
        // Element4 gets its AudioSource first and then the collapse clip, set on its
        // collisionScript.
        Add<collisionScript>(collapse).buildingCollapseAudio = Asset<AudioClip>("buildingCollapse");

        // Ordered so that bomb's Start, which sets the level's own time scale, comes after PauseButton's.
        var canvas = Ui("Canvas");
        Add<Text>(Ui("Score", canvas.transform));
        Add<Text>(Ui("LevelWonText", canvas.transform));
        Add<Text>(Ui("LevelLoseText", canvas.transform));
        Add<Image>(Ui("FillPowerBar", canvas.transform));
        Add<Image>(Ui("FillLevelCompletionBar", canvas.transform));
        Add<Text>(Ui("LevelCompletionPercentageText", canvas.transform));
        var counter = Ui("ReaminingBombCounter", canvas.transform, typeof(Text));
        Add<ReaminingBombCounter>(counter).remainingBallsText = counter.GetComponent<Text>();
        // With a null action the button gets no listener. The PauseButton script is then added to
        // the button's own object, and its PauseAndPlay becomes the listener.
        var pause = UiButton("PauseButton", canvas.transform, null);
        pause.onClick.AddListener(Add<PauseButton>(pause.gameObject).PauseAndPlay);
        var debug = Ui("interAd", canvas.transform, typeof(Text));
        // The interAd script writes to the Text on its own object.
        Add<interAd>(debug).m_debugText = debug.GetComponent<Text>();

        Obj("score", null, null, typeof(score));
        var gui = Add<inGameGui>(Obj("inGameGui"));
        var won = Ui("LevelWonPanel", canvas.transform);
        // Levels below 25 get a Next button, so the last level offers none.
        if (number < 25) UiButton("Next", won.transform, gui.GoNextLevel);
        UiButton("WonRestart", won.transform, gui.Restart);
        UiButton("WonSelectLevel", won.transform, gui.GoLevelSelectScene);
        UiButton("WonMenu", won.transform, gui.ReturnToMenu);
        var lost = Ui("LevelLosePanel", canvas.transform);
        UiButton("LostRestart", lost.transform, gui.Restart);
        UiButton("LostSelectLevel", lost.transform, gui.GoLevelSelectScene);
        var paused = Ui("PausePanel", canvas.transform);
        UiButton("Continue", paused.transform, gui.ContinueGame);
        UiButton("PauseRestart", paused.transform, gui.Restart);
        UiButton("PauseMenu", paused.transform, gui.ReturnToMenu);

        var cannon = Obj("cannon", null, null, typeof(AudioSource));
        var shooter = Add<bomb>(cannon);
        shooter.audioCanonShot = Asset<AudioClip>("canonShot");
        shooter.audioCanonEmpty = Asset<AudioClip>("canonEmpty");
        Obj("cameraMovement", null, null, typeof(cameraMovement));

        Obj("FullScreenAdCheck", null, null, typeof(FullScreenAdCheck));
        Obj("Crosshair", null, null, typeof(Crosshair));
        Obj("quit", null, null, typeof(quit));
        Add<SnowAm>(Obj("SnowAm")).SnowTexture = Asset<Texture2D>("snow");
        Add<SnowDeactivatorButton>(Clickable("SnowDeactivatorButton"));
        // The inner Obj call creates SnowingObject first, and the snow object is parented under
        // it.
        Obj("Snow_WithSplash_Legacy_Prefab", Obj("SnowingObject").transform);
        Obj("ContinueButton", null, null, typeof(ContinueButton));
        Add<EndGameNextLevel>(Clickable("EndGameNextLevel"));
        Add<EndGameRestartButton>(Clickable("EndGameRestartButton"));
        Add<EndGameSelectLevel>(Clickable("EndGameSelectLevel"));
        Add<ReturnToMenuButton>(Clickable("ReturnToMenuButton"));
        // Each of these five scripts gets an object named after its type, with a GUIText beside
        // it.
        foreach (var t in new[] { typeof(LevelFailedText), typeof(CongratulateText), typeof(power), typeof(completionPercentage), typeof(textOptimiser) })
            Obj(t.Name, null, null, typeof(GUIText), t);
        // Only the congratulation text is given its wording at build time.
        Find("CongratulateText").GetComponent<GUIText>().text = "Congratulations!";
        if (number == 25) Obj("GameCompletionText", null, null, typeof(GUIText), typeof(GameCompletionText));
        Obj("FPSDisplay", null, null, typeof(FPSDisplay));
        // Seven scripts share the single levelLogic object.
        Obj("levelLogic", null, null, typeof(levelLogic), typeof(memoryLoader), typeof(completedLevels), typeof(GameCompletedScript), typeof(meshSize), typeof(rayCast), typeof(AdMob));
    }

    /// <summary>
    /// Unity's name lookup, which gives null when no active object has that name.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// The ball prefab gets the "ball" material, a collider, a rigidbody, pointsystem and
    /// destroyOutOfScreen; RegisterPrefabs registers this builder under the name "ball".
    /// </summary>
    static void Ball(GameObject ball)
    {
        ball.AddComponent<MeshRenderer>().material = Asset<Material>("ball");
        ball.AddComponent<BoxCollider>();
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<pointsystem>();
        ball.AddComponent<destroyOutOfScreen>();
    }
}
