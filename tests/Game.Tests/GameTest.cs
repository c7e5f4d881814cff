using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in a new world of the stand-in engine with data and cache folders of its own,
/// and loads scenes through the Player's builders.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataDir;

    protected GameTest()
    {
        DataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Host.DataPath = Path.Combine(DataDir, "data");
        Host.CachePath = Path.Combine(DataDir, "cache");
        Host.ResetWorld();
        Scenes.RegisterAll();
    }

    public void Dispose()
    {
        Host.ResetWorld();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
