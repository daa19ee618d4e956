using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the example host on a save folder of its own and leaves no state behind.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath;
    protected Host host;

    protected GameTest()
    {
        dataPath = Path.Combine(Path.GetTempPath(), "parking-test-" + Guid.NewGuid().ToString("N"));
        Application.SetPersistentDataPath(dataPath);
        NewSave();
        LoadingManager.levelIndex = -1;
        GameUIManager.showSceneUI = ShowSceneUI.MainScene;
        GameConfig.IsPathOver = true;
        host = new Host();
    }

    /// <summary>
    /// Forgets the loaded save, as a restart of the game does.
    /// </summary>
    protected static void NewSave()
    {
        typeof(GameSave).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected string Do(params string[] lines)
    {
        string output = "";
        foreach (string line in lines)
        {
            output += host.Do(line);
        }
        return output;
    }

    protected static GameObject Find(string path)
    {
        return GameObject.Find(path);
    }

    protected static bool Shown(string path)
    {
        return Find(path) != null;
    }

    /// <summary>
    /// From the splash to the main screen, then into level n as the level select does.
    /// </summary>
    protected void StartLevel(int n)
    {
        Do("wait 2.5");
        LevelSelect.LoadLevel(n);
        Do("wait 0.2");
    }

    public void Dispose()
    {
        EngineHost.Reset();
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
