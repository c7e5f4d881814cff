using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Stage select, stage play, the stage result, the hint and pause, driven by the Player's
/// commands (the 3x3 list; screen points of its touch squares at the start view).</summary>
public class StageTests : GameTest
{
    // Front face squares (line x 3) by line y, z: the solving drags of stage 1 (|38) and the hint's three.
    const string SolveStageOne = "drag 361 857 375 740";
    static readonly string[] HintSolves = { "drag 375 740 286 813", "drag 267 927 286 813", "drag 794 813 813 927" };

    static hDataManager Data => hDataManager.getInstance;
    static GameManager Game => UnityEngine.Object.FindObjectOfType<GameManager>();

    /// <summary>Launches, opens stage select and starts that stage of the 3x3 list by its button.</summary>
    static GameManager Start(int stage, int progress = 0)
    {
        Player.Launch();
        Data.iNextStage[1] = Math.Max(progress, Data.iNextStage[1]);
        Say("press StageSelectBt");
        if (stage == 500)
        {
            Say("scroll Content 3000 5");
            Say("wait 8");
        }
        Say("press Stage " + stage);
        Say("wait 1.5");
        Assert.Equal(4, Host.ActiveScene);
        return Game;
    }

    /// <summary>A turn, then the hint; undo has nothing to take back on the hint's cube.</summary>
    static void SolveWithTheHint()
    {
        Say(HintSolves[0]);
        Say("wait 0.5");
        Say("press ItemBt");
        Say("wait 6");
        Say("press UndoBt");
        Say("wait 0.5");
        Assert.False(Game.SuccessCheck(false));
        foreach (string drag in HintSolves)
        {
            Say(drag);
            Say("wait 0.5");
            Say("press UndoBt");
            Say("wait 0.5");
        }
        Say("wait 2");
    }

