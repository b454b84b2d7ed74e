/*
 * Drives the game from standard input as a console player. Main builds the first scene, then runs
 * one line at a time until input ends or Host reports a quit, and in either case finishes by
 * sending the quit message. Run splits a line into words, keeping each double-quoted run as a
 * single argument. It first handles the commands that need no object (frames, input state, screen
 * size, pausing, printing). Every other command needs an active object named by its second word:
 * pending Starts run first, and then the command acts on that object. Show prints the scene, each
 * active object with its position, text and Looks, and the GUI texts of the last frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

// The start: builds the first scene, then runs one typed command a line until the input ends or the game quits.
public static class Player
{
    public static void Main()
    {
        Start();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null) Run(line);
        // Reached both when input ends and when a quit is requested, so OnApplicationQuit is sent
        // once either way.
        Host.Quit();
    }

    public static void Start()
    {
        // The order gives 29 names: index 0 is Menu1final3, 1 is Menu1final2, 2 is SelectLevel,
        // Level i sits at index i + 2 (Level1 at 3, Level25 at 27), and Build Scene is at 28.
        Host.BuildOrder = new[] { "Menu1final3", "Menu1final2", "SelectLevel" }
            .Concat(Enumerable.Range(1, 25).Select(i => "Level" + i)).Concat(new[] { "Build Scene" }).ToArray();
        // The builder and the prefab table must be in place before the first LoadScene, because
        // scene code can load prefabs while it runs.
        Host.SceneBuilder = Scenes.Build;
        Scenes.RegisterPrefabs();
        Host.LoadScene(Host.BuildOrder[0]);
    }

    // NAME, or NAME#K for the K-th active object of that name, in the order they were made.
    static GameObject Named(string name)
    {
        // "Element#2" splits into the name "Element" and K = 2, which gives index 1 among the
        // active objects called Element. When K is past the count or is 0, ElementAtOrDefault
        // gives null. A name that ends in # and digits is therefore never passed to
        // GameObject.Find as a whole.
        var m = Regex.Match(name, "^(.*)#(\\d+)$");
        return m.Success ? Host.Objects.Where(g => g.name == m.Groups[1].Value).ElementAtOrDefault(int.Parse(m.Groups[2].Value) - 1) : GameObject.Find(name);
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same way under any system locale.
    /// </summary>
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Run(string line)
    {
        // For example, type BuildingSaveName "my tower" gives the three words type,
        // BuildingSaveName and my tower; a pair of empty quotes gives an empty word.
        var a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
        if (a.Length == 0) return;
        // The second word is looked up before the command is known, and the commands in the first
        // switch ignore the result.
        GameObject go = a.Length > 1 ? Named(a[1]) : null;
        switch (a[0])
        {
            case "frames":
                // The count is parsed again on every pass, and the loop stops early once the game
                // asks to quit.
                for (int i = 0; i < int.Parse(a[1]) && !Host.QuitRequested; i++) Host.Frame();
                return;
            // The tap stays pending until the next Frame hands it to GUI and then clears it.
            case "tap": Host.Tap = new Vector2(F(a[1]), F(a[2])); return;
            // Keys, touches and the mouse-down flag are cleared at the end of every frame, so each
            // such input lasts one frame.
            case "key": Host.Keys.Add(a[1].ToLowerInvariant()); return;
            case "mouse": Host.MousePosition = new Vector3(F(a[1]), F(a[2]), 0); return;
            case "press": Host.MousePosition = new Vector3(F(a[1]), F(a[2]), 0); Host.MouseDown = true; return;
            case "touch":
                // "touch 100 200 5 0" gives a Moved touch at (100, 200) with delta (5, 0); with
                // only two numbers the touch is Stationary with a zero delta.
                var delta = a.Length > 4 ? new Vector2(F(a[3]), F(a[4])) : new Vector2(0, 0);
                Host.Touches.Add(new Touch { position = new Vector2(F(a[1]), F(a[2])), deltaPosition = delta, phase = a.Length > 4 ? TouchPhase.Moved : TouchPhase.Stationary });
                return;
            // Only the x axis of acceleration is set; y and z are always 0.
            case "tilt": Host.Acceleration = new Vector3(F(a[1]), 0, 0); return;
            case "screen": Screen.width = int.Parse(a[1]); Screen.height = int.Parse(a[2]); return;
            // Only a pause is sent; no command here sends the resume.
            case "background": Host.ApplicationPause(true); return;
            case "show": Show(); return;
            case "prefs": foreach (var p in PlayerPrefs.All) Console.WriteLine(p); return;
        }
        if (!go) { Console.WriteLine("no active object " + (a.Length > 1 ? a[1] : "")); return; }
        // Objects made since the last frame get their Start before this command reaches them.
        Host.StartNew();
        switch (a[0])
        {
            case "click":
                var button = go.GetComponent<Button>();
                // A Button that is not interactable is reported and left alone. An object without
                // a Button gets OnMouseDown instead.
                if (button && !button.interactable) Console.WriteLine(a[1] + " is not interactable");
                else if (button) button.onClick.Invoke();
                else go.SendMessage("OnMouseDown");
                break;
            // The mouse is moved first, so OnMouseDrag reads the new position.
            case "drag": Host.MousePosition = new Vector3(F(a[2]), F(a[3]), 0); go.SendMessage("OnMouseDrag"); break;
            // The optional third word is passed as a string argument, or null when there is none.
            case "send": go.SendMessage(a[2], a.Length > 3 ? a[3] : null); break;
            case "over": Host.Pointed = go; break;
            case "hit":
                var other = Named(a[2]);
                // Both objects receive the collision, and the second name is checked the same way
                // as the first.
                if (other) Host.Collide(go, other); else Console.WriteLine("no active object " + a[2]);
                break;
            case "pos": go.transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4])); break;
            case "type": go.GetComponent<Text>().text = a[2]; break;
            default: Console.WriteLine("unknown command " + a[0]); break;
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + " (time scale " + N(Time.timeScale) + ", volume " + N(AudioListener.volume) + ")");
        foreach (var g in Host.Objects)
        {
            // A UI Text is preferred, and a GUIText is the fallback.
            string text = g.GetComponent<Text>()?.text ?? g.GetComponent<GUIText>()?.text;
            // The tag is shown unless it is Untagged, and newlines are escaped so each object
            // stays on one output line.
            Console.WriteLine("  " + g.name + (g.tag != "Untagged" ? " [" + g.tag + "]" : "") + " " + g.transform.position + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"") + Looks(g));
        }
        foreach (var t in Host.GuiTexts.Distinct()) Console.WriteLine("  gui " + t);
    }

    static string N(float f) => f.ToString(CultureInfo.InvariantCulture);

    // What an object shows beside its place: only what it has and what is not the default.
    static string Looks(GameObject g)
    {
        var s = "";
        var q = g.transform.rotation;
        // A rotation is printed only when x, y or z is nonzero, so an identity quaternion (0, 0,
        // 0, 1) adds nothing.
        if (q.x != 0 || q.y != 0 || q.z != 0) s += " rot " + q.eulerAngles;
        var material = g.GetComponent<Renderer>()?.material;
        // The texture offset is added only when one of its components is nonzero.
        if (material) s += " material " + material.name + (material.mainTextureOffset.x != 0 || material.mainTextureOffset.y != 0 ? " offset " + material.mainTextureOffset : "");
        var sprite = g.GetComponent<Image>()?.sprite;
        if (sprite) s += " sprite " + sprite.name;
        var guiTexture = g.GetComponent<GUITexture>();
        if (guiTexture && guiTexture.texture) s += " texture " + guiTexture.texture.name;
        // The colour is printed only when it differs from white, with each channel in invariant
        // format.
        if (guiTexture && !guiTexture.color.Equals(Color.white))
            s += $" colour ({N(guiTexture.color.r)}, {N(guiTexture.color.g)}, {N(guiTexture.color.b)}, {N(guiTexture.color.a)})";
        var body = g.GetComponent<Rigidbody>();
        if (body && body.addedForce != Vector3.zero) s += " force " + body.addedForce;
        var sounds = g.GetComponent<AudioSource>()?.played;
        // The null-conditional count skips objects without an AudioSource as well as sources that
        // have played nothing.
        if (sounds?.Count > 0) s += " sounds " + string.Join(", ", sounds);
        var animations = g.GetComponent<Animation>()?.played;
        if (animations?.Count > 0) s += " animations " + string.Join(", ", animations);
        return s;
    }
}
