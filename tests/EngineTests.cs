/*
 * Checks engine behaviour the game scripts depend on: when a scene load lands, what
 * GameObject.Find can see, and how coroutine waits follow Time.timeScale.
 */
using UnityEngine;
using Xunit;

// The engine rules the jobs rest on, seen through the game's own scripts.
public class EngineTests : Play
{
    [Fact]
    public void SceneLoadsTakeEffectAtTheEndOfTheFrame()
    {
        // The click only queues the load, so the menu scene and its uiObject are still there in
        // this frame; Level1 appears after the next one.
        Run("frames 1", "click Play");
        Assert.Equal("Menu1final3", Application.loadedLevelName);
        Assert.True(Find("uiObject"));
        Run("frames 1");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(Find("uiObject"));
    }

    [Fact]
    public void InactiveObjectsAreUnseenByFind()
    {
        Assert.False(Find("MenuBuilding1") || Find("MenuBuilding2") || Find("MenuBuilding3"));
        Run("frames 1");
        Assert.True(Find("MenuBuilding1") || Find("MenuBuilding2") || Find("MenuBuilding3"));
    }

    [Fact]
    public void CoroutineWaitsRunInScaledTime()
    {
        Run("frames 1");
        var body = new GameObject("Body", typeof(Rigidbody)).GetComponent<Rigidbody>();
        body.isKinematic = true;
        body.gameObject.AddComponent<addKinematic>();
        // With time frozen, thirty frames pass without addKinematic clearing the flag; at half
        // speed it is still set after eleven frames and cleared within two more.
        Time.timeScale = 0;
        Run("frames 30");
        Assert.True(body.isKinematic);
        Time.timeScale = 0.5f;
        Run("frames 11");
        Assert.True(body.isKinematic);
        Run("frames 2");
        Assert.False(body.isKinematic);
    }
}
