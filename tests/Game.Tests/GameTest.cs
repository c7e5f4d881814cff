using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in a new world of the stand-in engine with data and cache folders of its own,
/// and loads scenes through the Player's builders. The phone reports the country "us" (outside the
/// consent region) and language 0 unless a test sets the Player's settings otherwise.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly string[] PlayerSettings = { "GAME_COUNTRY", "GAME_LANGUAGE", "GAME_PROMO_SERVER", "GAME_INSTALLED", "GAME_CROSS_KIND" };

    protected readonly string DataDir;

    protected GameTest()
    {
        ClearSettings();
        Environment.SetEnvironmentVariable("GAME_COUNTRY", "us");
        DataDir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Host.DataPath = Path.Combine(DataDir, "data");
        Host.CachePath = Path.Combine(DataDir, "cache");
        Host.ResetWorld();
        Scenes.RegisterAll();
    }

    static void ClearSettings()
    {
        foreach (string name in PlayerSettings)
        {
            Environment.SetEnvironmentVariable(name, null);
        }
        Host.HttpRedirect = null;
    }

    /// <summary>A typed command, as the Player runs it: its button is there and the scripts throw nothing.</summary>
    protected static string Say(string line)
    {
        string said = Player.Command(line);
        Assert.DoesNotContain("error", said);
        Assert.DoesNotContain("no active button", said);
        return said;
    }

    /// <summary>Runs frames until done, failing past the given simulated seconds.</summary>
    protected static void Until(Func<bool> done, float seconds = 60f)
    {
        for (float t = 0; !done(); t += Host.FrameTime)
        {
            Assert.True(t < seconds, "timed out");
            Host.Frame();
        }
    }

    protected static object Get(object target, string field)
    {
        return target.GetType().GetField(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
    }

    public virtual void Dispose()
    {
        Host.ResetWorld();
        ClearSettings();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
