// Drives the game as the example host does: a fresh save, a fresh engine, and the host's scenes.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        PlayerPrefs.FilePath = prefs;
        foreach (Type t in new[] { typeof(MyGameManager), typeof(GameSoundManager), typeof(GameUI), typeof(Tutorial) })
        {
            t.GetField("single", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        Engine.Reset();
        Engine.Out = output;
        Scenes.Register();
    }

    public void Dispose()
    {
        Engine.Out = Console.Out;
        File.Delete(prefs);
    }

    protected string Output { get { return output.ToString(); } }

    /// <summary>Runs host commands, one a line, and fails on any exception the game threw.</summary>
    protected void Play(params string[] commands)
    {
        foreach (string c in commands) Assert.True(Host.Command(c), c);
        Assert.Empty(Engine.Errors);
    }
}
