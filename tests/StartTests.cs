/*
 * Checks startup and scene loading through the test engine: the date check quitting on GameLogo's
 * first frame, the Loading scene's interstitial request, camera and timed level load even with
 * time paused, an unknown scene name leaving the current scene in place, and Loading_new loading
 * the scene named in loadingSceneName.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void DateCheckEndsTheRunOnItsFirstFrame()
    {
        Engine.LoadScene("GameLogo");
        // After a single step the engine is already quitting, and a later Run advances no frames.
        Engine.Step();
        Assert.True(Engine.IsQuitting);
        Assert.Contains("quit", Output);
        int frame = Time.frameCount;
        Engine.Run(1);
        Assert.Equal(frame, Time.frameCount);
    }

    [Fact]
    public void LoadingScreenAsksForAnInterstitialThenLoadsTheLevelAfterASecondEvenFromAPause()
    {
        MyGameManager.GetInstance().CurLevel = 5;
        // Time is paused before loading to show that the Loading scene's timers run regardless of
        // timeScale.
        Time.timeScale = 0;
        Play("scene Loading");
        Assert.Contains("ad: interstitial", Output);
        // The camera starts disabled and is enabled by 0.6 s. The level then loads between 0.9 s
        // and 1.1 s, with CurLevel 5 giving scene Level05.
        Assert.False(Camera.main.enabled);
        Assert.Null(Host.Find("sceneMask"));
        Play("wait 0.6");
        Assert.True(Camera.main.enabled);
        Play("wait 0.3");
        Assert.Equal("Loading", Application.loadedLevelName);
        Play("wait 0.2");
        Assert.Equal("Level05", Application.loadedLevelName);
    }

    [Fact]
    public void AnUnknownSceneIsReportedAndTheSceneStays()
    {
        Play("scene Conver", "scene Nowhere");
        Assert.Contains("error: scene 'Nowhere' couldn't be loaded", Output);
        Assert.Equal("Conver", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingNewLoadsTheNamedScene()
    {
        MyGameManager.GetInstance().loadingSceneName = "Conver";
        Time.timeScale = 0;
        Play("scene Loading_new", "wait 1.1");
        Assert.Equal("Conver", Application.loadedLevelName);
    }
}
