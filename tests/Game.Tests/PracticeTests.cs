using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Practice missions (gameStyle 1-8 on sizes 2-8): the start from the menu's popups, the scramble
/// saved as the mission's layout, exit and resume with the time, the mission's goal and the timed result.
/// </summary>
public class PracticeTests : GameTest
{
    static void Exit()
    {
        Say("key Escape");
        Say("press ExitBt");
        Say("press ExitPopupYes");
        Say("wait 0.5");
        Assert.Equal(3, Host.ActiveScene);
    }

    /// <summary>The 2x2's touch squares on the screen: Front by (lineY, lineZ), Top by (lineX, lineZ).</summary>
    static readonly Dictionary<string, string> Square = new Dictionary<string, string>
    {
        ["Front11"] = "306 825", ["Front12"] = "452 707", ["Front21"] = "277 1011", ["Front22"] = "440 902",
        ["Top11"] = "540 1230", ["Top12"] = "715 1162", ["Top21"] = "365 1162", ["Top22"] = "540 1076",
    };

    /// <summary>The drag that makes a turn of move code on the 2x2: X on Top along z, Y on Front along z,
    /// Z on Front along y; toward the higher line for the forward turn.</summary>
    static string DragFor(int code)
    {
        int block = code / 9, line = code - block * 9;
        string[] ends = block / 2 == 0 ? new[] { "Top" + line + "1", "Top" + line + "2" }
            : block / 2 == 1 ? new[] { "Front" + line + "1", "Front" + line + "2" }
            : new[] { "Front1" + line, "Front2" + line };
        return block % 2 == 0 ? "drag " + Square[ends[0]] + " " + Square[ends[1]] : "drag " + Square[ends[1]] + " " + Square[ends[0]];
    }

    [Fact]
    public void MissionsStartScrambledSaveOnExitResumeWithTheirTimeAndFinishToTheTimedResult()
    {
        Player.Launch();
        hDataManager data = hDataManager.getInstance;
        string save2 = Path.Combine(Host.DataPath, "2simuldata0.xml"), save3 = Path.Combine(Host.DataPath, "3simuldata0.xml");

        // The first practice ever: the 3x3's mission 1 plays a fresh scramble, saves it, shows the tutorial.
        Say("press ThreeSizeBtClick");
        Assert.Contains("missions 3x3: 1 00:00:00.00, 2 00:00:00.00", Say("state"));
        Say("press MissionStartBtClick0");
        Assert.Equal(1, data.gameStyle);
        Assert.Contains("SkipBt", Say("buttons"));
        Say("wait 10");
        GameManager gm = Object.FindObjectOfType<GameManager>();
        Assert.True(gm._TutorialStepOneSpine.activeSelf);
        Assert.True(gm._helpBt.activeSelf);
        data.LoadSimulationTime(3, 0, out _, out _, out _, out _, out string scramble, out _);
        Assert.Equal(30, scramble.Split('|').Count(c => c.Length > 0));
        // Retry drops the save; the new start scrambles afresh.
        Say("key Escape");
        Say("press RetryBt");
        Say("press RetryPopupYes");
        Say("wait 0.5");
        Assert.False(File.Exists(save3));
        Assert.Contains("SkipBt", Say("buttons"));
        Say("press SkipBt");
        Exit();
        Say("press ThreeSizeBtClick");
        Assert.Contains("missions 3x3: 1* 00:00:00.00", Say("state"));
        Say("press ThreeSizeBtClose");

        // The 2x2's mission 1 (its tab chosen in the practice panel): no tutorial now.
        Say("press SimulationbtClick");
        Say("press SetCubeSizeTap0");
        Say("press SizeTwoModeStartBt0");
        Say("wait 10");
        gm = Object.FindObjectOfType<GameManager>();
        Assert.False(gm._TutorialStepOneSpine.activeSelf);
        // Turns are ignored while the cube-type popup is open; the back key closes it.
        Say("press SimulCubeTypeOpen");
        Say(DragFor(1));
        Assert.Contains("moves left: 0  timer: 00:00:00.00", Say("state"));
        Say("key Escape");
        Assert.False(gm._SimulCubeTypeObject.activeSelf);
        // The first turn starts the timer; exit saves the layout with the turns, and the time.
        Say(DragFor(19));
        Say("wait 0.5");
        Say(DragFor(1));
        Say("wait 2");
        Exit();
        data.LoadSimulationTime(2, 0, out int h, out int m, out int s, out int t, out string layout, out int moves);
        List<int> codes = layout.Split('|').Where(c => c.Length > 0).Select(int.Parse).ToList();
        Assert.Equal(new[] { 19, 1 }, codes.Skip(30));
        Assert.Equal(2, moves);
        Assert.InRange(s, 2, 3);
        string time = h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00") + "." + t.ToString("00");

        // A later start rebuilds the layout at once and the timer resumes from the stored time.
        Say("press SimulationbtClick");
        Assert.Contains("missions 2x2: 1* 00:00:00.00", Say("state"));
        Say("press SizeTwoModeStartBt0");
        gm = Object.FindObjectOfType<GameManager>();
        Assert.Contains("timer: " + time, Say("state"));
        Assert.DoesNotContain("SkipBt", Say("buttons"));

        // Undoing the layout with drags solves it: the timed result, the best time, a coin, the review.
        int gold = data.iGold;
        for (int i = codes.Count - 1; i >= 0 && !gm.SuccessShine.activeSelf; i--)
        {
            Say(DragFor((codes[i] / 9) % 2 == 0 ? codes[i] + 9 : codes[i] - 9));
            Say("wait 0.2");
        }
        string said = Say("wait 2");
        string result = gm.ResultObject.GetComponent<ResultObject>().Simul_CrtText.GetComponent<Text>().text;
        Assert.Contains("result: mission 1 2x2  time " + result + "  best " + result, Say("state"));
        Assert.True(string.CompareOrdinal(result, time) > 0);
        Assert.Contains("device 305|", said);
        Assert.Equal(gold + 1, data.iGold);
        Assert.True(gm._ReviewObject.activeSelf);
        Assert.False(File.Exists(save2));
        Say("press GoMainBt");
        Say("wait 0.5");
        Say("press SimulationbtClick");
        Assert.Contains("missions 2x2: 1 " + result, Say("state"));
    }

