using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The versus match against the computer opponent (gameStyle 9), and the person-vs-person
/// paths the device's callbacks drive.</summary>
public class VersusTests : GameTest
{
    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    static string Said(Func<string> command)
    {
        int before = Host.DeviceMessages.Count;
        command();
        return string.Join(" ", Host.DeviceMessages.Skip(before));
    }

    static int[] Codes(string scramble) => scramble.Split('|', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();

    /// <summary>The drag that turns a layer by move code: X on the Top squares, Y and Z on the Front ones.</summary>
    static string DragFor(GameManager gm, int code)
    {
        int block = code / 9, line = code - block * 9;
        (string face, int[] a, int[] b) = (block / 2) switch
        {
            0 => ("Top", new[] { line, 3, 1 }, new[] { line, 3, 2 }),
            1 => ("Front", new[] { 3, line, 1 }, new[] { 3, line, 2 }),
            _ => ("Front", new[] { 3, 1, line }, new[] { 3, 2, line }),
        };
        Vector3 from = Point(gm, face, a), to = Point(gm, face, b);
        if (block % 2 == 1)
        {
            (from, to) = (to, from);
        }
        return string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", from.x, from.y, to.x, to.y);
    }

    static Vector3 Point(GameManager gm, string face, int[] d)
    {
        for (int i = 0; i < gm.TouchCheckParent.transform.childCount; i++)
        {
            Transform square = gm.TouchCheckParent.transform.GetChild(i);
            touchCheckData t = square.GetComponent<touchCheckData>();
            if (square.name == face + "Touch(Clone)" && t.Xdata == d[0] && t.Ydata == d[1] && t.Zdata == d[2])
            {
                Transform c = square.GetChild(0);
                return Camera.main.WorldToScreenPoint(c.TransformPoint(c.GetComponent<BoxCollider>().center));
            }
        }
        throw new Xunit.Sdk.XunitException("no square " + face);
    }

    static string Result()
    {
        MultiResultObject r = Find<MultiResultObject>();
        Sprite art = r._WinLoseTextImg.GetComponent<Image>().sprite;
        return (art == r.winImg ? "win" : art == r.loseImg ? "lose" : art == r.drawImg ? "draw" : "-")
            + " " + r._winCount.GetComponent<Text>().text + "-" + r._loseCount.GetComponent<Text>().text
            + (r._RetryBt.GetComponent<Button>().interactable ? " rematch" : string.Empty);
    }

    [Fact]
    public void AMatchAgainstTheComputerIsFoundPlayedAndWon()
    {
        Player.Launch();
        int gold = hDataManager.getInstance.iGold;
        Assert.Equal("121|0|0 109|0|0", Said(() => Player.Command("press MultiLoadScene")));
        Player.Command("wait 0.5");
        Assert.Contains("MultiCancelBt", Player.Command("buttons"));
        WaitingFlagMove flags = Find<WaitingFlagMove>();
        float y = flags.flagObject[0].transform.localPosition.y;
        Player.Command("wait 0.2");
        Assert.NotEqual(y, flags.flagObject[0].transform.localPosition.y);

        // No opponent: the computer gets a name and nation, the flags stop on its flag, scene 4 loads.
        hDataManager data = hDataManager.getInstance;
        Until(() => flags.flagObject.Count(f => f.activeSelf) == 1);
        GameObject shown = flags.flagObject.Single(f => f.activeSelf);
        Assert.Equal(data.sOppNation, shown.GetComponent<Image>().sprite.name);
        Assert.Contains(data.sOppNation, new[] { "us", "gb", "au", "ca" });
        Until(() => Host.ActiveScene == 4);
        Host.Frame();
        Assert.True(data.bIsAI);
        Assert.Equal((9, 3), (data.gameStyle, data.stage_cubeSize));
        string[] row = data.GetMultiData(data.iMultiDataKind).Split(',');
        Assert.Contains("match: ME (us) vs " + data.sOppName + " (" + data.sOppNation + ")", Player.Command("state"));

        GameManager gm = Find<GameManager>();
        CubeAIMove computer = Find<CubeAIMove>();
        MultiStartCount count = Find<MultiStartCount>();
        Assert.False(gm._hintItembt.activeSelf);
        Assert.Equal((false, true, 27), (gm.SingleObject.activeSelf, gm.MultiObject.activeSelf, gm.OppCubeBlock.transform.childCount));
        Player.Command("key Escape");
        Assert.False(gm.PauseObject.activeSelf);
        Player.Command("wait 1");
        Assert.Same(count.NumImg[1], count.CountNumber.GetComponent<Image>().sprite);
        Until(() => !count.gameObject.activeSelf, 3f);
        Assert.Same(count.NumImg[0], count.CountNumber.GetComponent<Image>().sprite);

        // Both cubes got the row's scramble; the computer waits out the count, then plays; each turn is reported.
        Assert.Equal(row[4], data.stage_ShuffleData);
        List<int> opp = (List<int>)typeof(CubeAIMove).GetField("oppShuffleList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(computer);
        Assert.Equal(Codes(row[4]), opp);
        Assert.False(computer.SuccessCheck());
        Assert.False(computer.IsAIStart);
        FieldInfo shuffling = typeof(GameManager).GetField("isShuffling", BindingFlags.NonPublic | BindingFlags.Instance);
        Until(() => !(bool)shuffling.GetValue(gm));
        int[] undo = Codes(row[4]).Reverse().Select(c => (c / 9) % 2 == 0 ? c + 9 : c - 9).ToArray();
        foreach (int code in undo)
        {
            Assert.Contains("device 505|" + code + "|0", Player.Command(DragFor(gm, code)));
            Assert.True(computer.IsAIStart);
        }

        Player.Command("wait 2");
        Assert.Equal("win 1-0", Result());
        Assert.Equal(gold + 1, data.iGold);
        foreach (string m in new[] { "507|0|0", "300|1|0", "300|5|1", "300|6|1" })
        {
            Assert.Contains(m, Host.DeviceMessages);
        }
        Assert.Contains("<MultiPlayWinCount>1<", File.ReadAllText(Path.Combine(Host.DataPath, "basicData.xml")));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void CancelWhileWaitingClosesThePopupAndNoMatchFollows()
    {
        Player.Launch();
        Player.Command("press MultiLoadScene");
        Player.Command("wait 0.5");
        Assert.Equal("503|0|0 120|0|0", Said(() => Player.Command("press MultiCancelBt")));
        Player.Command("wait 6");
        Assert.DoesNotContain("MatchingPopup", Player.Command("state"));
        Assert.Equal(3, Host.ActiveScene);
        Assert.False(hDataManager.getInstance.bIsAI);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>Scene 4 as a match on a row of `multi` (or on the given row in its place), against the
    /// computer or a person.</summary>
    static GameManager StartMatch(bool computer, int map = 7, string row = null)
    {
        hDataManager data = hDataManager.getInstance;
        Host.Frame();
        if (row != null)
        {
            ((string[])Get(data, "multiData"))[map] = row;
        }
        (data.sOppName, data.sOppNation, data.bIsAI, data.iMultiDataKind) = ("Opp", "xx", computer, map);
        (data.gameStyle, data.stage_cubeSize) = (9, 3);
        Host.LoadScene(4);
        Host.Run(4f);
        return Find<GameManager>();
    }

    /// <summary>The computer finishing first is a loss, also on a map of level 0 (nothing scrambled);
    /// the gauge running out a draw. Neither pays.</summary>
    [Theory]
    [InlineData("last move", "lose 0-1")]
    [InlineData("level 0", "lose 0-1")]
    [InlineData("gauge", "draw 0-0")]
    public void TheComputerFinishingLosesAndTheGaugeRunningOutDraws(string how, string expected)
    {
        // Seeded: the computer's steps are chances; on this seed it undoes its last move within the wait
        // (on the map of level 0, its first step picks the undo, with no move to undo).
        Host.Seed(3);
        GameManager gm = StartMatch(true, row: how == "level 0" ? "7,3,0,0," : null);
        Assert.Equal("none", Find<MultiObjectSet>().OppFlag.GetComponent<Image>().sprite.name);
        int gold = hDataManager.getInstance.iGold;
        if (how == "last move")
        {
            List<int> opp = (List<int>)typeof(CubeAIMove).GetField("oppShuffleList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Find<CubeAIMove>());
            opp.RemoveRange(1, opp.Count - 1);
        }
        else if (how == "gauge")
        {
            Find<MultiProgress>().gage = 0.2f;
        }
        Until(() => gm.ResultObject.activeSelf, 10f);
        Host.Frame();
        Assert.Equal(expected, Result());
        Assert.Equal(1, hDataManager.getInstance.iMultiPlayCount);
        Assert.Equal(gold, hDataManager.getInstance.iGold);
        Assert.DoesNotContain("507|0|0", Host.DeviceMessages);
        Assert.All(Find<MultiResultObject>().goldImgs, g => Assert.False(g.activeSelf));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>The player finishing first wins, though the computer's step that was already waiting
    /// would finish its cube: on a map of one move, the player's first turn (the move again) starts
    /// the computer, and two turns back end the match within its wait.</summary>
    [Fact]
    public void ThePlayerFinishingFirstWinsOverTheComputersWaitingStep()
    {
        // Seeded: on this seed the computer's waiting step undoes its one move.
        Host.Seed(3);
        GameManager gm = StartMatch(true, row: "7,3,1,0,|38");
        Say(DragFor(gm, 38));
        Say(DragFor(gm, 47));
        Say(DragFor(gm, 47));
        Until(() => gm.ResultObject.activeSelf, 10f);
        Host.Run(1f);
        Assert.Equal("win 1-0", Result());
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>Against a person the rematch starts when both ask; the first to ask picks the map.</summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ARematchStartsWhenBothAskOnTheFirstAskersMap(bool opponentFirst)
    {
        GameManager gm = StartMatch(false);
        Find<MultiProgress>().gage = 0f;
        Until(() => gm.ResultObject.activeSelf);
        Host.Frame();
        Assert.Equal("draw 0-0 rematch", Result());
        hDataManager data = hDataManager.getInstance;
        if (opponentFirst)
        {
            Host.SendMessageToObject("hNetworkMessage", "RecvMultiRematch", "42");
            Assert.StartsWith("508|-1|0", Said(() => Player.Command("press MultiRetryBt")));
            Assert.Equal(42, data.iMultiDataKind);
        }
        else
        {
            string sent = Said(() => Player.Command("press MultiRetryBt"));
            Assert.Equal("508|" + data.iMultiDataKind + "|0", sent);
            Assert.InRange(data.iMultiDataKind, 10, 99);
            int map = data.iMultiDataKind;
            Host.Run(1f);
            Assert.Same(gm, Find<GameManager>());
            Host.SendMessageToObject("hNetworkMessage", "RecvMultiRematch", "-1");
            Assert.Equal(map, data.iMultiDataKind);
        }
        Host.Run(0.5f);
        Assert.NotSame(gm, Find<GameManager>());
        Assert.Equal(4, Host.ActiveScene);
        Assert.False(Find<GameManager>().ResultObject.activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>The opponent leaving is a win (or, at the result, ends the rematch); the player
    /// leaving is a loss. The match ends once, and neither leaves a rematch to ask for.</summary>
    [Theory]
    [InlineData("NativeOppExit", false, "win 1-0")]
    [InlineData("NativeOppExit", true, "draw 0-0")]
    [InlineData("NativeMeExit", false, "lose 0-1")]
    public void LeavingEndsTheMatchWithoutARematch(string callback, bool atResult, string expected)
    {
        GameManager gm = StartMatch(false);
        if (atResult)
        {
            Find<MultiProgress>().gage = 0f;
            Until(() => gm.ResultObject.activeSelf);
            Host.Frame();
            Host.SendMessageToObject("hNetworkMessage", "RecvMultiRematch", "42");
            Host.Run(0.5f);
        }
        Assert.True(Host.SendMessageToObject("hNetworkMessage", callback, string.Empty));
        Host.Run(1f);
        Host.SendMessageToObject("hNetworkMessage", "NativeOppExit", string.Empty);
        Host.SendMessageToObject("hNetworkMessage", callback, string.Empty);
        Host.Run(0.5f);
        Assert.Equal(expected, Result());
        Assert.Equal(4, Host.ActiveScene);
        Assert.Empty(Host.Exceptions);
    }
}