    [Fact]
    public void StageSelectKeepsItsTabScrollsTheRowsShowsEachStagesStateAndGoesBack()
    {
        Player.Launch();
        Data.iNextStage[1] = 2;
        Data.iStageStars[1, 1] = 3;
        Data.iStageStars[1, 2] = 1;
        Say("press StageSelectBt");
        Say("press sizeStageListBt2");
        Say("key Escape");
        Assert.Equal(3, Host.ActiveScene);
        Say("press StageSelectBt");
        StageSelectBts select = UnityEngine.Object.FindObjectOfType<StageSelectBts>();
        Assert.True(select.sizeObjects[2].activeSelf);
        Assert.Equal(select.stageSelctBts[2].transform.localPosition, select.stageSelectedRect.transform.localPosition);

        Say("press sizeStageListBt1");
        Dictionary<string, ButtonManager> shown = new Dictionary<string, ButtonManager>();
        foreach (ButtonManager b in select.sizeObjects[1].GetComponentsInChildren<ButtonManager>())
        {
            shown[b.transform.GetChild(0).GetComponent<Text>().text] = b;
        }
        Sprite[] open = (Sprite[])Get(shown["1"], "_spriteOpen");
        Assert.Same(open[3], shown["1"].GetComponent<Image>().sprite);
        Assert.Same(((Sprite[])Get(shown["2"], "_spriteOpen"))[1], shown["2"].GetComponent<Image>().sprite);
        Assert.True(shown["3"].GetComponent<Button>().enabled && shown["3"].transform.GetChild(2).gameObject.activeSelf);
        Assert.False(shown["2"].transform.GetChild(2).gameObject.activeSelf);
        Assert.False(shown["4"].GetComponent<Button>().enabled);
        Assert.Same(Get(shown["4"], "_spriteLock"), shown["4"].GetComponent<Image>().sprite);
        // Odd rows run the other way: stage 6 under stage 5.
        Assert.Equal(shown["5"].transform.localPosition.x, shown["6"].transform.localPosition.x);

        // A flick runs to the end of the list and springs back; a drag down returns to the start.
        RectTransform content = select.sizeObjects[1].GetComponentsInChildren<ScrollController>()[0].GetComponent<RectTransform>();
        Say("scroll Content 400");
        Assert.Contains("Stage 31 (off)", Say("buttons"));
        Say("scroll Content 3000 5");
        Say("wait 8");
        Assert.Contains("Stage 500 (off)", Say("buttons"));
        Assert.InRange(content.anchoredPosition.y, 0f, 170f);
        Say("scroll Content -3000 5");
        Say("wait 10");
        Assert.Contains(" Stage 1, Stage 2,", Say("buttons"));
        Assert.Equal(0f, content.anchoredPosition.y);

        // The 2x2 tab's list starts its stage as the rows do.
        Say("press sizeStageListBt0");
        Say("press 1 2");
        Assert.Equal(4, Host.ActiveScene);
        Assert.Equal((2, 2, Data.GetStageData(2, 1).Split(',')[7]), (Data.stage_cubeSize, Data.stage_stageNum[0], Data.stage_ShuffleData));

        // Back: the shop closes, then the options, then the main menu.
        Say("key Escape");
        Say("press ExitBt");
        Say("press ExitPopupYes");
        Say("wait 0.5");
        Say("press GoldWindowBt");
        Say("press OptionBt");
        Say("key Escape");
        Assert.False(select.ShopObject.activeSelf);
        Say("key Escape");
        Say("wait 1");
        Assert.False(select.OptionObject.activeSelf);
        Assert.Equal(6, Host.ActiveScene);
        Say("key Escape");
        Assert.Equal(3, Host.ActiveScene);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>The done-when: stage 1 (the tutorial) and stage 2 (with the hint) solved, each result
    /// with its stars, then on to the next stage.</summary>
    [Fact]
    public void StagesOneAndTwoArePlayedToTheirResultAndTheNextStage()
    {
        // Seeded: the hint's turn is drawn at random, and how many drags it takes to find the one that
        // solves it decides the stars.
        Host.Seed(1);
        Start(1);
        Say("pinch 540 960 200 600");
        Say("drag 540 400 700 400");
        Say("pinch 540 960 300 300");
        Say("wait 0.5");
        Say(SolveStageOne);
        Say("wait 1");
        Assert.False(Game._TutorialStepFourObj.activeSelf);
        Say("wait 2");
        Assert.Contains("result: stage 1 3x3  stars 3", Say("state"));
        Assert.Equal((1, 3, 1), (Data.iNextStage[1], Data.iStageStars[1, 1], Data.iGold));
        Assert.Contains("301|1|0", Host.DeviceMessages);
        Assert.Contains("300|0|0", Host.DeviceMessages);

        // No stage before the first: the previous-stage button does nothing.
        Say("press beforeStageBt");
        Assert.Equal(1, Data.stage_stageNum[1]);
        Say("press NextStageBt");
        Say("wait 1.5");
        Assert.Equal((2, Data.GetStageData(3, 1).Split(',')[7]), (Data.stage_stageNum[1], Data.stage_ShuffleData));
        SolveWithTheHint();
        Assert.Equal(0, Data.iHintItem);
        Assert.Contains("result: stage 2 3x3  stars 3", Say("state"));
        Assert.Equal((2, 3, 2), (Data.iNextStage[1], Data.iStageStars[1, 2], Data.iGold));

        Say("press NextStageBt");
        Say("wait 1");
        Assert.Equal((3, Data.GetStageData(3, 2).Split(',')[7]), (Data.stage_stageNum[1], Data.stage_ShuffleData));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>Out of moves: the stage image's stars drop, the counter turns red, the continue offer
    /// opens; without 400 gold it asks for gold (yes opens the shop), with it play goes on unlimited.</summary>
    [Fact]
    public void RunningOutOfMovesOffersTheContinueForGold()
    {
        GameManager gm = Start(3, 2);
        StageStarCheck stars = gm.StageImg.GetComponent<StageStarCheck>();
        int Shown() => Array.FindAll(stars.Stars, s => s.activeSelf).Length;
        Assert.Equal(3, Shown());
        List<int> seen = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            Say("drag 361 857 267 927");
            Say("wait 0.5");
            seen.Add(Shown());
        }
        Assert.Equal(new[] { 3, 3, 3, 2, 1 }, seen);
        Say("wait 1");
        Assert.Equal(new Color(1f, 65f / 255, 70f / 255), UnityEngine.Object.FindObjectOfType<MoveCountText>().GetComponent<Text>().color);
        Assert.True(gm.ContinuePopup.activeInHierarchy);
        Assert.False(gm.timerObject.GetComponent<TimerText>().isStart);

        ResultObject result = gm.ResultObject.GetComponent<ResultObject>();
        Assert.False(result._RewardAdBt2.GetComponent<Button>().interactable);
        Say("press ContinueBt");
        Assert.True(result.GoldLackObject.activeSelf);
        Say("press GoldLackYesBt");
        Assert.True(gm.shopObject.activeSelf);
        Say("key Escape");
        Data.iGold = 450;
        Say("press ContinueBt");
        Assert.Equal((50, -200), (Data.iGold, Data.stage_CurrentMoveCount));
        Assert.False(gm.ResultObject.activeSelf);
        Say("drag 361 857 267 927");
        Say("wait 1");
        Assert.False(gm.ResultObject.activeSelf);
        Assert.Equal(-200, Data.stage_CurrentMoveCount + 1);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void TheHintIsRefusedInTheTutorialAndOpensTheShopWhenNoneAreLeft()
    {
        GameManager gm = Start(1, 1);
        Say("press ItemBt");
        Assert.Equal(1, Data.iHintItem);
        Assert.False(gm.ItemShineImg.activeSelf);
        Say("press PauseBtClick");
        Say("press ExitBt");
        Say("press ExitPopupYes");
        Say("wait 0.5");
        Data.iHintItem = 0;
        Say("press Stage 2");
        Say("wait 1.5");
        Say("press ItemBt");
        Assert.True(Game.shopObject.activeSelf);
        Assert.True(Host.Find("Itemtap").activeInHierarchy);
    }

    /// <summary>Pause stops time and the timer; back walks back from the questions; retry reloads the
    /// stage with its moves; exit goes to stage select.</summary>
    [Fact]
    public void PauseStopsTheClockAndItsQuestionsRetryOrLeaveTheStage()
    {
        GameManager gm = Start(2, 1);
        Say("drag 361 857 472 773");
        Say("press PauseBtClick");
        string timer = gm.timerObject.GetComponent<Text>().text;
        Say("wait 1");
        Assert.Equal((0f, timer), (Time.timeScale, gm.timerObject.GetComponent<Text>().text));
        Say("key Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(gm.PauseObject.activeSelf);
        Say("key Escape");
        Say("press RetryBt");
        Say("key Escape");
        Assert.True(gm.PauseObject.activeSelf && !gm._RetryPopup.activeSelf);
        Say("press RetryBt");
        Say("press RetryPopupYes");
        Say("wait 0.5");
        Assert.Equal((4, 5), (Host.ActiveScene, Data.stage_CurrentMoveCount));
        Assert.NotSame(gm, Game);
        Say("press PauseBtClick");
        Say("press ExitBt");
        Say("press ExitPopupYes");
        Say("wait 0.5");
        Assert.Equal(6, Host.ActiveScene);
    }

    /// <summary>The result's rules: stars by moves left (thresholds 1 and 2 on the first 3x3 stages, 7 and
    /// 15 on the last, 500), never lowered; progress and the coin only for the next unplayed stage; the
    /// review at the 5th clear.</summary>
    [Theory]
    [InlineData(2, 1, 0, 2, 3, 2, 1, false)]
    [InlineData(2, 1, 0, 1, 2, 2, 1, false)]
    [InlineData(2, 6, 3, 1, 3, 6, 0, false)]
    [InlineData(2, 1, 0, 0, 0, 1, 0, false)]
    [InlineData(5, 4, 0, 2, 3, 5, 1, true)]
    [InlineData(500, 499, 0, 15, 3, 500, 1, false)]
    public void TheResultStoresStarsAndProgress(int stage, int progress, int stored, int movesLeft,
        int stars, int progressAfter, int gold, bool review)
    {
        GameManager gm = Start(stage, progress);
        Data.iStageStars[1, stage] = stored;
        Data.stage_CurrentMoveCount = movesLeft;
        gm.ResultObject.SetActive(true);
        Say("wait 1");
        Assert.Equal((stars, progressAfter, gold, review), (Data.iStageStars[1, stage], Data.iNextStage[1], Data.iGold, gm._ReviewObject.activeSelf));
        // No stage after the last.
        Say("press NextStageBt");
        Assert.Equal(Math.Min(stage + 1, 500), Data.stage_stageNum[1]);
    }

    /// <summary>Undo turns back the last turn of each axis and direction.</summary>
    [Theory]
    [InlineData("RotateXCube", true)]
    [InlineData("RotateXCube", false)]
    [InlineData("RotateYCube", true)]
    [InlineData("RotateYCube", false)]
    [InlineData("RotateZCube", true)]
    [InlineData("RotateZCube", false)]
    public void UndoTurnsBackTheLastTurn(string rotate, bool direction)
    {
        GameManager gm = Start(2, 1);
        // Where each piece is, to a hundredth of its size.
        string Layout()
        {
            List<string> places = new List<string>();
            for (int i = 0; i < gm.CubeBlock.transform.childCount; i++)
            {
                Vector3 p = gm.CubeBlock.transform.GetChild(i).position * 300f;
                places.Add(Math.Round(p.x) + 0.0 + "," + (Math.Round(p.y) + 0.0) + "," + (Math.Round(p.z) + 0.0));
            }
            return string.Join(";", places);
        }
        string before = Layout();
        MethodInfo turn = typeof(GameManager).GetMethod(rotate, BindingFlags.NonPublic | BindingFlags.Instance);
        gm.StartCoroutine((IEnumerator)turn.Invoke(gm, new object[] { 1, 90, direction, 30, 0, false }));
        Say("wait 0.5");
        Assert.NotEqual(before, Layout());
        Say("press UndoBt");
        Say("wait 0.5");
        Assert.Equal(before, Layout());
    }
}
