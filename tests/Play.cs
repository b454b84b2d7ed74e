/*
 * Gives each test a fresh temporary data folder, a reset Host and a started Player, and lets the
 * test act by typing command lines. Host, Player, PlayerPrefs and Time are static and shared, so
 * tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh, with its own data folder, and types the commands a user types.
public abstract class Play : IDisposable
{
    /// <summary>
    /// A new GUID in the name keeps each test's folder apart from every other run.
    /// </summary>
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected Play(string firstScene = null)
    {
        Host.Reset(Data);
        Player.Start();
        if (firstScene != null) Host.LoadScene(firstScene);
    }

    protected static void Run(params string[] lines) { foreach (var l in lines) Player.Run(l); }
    protected static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Runs one frame after the release, so the ball can be found once Shoot returns.
    /// </summary>
    protected static void Shoot(int charge = 5) => Run("send cannon ButtonPress", "frames " + charge, "send cannon ButtonRelease", "frames 1");
    protected static bool Logged(string text) => Host.Log.Any(l => l.Contains(text));
    protected static bool Drawn(string text) => Host.GuiTexts.Any(l => l.Contains(text));

    public virtual void Dispose()
    {
        Host.Reset();
        // An IOException from the delete is ignored, so a leftover file cannot fail a passed test.
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }
}
