using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new scene, made by the Host's Scene rule, with its own empty data folder.
/// </summary>
public abstract class Game
{
    protected readonly string dataFolder;

    protected Game()
    {
        dataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dataFolder);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataFolder);
        PlayerPrefs.DeleteAll();
        Scene.Load();
        Engine.Run(1);
    }
}
