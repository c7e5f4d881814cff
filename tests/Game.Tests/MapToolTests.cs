using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The stage map tool on scene 4 (GameManager's SaveBt, MakeBt, LoadCubeData). Its folder is the
/// fixed Windows path in the code, which here is a file name in the working folder: the test runs in a
/// folder of its own.</summary>
public class MapToolTests : GameTest
{
    const string Folder = "C:\\Users\\velrovo\\Desktop\\CubeSaveFile\\";
    readonly string before = Directory.GetCurrentDirectory();

    public MapToolTests()
    {
        Directory.CreateDirectory(Path.Combine(DataDir, "tool"));
        Directory.SetCurrentDirectory(Path.Combine(DataDir, "tool"));
    }

    public override void Dispose()
    {
        Directory.SetCurrentDirectory(before);
        base.Dispose();
    }

    /// <summary>Each piece: its position, forward and up, and its line indices.</summary>
    static List<(Vector3 pos, Vector3 fwd, Vector3 up, string lines)> Layout()
    {
        var layout = new List<(Vector3, Vector3, Vector3, string)>();
        foreach (object c in (IEnumerable)Get(UnityEngine.Object.FindObjectOfType<GameManager>(), "cubes"))
        {
            Transform t = ((GameObject)Get(c, "cubeObject")).transform;
            layout.Add((t.position, t.forward, t.up, Get(c, "lineX") + "," + Get(c, "lineY") + "," + Get(c, "lineZ")));
        }
        return layout;
    }

    static void AssertSame(List<(Vector3 pos, Vector3 fwd, Vector3 up, string lines)> expected)
    {
        var actual = Layout();
        Assert.Equal(expected.Count, actual.Count);
        for (int i = 0; i < expected.Count; i++)
        {
            Assert.Equal(expected[i].lines, actual[i].lines);
            Assert.True((expected[i].pos - actual[i].pos).magnitude < 1e-4f, "piece " + i + " moved");
            Assert.True((expected[i].fwd - actual[i].fwd).magnitude < 0.06f && (expected[i].up - actual[i].up).magnitude < 0.06f, "piece " + i + " turned");
        }
    }

    [Fact]
    public void SaveBtWritesTheLayoutMakeBtWritesACaseAndResetsAndLoadCubeDataPutsTheCaseBack()
    {
        Player.Launch();
        Say("press StageSelectBt");
        Say("press sizeStageListBt1");
        Say("press Stage 1");
        Say("wait 0.03");
        // SaveBt on the solved 3x3 of stage 1 (1 shuffle), before its scramble: the reset layout "3_.csv".
        var solved = Layout();
        Say("press SaveBt");
        string[] saved = File.ReadAllLines(Folder + "3_1.csv");
        Assert.Equal(1 + 27 + 27, saved.Length);
        Assert.Equal("1,3,5,1,10,1,2,", saved[0]);
        Assert.Equal("0.33333334,0.33333334,0.33333334,0,0,0,1000,", saved[27]);
        Assert.Equal("3,3,3,", saved[54]);
        File.Copy(Folder + "3_1.csv", Folder + "3_.csv");
        File.WriteAllText(Folder + "3\\test.csv", "");

        Say("wait 2");
        Say("press MakeBt");
        var made = Layout();
        Say("wait 0.1");
        string[] made1 = File.ReadAllLines(Folder + "3_1_1.csv");
        Assert.StartsWith("1,3,5,1,10,1,2,|", made1[0]);
        Assert.Equal(1 + 27 + 27, made1.Length);
        Assert.Equal("\n1,3,1,1," + made1[0].Substring(15), File.ReadAllText(Folder + "3\\test.csv"));
        // The cube is back to the reset layout until the next case.
        AssertSame(solved);

        Button load = new List<GameObject>(Host.AllObjects()).Find(go => go.name == "LoadCubeData").GetComponent<Button>();
        load.onClick.Invoke();
        // Rotations come back from whole hundredths: to a few degrees.
        AssertSame(made);
    }
}
