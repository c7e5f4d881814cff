using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The Player's start and menu scenes, driven as the program drives them.</summary>
public class PlayerTests : GameTest
{
    [Fact]
    public void LaunchOnFirstUseLandsOnTheMainMenuWithTheSaveWritten()
    {
        string output = Player.Launch();

        Assert.Contains("scene 0 Intro", output);
        Assert.Equal(3, Host.ActiveScene);
        Assert.True(File.Exists(Path.Combine(Host.DataPath, "basicData.xml")));
        Assert.Equal("us", hDataManager.getInstance.sNation);
        Assert.False(string.IsNullOrEmpty(hDataManager.getInstance.versionCode));
        Assert.Contains("EveryDayPopup", Player.Command("state"));
    }

    [Fact]
    public void StageSelectAndAStageButtonStartThatStage()
    {
        Player.Launch();

        Assert.Contains("scene 6 StageSelect", Player.Command("press StageSelectBt"));
        Assert.Equal(6, Host.ActiveScene);
        Assert.Contains("not interactable", Player.Command("press Stage 2"));

        // The 3x3 tab opens first; stage 1 is open on a first use.
        Player.Command("press Stage 1");
        Assert.Equal(4, Host.ActiveScene);
        hDataManager data = hDataManager.getInstance;
        string[] row = data.GetStageData(3, 0).Split(',');
        Assert.Equal(1, data.stage_stageNum[1]);
        Assert.Equal(3, data.stage_cubeSize);
        Assert.Equal(int.Parse(row[3]), data.stage_MoveCount);
        Assert.Equal(row[7], data.stage_ShuffleData);
        Assert.Equal(0, data.gameStyle);
    }
}
