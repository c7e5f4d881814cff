/*
 * Builds the stage-select scene in code. A StageSelectBts root gets its option, gold and back
 * buttons, an option panel, the shop, consent and reward popups, and seven tab buttons that switch
 * between seven size tabs. Each tab nests a viewport, a content object carrying a
 * ScrollController, and six rows. Each row is a ButtonIndexManager over five stage buttons, and
 * each stage button is a ButtonManager whose click starts the game at its tab's cube size. Several
 * fields are handed to Kit.Set as name strings, which the compiler does not check against the
 * component classes.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 6: stage select (StageSelectBts). Seven size tabs, each a ScrollController over
    /// rows (ButtonIndexManager) of five stage buttons (ButtonManager); the 2x2 tab also holds the
    /// MakeStageList of its first 100 stages. A stage button is named "Stage" and labelled with the
    /// stage it shows: `press Stage 3`.</summary>
    public static void StageSelect()
    {
        GameObject root = Kit.Root("StageSelect");
        StageSelectBts select = root.AddComponent<StageSelectBts>();
        select.BGMOnSprite = Kit.Sprite();
        select.BGMOffSprite = Kit.Sprite();
        select.EffectOnSprite = Kit.Sprite();
        select.EffectOffSprite = Kit.Sprite();
        Kit.Button("OptionBt", root, select.OptionBt);
        Kit.Button("GoldWindowBt", root, select.GoldWindowBt);
        Kit.Button("BackBt", root, select.BackBt);

        // Each pair names a panel button and the StageSelectBts method its click calls.
        OptionSlideBt option = OptionPanel(root,
            ("YoutubeBt", select.YoutubeBt), ("FacebookBt", select.FacebookBt), ("GdprBt", select.GdprBt),
            ("BGMBt", select.BGMBt), ("EffectBt", select.EffectBt), ("RewardBt", select.RewardBt),
            ("ReviewBt", select.ReviewBt), ("ShareBt", select.ShareBt), ("Helpbt", select.Helpbt));
        select.OptionObject = option.gameObject;
        select._BGMBt = option._BGMBt;
        select._EffectBt = option._EffectBt;
        select.ShopObject = ShopObject(root).gameObject;
        select.GdprPopup = GdprPopupObject(root);
        select._RewardObject = RewardPopupObject(root);

        select.stageSelectedRect = Kit.Image("StageSelectedRect", root).gameObject;
        select.stageSelctBts = new GameObject[7];
        select.sizeObjects = new GameObject[7];
        for (int t = 0; t < 7; t++)
        {
            // Copies the loop variable so each lambda captures its own index; a for loop's
            // variable is one shared variable, so without the copy every tab button would pass 7,
            // the value after the loop ends.
            int tab = t;
            select.stageSelctBts[t] = Kit.Button("sizeStageListBt" + tab, root, () => select.sizeStageListBt(tab)).gameObject;
            // Tabs sit 96 units apart starting at x -288, so tab 0 is at -288 and tab 6 at 288,
            // all at height 560.
            select.stageSelctBts[t].transform.localPosition = new Vector3(-288 + 96 * t, 560, 0);
        }
        for (int t = 0; t < 7; t++)
        {
            // Tab t holds cube size t + 2, so index 0 is 2x2 and index 6 is 8x8; only index 0 gets
            // the MakeStageList in StageTab.
            select.sizeObjects[t] = StageTab(root, t + 2);
        }
        Kit.Open(root);
    }

    /// <summary>One size tab: a viewport, and in it the scrolled rows of stage buttons.</summary>
    static GameObject StageTab(GameObject parent, int size)
    {
        const int rows = 6;
        const float rowHeight = 170f;
        GameObject tab = Kit.Ui("Size" + size + "x" + size, parent, false);
        GameObject viewport = Kit.Size(Kit.Ui("Viewport", tab), 720, 850);
        // Six rows of 170 make the content 1020 tall, against the viewport's 850.
        GameObject content = Kit.Size(Kit.Ui("Content", viewport), 720, rows * rowHeight);
        ScrollController scroll = content.AddComponent<ScrollController>();
        ButtonIndexManager[] rowManagers = new ButtonIndexManager[rows];
        for (int r = 0; r < rows; r++)
        {
            rowManagers[r] = StageRow(content, "Row" + r, size, rowHeight);
        }
        Kit.Set(scroll, "_viewPort", viewport.GetComponent<RectTransform>());
        Kit.Set(scroll, "_indexManager", rowManagers);

        if (size == 2)
        {
            Kit.Ui("StageList", tab).AddComponent<MakeStageList>();
        }
        return tab;
    }

    /// <summary>A row of five stage buttons, snaking: odd rows are mirrored.</summary>
    static ButtonIndexManager StageRow(GameObject content, string name, int size, float height)
    {
        GameObject row = Kit.Size(Kit.Ui(name, content), 720, height);
        ButtonIndexManager manager = row.AddComponent<ButtonIndexManager>();
        RectTransform rowLine = Kit.Image("RowGuideLine", row).rectTransform;
        rowLine.anchoredPosition = new Vector2(-288, -85);
        ButtonManager[] buttons = new ButtonManager[5];
        Vector2[] positions = new Vector2[5];
        Vector2[] linePositions = new Vector2[5];
        for (int a = 0; a < 5; a++)
        {
            buttons[a] = StageButton(row, size);
            // Buttons sit at x -288, -144, 0, 144 and 288, the same span as the tab buttons.
            positions[a] = new Vector2(-288 + 144 * a, 0);
            // Every guide line gets the same offset, 72 to the left, which is half of the 144
            // spacing between buttons.
            linePositions[a] = new Vector2(-72, 0);
        }
        Kit.Set(manager, "_isRequireReverse", true);
        Kit.Set(manager, "_buttons", buttons);
        Kit.Set(manager, "_buttonPositions", positions);
        Kit.Set(manager, "_guideLinePositions", linePositions);
        Kit.Set(manager, "_guideLine", rowLine);
        Kit.Set(manager, "_cubeSize", size);
        return manager;
    }

    /// <summary>A stage button: child 0 its number, 1 the selection frame, 2 the next-stage marker
    /// (ButtonManager takes child 2), 3 the hard-mode badge, 4 the guide line to the stage before.</summary>
    static ButtonManager StageButton(GameObject row, int size)
    {
        // Declared before the button so the click lambda can capture it; it is assigned on the
        // next line, once the button exists.
        ButtonManager manager = null;
        Button button = Kit.Button("Stage", row, () => manager.startGame(size));
        manager = button.gameObject.AddComponent<ButtonManager>();
        Text number = Kit.Text("Number", button.gameObject);
        Image select = Kit.Image("Select", button.gameObject, false);
        GameObject next = Kit.Image("NextStage", button.gameObject, false).gameObject;
        Image hard = Kit.Image("HardMode", button.gameObject, false);
        Image line = Kit.Image("GuideLine", button.gameObject, false);
        Kit.Set(manager, "_buttonImage", button.GetComponent<Image>());
        Kit.Set(manager, "_stageNumber", number);
        Kit.Set(manager, "_sprGuideLine", Kit.Sprites(3));
        Kit.Set(manager, "_guideLine", line);
        Kit.Set(manager, "_spriteLock", Kit.Sprite());
        Kit.Set(manager, "_spriteOpen", Kit.Sprites(4));
        Kit.Set(manager, "_hardMode", hard);
        Kit.Set(manager, "_select", select);
        Kit.Set(manager, "_nextStage", next);
        // Resources.Load gives null if no AudioClip exists at sound/02, and the button then holds
        // no sound.
        Kit.Set(manager, "_soundButton", Resources.Load<AudioClip>("sound/02"));
        return manager;
    }
}
