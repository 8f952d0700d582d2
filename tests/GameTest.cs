// Drives the game as the example host does: a fresh save, a fresh engine, and the host's scenes.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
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

    /// <summary>Starts as the cover does (InitStartGameData), then enters level n through Loading.</summary>
    protected void EnterLevel(int n)
    {
        PlayerPrefs.SetInt("dailyBonusDay", int.Parse(System.DateTime.Now.ToString("yyyyMMdd")));
        if (!PlayerPrefs.HasKey("level") || PlayerPrefs.GetInt("level") < n) PlayerPrefs.SetInt("level", n);
        Play("scene Conver");
        MyGameManager.GetInstance().CurLevel = n;
        Play("scene Loading", "wait 1.1");
        Assert.Equal("Level" + n.ToString("D2"), Application.loadedLevelName);
    }

    protected static T Find<T>(string name) where T : Component
    {
        return Host.Find(name, g => g.GetComponent<T>()).GetComponent<T>();
    }

    protected static T Only<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    /// <summary>An enemy of that kind (1-6) from the level's own prefabs, standing still at (x, y).</summary>
    protected static Enemy SpawnEnemy(int kind, float x, float y)
    {
        GameObject prefab = Only<Test06>().temp.GetComponent<EveryWaveEnemySpawner>().enemyList[kind - 1];
        GameObject root = (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        return root.GetComponentInChildren<Enemy>();
    }

    /// <summary>Runs host commands, one a line, and fails on any exception the game threw.</summary>
    protected void Play(params string[] commands)
    {
        foreach (string c in commands) Assert.True(Host.Command(c), c);
        Assert.Empty(Engine.Errors);
    }
}