    /// <summary>Scene 4 for mission gameStyle of the 3x3, rebuilt at once from an empty stored layout: a
    /// solved cube.</summary>
    static GameManager SolvedMission(int gameStyle)
    {
        hDataManager data = hDataManager.getInstance;
        Host.Frame();
        data.SaveSimulationTime(0, 0, 0, 0, 3, string.Empty, 0, gameStyle - 1);
        Kit.Obj("Practice", null, false).AddComponent<ThreeSizeCubeObject>().MissionStartBtClick(gameStyle - 1);
        Host.Frame();
        Host.Frame();
        Assert.Equal(4, Host.ActiveScene);
        return Object.FindObjectOfType<GameManager>();
    }

    /// <summary>Each mission's goal on a cube whose sides, but those named, are matched (side k is sticker
    /// k + 1; 0/1, 2/3, 4/5 are opposite): one sticker of each named side is turned away.</summary>
    [Theory]
    [InlineData(1, "", true)]
    [InlineData(1, "3", false)]
    [InlineData(2, "12345", true)]
    [InlineData(2, "", false)]
    [InlineData(2, "2345", false)]
    [InlineData(3, "1345", true)]
    [InlineData(3, "2345", false)]
    [InlineData(4, "2345", true)]
    [InlineData(4, "1345", false)]
    [InlineData(5, "135", true)]
    [InlineData(5, "345", false)]
    [InlineData(5, "015", false)]
    [InlineData(6, "345", true)]
    [InlineData(6, "015", true)]
    [InlineData(6, "135", false)]
    [InlineData(7, "02", true)]
    [InlineData(7, "01", false)]
    [InlineData(8, "01", true)]
    [InlineData(8, "02", false)]
    public void EachMissionsGoalIsAcceptedOnlyOnACubeThatMeetsIt(int gameStyle, string unmatched, bool accepted)
    {
        GameManager gm = SolvedMission(gameStyle);
        foreach (char side in unmatched)
        {
            int child = side - '0' + 1;
            for (int i = 0; i < gm.CubeBlock.transform.childCount; i++)
            {
                Transform sticker = gm.CubeBlock.transform.GetChild(i).GetChild(child);
                if (sticker.gameObject.activeSelf)
                {
                    sticker.Rotate(90f, 0f, 0f);
                    break;
                }
            }
        }
        Assert.Equal(accepted, gm.SuccessCheck(false));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>The timed result keeps the faster time as the 3x3 mission 1's best (the first finish
    /// always) and reports only a new best to the size's board.</summary>
    [Theory]
    [InlineData(99999, 0, 0, 0, "00:01:02.34", 62340)]
    [InlineData(0, 1, 0, 0, "00:00:59.99", 59990)]
    [InlineData(0, 0, 59, 99, "00:00:59.99", -1)]
    [InlineData(1, 0, 0, 0, "00:59:59.99", 3599990)]
    public void TheBestTimeIsKeptWhenFasterAndTheFirstFinishAlwaysCounts(int hour, int min, int sec, int tick, string run, int reported)
    {
        GameManager gm = SolvedMission(1);
        hDataManager data = hDataManager.getInstance;
        string before = hour.ToString("00") + ":" + min.ToString("00") + ":" + sec.ToString("00") + "." + tick.ToString("00");
        data.SimulationBestHour[1, 0] = hour;
        data.SimulationBestMin[1, 0] = min;
        data.SimulationBestSec[1, 0] = sec;
        data.SimulationBestTick[1, 0] = tick;
        int[] parts = run.Split(':', '.').Select(int.Parse).ToArray();
        data.Simul_Hour = parts[0];
        data.Simul_Min = parts[1];
        data.Simul_Sec = parts[2];
        data.Simul_Tick = parts[3];
        Host.DeviceMessages.Clear();

        gm.ResultObject.SetActive(true);
        ResultObject result = gm.ResultObject.GetComponent<ResultObject>();
        Assert.Equal(run, result.Simul_CrtText.GetComponent<Text>().text);
        Assert.Equal(reported >= 0 ? run : before, result.Simul_BestText.GetComponent<Text>().text);
        Assert.Equal(reported >= 0 ? new[] { "306|" + reported + "|0" } : new string[0], Host.DeviceMessages.Where(msg => msg.StartsWith("306|")));
    }
}
