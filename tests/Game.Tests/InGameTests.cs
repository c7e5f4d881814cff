using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Scene 4 built by the Player's builder: the cube GameManager makes, its solve check, and layer turns
/// made by dragging on the screen over the touch squares.
/// </summary>
public class InGameTests : GameTest
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>Starts a stage of a size's list as its stage button does (ButtonManager.startGame), then
    /// runs the frames in which scene 4 is built and its objects start.</summary>
    static GameManager StartStage(int size, int stage)
    {
        Assert.NotNull(hDataManager.getInstance);
        Host.Frame();
        ButtonManager button = Kit.Obj("Stage").AddComponent<ButtonManager>();
        Kit.Set(button, "_number", stage);
        button.startGame(size);
        Host.Frame();
        Host.Frame();
        Assert.Equal(4, Host.ActiveScene);
        return UnityEngine.Object.FindObjectOfType<GameManager>();
    }

    static void WaitScramble(GameManager gm) => Until(() => !(bool)Get(gm, "isShuffling") && !(bool)Get(gm, "isTurning"));

    /// <summary>One turn by move code, as GameManager starts its turns (StartCoroutine(RotateXCube(...))),
    /// run to its end.</summary>
    static void Turn(GameManager gm, int code, bool undo = false)
    {
        string[] axes = { "RotateXCube", "RotateYCube", "RotateZCube" };
        int block = code / 9;
        MethodInfo rotate = typeof(GameManager).GetMethod(axes[block / 2], Any);
        gm.StartCoroutine((IEnumerator)rotate.Invoke(gm, new object[] { code - block * 9, 90, block % 2 == 0, 30, 0, undo }));
        Until(() => !(bool)Get(gm, "isTurning"));
    }

    /// <summary>The Player's drag command on screen points: mouse down, held along the way, up.</summary>
    static void Drag(Vector3 from, Vector3 to)
    {
        Say(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", from.x, from.y, to.x, to.y));
    }

    static int Inverse(int code) => (code / 9) % 2 == 0 ? code + 9 : code - 9;

    /// <summary>Each piece's (lineX, lineY, lineZ), in CubeBlock's child order.</summary>
    static List<int[]> Lines(GameManager gm)
    {
        List<int[]> lines = new List<int[]>();
        foreach (object cube in (IList)Get(gm, "cubes"))
        {
            lines.Add(new[] { (int)Get(cube, "lineX"), (int)Get(cube, "lineY"), (int)Get(cube, "lineZ") });
        }
        return lines;
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    public void TheCubeOfEachSizeIsBuiltAndSolvedByTheGamesOwnTurns(int size)
    {
        GameManager gm = StartStage(size, 1);
        Assert.Equal(size * size * size, gm.CubeBlock.transform.childCount);
        Assert.Equal(6 * size * size, gm.TouchCheckParent.transform.childCount);

        // The stage's scramble plays, then is undone move by move, as the undo button turns back.
        WaitScramble(gm);
        List<int> scramble = new List<int>();
        foreach (string code in hDataManager.getInstance.stage_ShuffleData.Split('|', StringSplitOptions.RemoveEmptyEntries))
        {
            scramble.Add(int.Parse(code));
        }
        Assert.NotEmpty(scramble);
        for (int i = scramble.Count - 1; i >= 0; i--)
        {
            Turn(gm, Inverse(scramble[i]), true);
        }
        Assert.True(gm.SuccessCheck(false));

        // A turn of each axis breaks it; the inverse turn mends it.
        foreach (int code in new[] { 1, 18 + size, 36 + (size + 1) / 2 })
        {
            Turn(gm, code);
            Assert.False(gm.SuccessCheck(false));
            Turn(gm, Inverse(code));
            Assert.True(gm.SuccessCheck(false));
        }
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>Drags on the 3x3 of stage 2 from one touch square to its neighbour (face, then the
    /// square's line data), and the layer the game turns: its axis, line and direction.</summary>
    [Theory]
    [InlineData("Front", 3, 2, 1, "Front", 3, 2, 2, 'Y', 2, true)]
    [InlineData("Front", 3, 1, 2, "Front", 3, 2, 2, 'Z', 2, true)]
    [InlineData("Right", 3, 2, 3, "Right", 2, 2, 3, 'Y', 2, true)]
    [InlineData("Top", 2, 3, 1, "Top", 2, 3, 2, 'X', 2, true)]
    [InlineData("Top", 1, 3, 3, "Top", 2, 3, 3, 'Z', 3, false)]
    [InlineData("Top", 3, 3, 2, "Front", 3, 3, 2, 'Z', 2, false)]
    public void ADragAcrossTouchSquaresTurnsTheLayerUnderTheFinger(string fromFace, int x1, int y1, int z1,
        string toFace, int x2, int y2, int z2, char axis, int line, bool direction)
    {
        GameManager gm = StartStage(3, 2);
        WaitScramble(gm);
        Vector3 from = ScreenPoint(gm, fromFace, x1, y1, z1);
        Vector3 to = ScreenPoint(gm, toFace, x2, y2, z2);
        List<int[]> before = Lines(gm);

        Drag(from, to);
        Until(() => !(bool)Get(gm, "isTurning"));

        // The pieces of that layer moved a quarter turn: (a, b) -> (4 - b, a) on the other two axes,
        // three times for the reverse direction; the rest kept their lines.
        int k = "XYZ".IndexOf(axis);
        int a = k == 0 ? 1 : 0, b = k == 2 ? 1 : 2;
        List<int[]> after = Lines(gm);
        int turned = 0;
        for (int i = 0; i < before.Count; i++)
        {
            int[] expected = (int[])before[i].Clone();
            if (expected[k] == line)
            {
                turned++;
                for (int r = 0; r < (direction ? 1 : 3); r++)
                {
                    int t = expected[a];
                    expected[a] = 4 - expected[b];
                    expected[b] = t;
                }
            }
            Assert.Equal(expected, after[i]);
        }
        Assert.Equal(9, turned);
        Assert.Empty(Host.Exceptions);

        // And the lines still say where each piece is in the cube.
        for (int i = 0; i < after.Count; i++)
        {
            Vector3 p = gm.CubeBlock.transform.InverseTransformPoint(gm.CubeBlock.transform.GetChild(i).position);
            Vector3 cell = new Vector3(after[i][0] - 2, after[i][1] - 2, after[i][2] - 2) / 3f;
            Assert.True((p - cell).magnitude < 0.01f, "piece " + i + " at " + p + ", lines say " + cell);
        }
    }

    /// <summary>Stage 1 is the tutorial: layers turn only after a pinch (step 1), then a drag of the whole
    /// cube ended by a finger lifting (step 2; the Player's drag moves the mouse and reports no touch, so
    /// the lift of a second pinch ends it); the next swipe turns a layer (step 3).</summary>
    [Fact]
    public void OnStageOneLayersTurnOnceTheTutorialIsDone()
    {
        GameManager gm = StartStage(3, 1);
        WaitScramble(gm);
        Vector3 from = ScreenPoint(gm, "Front", 3, 2, 2), to = ScreenPoint(gm, "Front", 3, 3, 2);
        List<int[]> before = Lines(gm);
        Drag(from, to);
        Host.Run(0.5f);
        Assert.Equal(before, Lines(gm));

        Say("pinch 540 960 200 400");
        Host.Run(0.5f);
        Assert.Equal(2, (int)Get(gm, "tutorialStep"));
        Assert.True(gm._TutorialStepTwoObj.activeSelf);
        Drag(new Vector3(540, 400), new Vector3(700, 400));
        Say("pinch 540 960 300 300");
        Host.Run(0.5f);
        Assert.Equal(3, (int)Get(gm, "tutorialStep"));

        Drag(from, to);
        Until(() => !(bool)Get(gm, "isTurning"));
        Host.Run(0.5f);
        Assert.Equal(0, (int)Get(gm, "tutorialStep"));
        Assert.NotEqual(before, Lines(gm));
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>Where a touch square shows on the screen: its face (the name's first word) and line data.</summary>
    static Vector3 ScreenPoint(GameManager gm, string face, int x, int y, int z)
    {
        for (int i = 0; i < gm.TouchCheckParent.transform.childCount; i++)
        {
            Transform square = gm.TouchCheckParent.transform.GetChild(i);
            touchCheckData data = square.GetComponent<touchCheckData>();
            if (square.name == face + "Touch(Clone)" && data.Xdata == x && data.Ydata == y && data.Zdata == z)
            {
                Transform collider = square.GetChild(0);
                Vector3 world = collider.TransformPoint(collider.GetComponent<BoxCollider>().center);
                Vector3 screen = Camera.main.WorldToScreenPoint(world);
                Assert.InRange(screen.x, 0f, Screen.width);
                Assert.InRange(screen.y, Screen.height * 0.09f, Screen.height * 0.78f);
                return screen;
            }
        }
        throw new Xunit.Sdk.XunitException("no touch square " + face + " " + x + "," + y + "," + z);
    }
}
