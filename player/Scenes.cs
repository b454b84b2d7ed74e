/*
 * Dispatches a scene name to the code that builds that scene, and holds the helpers that every
 * builder uses. Build is Host's SceneBuilder: fixed names go to their own methods, any other name
 * starting with "Level" is parsed as a level number, and all other names build nothing. Obj makes
 * a named object with its components, parent and tag. Ui does the same with a RectTransform first.
 * UiButton adds an Image, a Button and a child Text labelled with the name. Set writes fields by
 * reflection. The menu and level-select builders below fill script fields from the objects they
 * have just made.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Unity's part: each scene and prefab built in code, with the names, tags, inspector fields and wiring
// that the game's scripts look up.
public static partial class Scenes
{
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Menu1final3": Menu1final3(); break;
            case "Menu1final2": Menu1final2(); break;
            case "SelectLevel": SelectLevel(); break;
            case "Build Scene": BuildScene(); break;
            default:
                // "Level7" becomes Level(7) through Substring(5); a name such as "LevelX" makes
                // int.Parse throw a FormatException.
                if (scene.StartsWith("Level")) Level(int.Parse(scene.Substring(5)));
                break;
        }
    }

    public static void RegisterPrefabs()
    {
        // Only builders are registered here; no prefab object exists until Host first loads it by
        // name.
        Host.Prefab("ball", Ball);
        BuildPrefabs();
    }

    static GameObject Obj(string name, Transform parent = null, string tag = null, params Type[] components)
    {
        // The components are passed to the GameObject constructor, which adds them in the order
        // given.
        var g = new GameObject(name, components);
        if (parent) g.transform.parent = parent;
        // A null tag leaves the object with its default tag.
        if (tag != null) g.tag = tag;
        return g;
    }

    static GameObject Ui(string name, Transform parent = null, params Type[] components) =>
        Obj(name, parent, null, components.Prepend(typeof(RectTransform)).ToArray());

    /// <summary>
    /// Add returns the new component, so callers can set its fields in the same expression.
    /// </summary>
    static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();

    // An inspector field, private or not.
    static void Set(object target, string field, object value)
    {
        // The loop walks up the base types because GetField with NonPublic does not return private
        // fields declared in a base class.
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (f != null) { f.SetValue(target, value); return; }
        }
        // A field name that matches nothing anywhere in the chain throws, naming the type and the
        // field, while the scene is still being built.
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>
    /// Loads by name and type through Resources and casts the result to T.
    /// </summary>
    static T Asset<T>(string name) where T : UnityEngine.Object => (T)Resources.Load(name, typeof(T));

    static GameObject MainCamera(Vector3 position)
    {
        // The MainCamera tag is what Camera.main looks for.
        var cam = Obj("Main Camera", null, "MainCamera", typeof(Camera));
        cam.transform.position = position;
        return cam;
    }

    static Button UiButton(string name, Transform parent, Action onClick)
    {
        var b = Ui(name, parent, typeof(Image), typeof(Button));
        // Every button's label reads the same as its object's name.
        Add<Text>(Ui("Text", b.transform)).text = name;
        var button = b.GetComponent<Button>();
        // A null action leaves the button with no listener, for callers that add their script's
        // method afterwards.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    // An object that takes OnMouseDown: a collider, and for legacy GUI a GUITexture.
    static GameObject Clickable(string name, Transform parent = null) => Obj(name, parent, null, typeof(GUITexture), typeof(BoxCollider));

    static void Menu1final3()
    {
        var cam = MainCamera(new Vector3(0, 5, -15));
        var center = Obj("CenterOfTheWorld");
        var orbit = Add<MenuCameraAnimation>(Obj("MenuCameraAnimation"));
        // Both fields are written through Set, by name, rather than by assignment.
        Set(orbit, "m_centerOfTheWorld", center);
        Set(orbit, "m_cam", cam.GetComponent<Camera>());

        var sky = Obj("Sky", null, null, typeof(MeshRenderer), typeof(rotatesky));
        var ground = Obj("Ground", null, null, typeof(MeshRenderer));
        var buildings = Enumerable.Range(1, 3).Select(i => Obj("MenuBuilding" + i)).ToArray();
        // The three buildings are hidden as soon as they are made, and the randomizer receives all
        // three in m_buildingArray.
        foreach (var b in buildings) b.SetActive(false);
        var randomizer = Add<MenuRandomizer>(Obj("MenuRandomizer"));
        Set(randomizer, "m_skyRenderer", sky.GetComponent<MeshRenderer>());
        Set(randomizer, "m_groundRenderer", ground.GetComponent<MeshRenderer>());
        // The randomizer gets three sky materials and two ground materials.
        Set(randomizer, "m_skyMaterialArray", new[] { Asset<Material>("Sky1"), Asset<Material>("Sky2"), Asset<Material>("Sky3") });
        Set(randomizer, "m_groundMaterialArray", new[] { Asset<Material>("Ground1"), Asset<Material>("Ground2") });
        Set(randomizer, "m_buildingArray", buildings);
        var background = Obj("Background", null, null, typeof(MeshRenderer));
        // The chained assignment gives the parallax script's mat and the renderer's material the
        // same loaded "Background" material.
        background.GetComponent<MeshRenderer>().material = Add<parallaxScroll>(background).mat = Asset<Material>("Background");

        var ball = Obj("MenuBall", null, null, typeof(Rigidbody), typeof(MenuBallMovement));
        // BallJump is handed the Rigidbody that the constructor added to the ball.
        Add<BallJump>(ball).ballRigidbody = ball.GetComponent<Rigidbody>();
        Obj("Room", null, null, typeof(RoomMovement));
        Obj("hangingAdCM", null, null, typeof(BoxCollider), typeof(hangingAdCM));
        Obj("hangingAdGS", null, null, typeof(BoxCollider), typeof(hangingAdGS));
        Obj("GPGLoign", null, null, typeof(GPGLoign));
        Add<menuButtonScore>(Clickable("Scores"));
        Obj("Quit1", null, null, typeof(Quit1));
        Obj("TimeScale", null, null, typeof(TimeScale));
        Obj("FPSDisplay", null, null, typeof(FPSDisplay));

        var canvas = Ui("uiObject");
        var ui = Add<uiObject>(canvas);
        ui.soundOn = Asset<Sprite>("soundOn");
        ui.soundOff = Asset<Sprite>("soundOff");
        UiButton("Play", canvas.transform, ui.play);
        UiButton("Build", canvas.transform, ui.build);
        // The uiObject script gets the Sound button's Image together with both sound sprites.
        ui.volumeButton = UiButton("Sound", canvas.transform, ui.soundOnOff).GetComponent<Image>();
        UiButton("Achievements", canvas.transform, ui.showAchivements);
        UiButton("Leaderboard", canvas.transform, ui.showLeaderboard);
        UiButton("GravitySpace", canvas.transform, ui.getGS);
        UiButton("BDFun", canvas.transform, ui.getBDF);
        UiButton("ClickMaster", canvas.transform, ui.getClickMaster);
        UiButton("StackUp", canvas.transform, ui.getSU);
    }

    static void Menu1final2()
    {
        MainCamera(new Vector3(0, 5, -15));
        Add<MenuScript>(Clickable("Play"));
        Add<build>(Clickable("Build"));
        Obj("Airpush", null, null, typeof(Airpush));
        Obj("Back", null, null, typeof(Back));
        Add<menuButtonScore>(Clickable("Scores"));
    }

    static void SelectLevel()
    {
        MainCamera(new Vector3(0, 0, -10));
        var canvas = Ui("Canvas");
        for (int i = 1; i <= 25; i++)
        {
            // Each level entry carries both UI (Image, Button) and legacy (GUITexture,
            // BoxCollider) components.
            var level = Ui("Level" + i, canvas.transform, typeof(Image), typeof(Button), typeof(GUITexture), typeof(BoxCollider));
            var button = level.GetComponent<Button>();
            // At build time only Level1 is clickable and free of its lock image; for example,
            // Level2 starts non-interactable with its Lock shown.
            button.interactable = i == 1;
            var lockImage = Add<Image>(Ui("Lock", level.transform));
            lockImage.gameObject.SetActive(i != 1);
            var levelButton = Add<LevelButton>(level);
            Set(levelButton, "m_button", button);
            // The level name matches the scene names in the player's build order.
            Set(levelButton, "m_levelName", "Level" + i);
            Set(levelButton, "m_lockImage", lockImage);
            // Each level's GUITexture takes the texture resource named after the level.
            level.GetComponent<GUITexture>().texture = Asset<Texture>("Level" + i);
            Add<levelSelector>(level);
        }
        Add<selectLevelButtonImages>(Obj("selectLevelButtonImages")).lockimage = Asset<Texture>("lock");
        Obj("checkIfSnowIsActive", null, null, typeof(checkIfSnowIsActive));
        Obj("backToMenu", null, null, typeof(backToMenu));
        Obj("Airpushdisable", null, null, typeof(Airpushdisable));
        Obj("LevelSelectSceneController", null, null, typeof(LevelSelectSceneController));
    }
}
