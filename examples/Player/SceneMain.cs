/*
 * Builds the main menu scene: a root carrying MainButtons, the menu's buttons and texts, and every
 * panel and popup those buttons open, all parented under the root, which is opened last. The
 * helpers below build the shared pieces and hand back what the caller must wire further:
 * OptionPanel returns its OptionSlideBt, ShopObject its InappListText, ClasicPopupObject and
 * RewardPopupObject their popup objects. Missions attaches a SaveFileCheck to whatever holder it
 * gets and creates eight missions' texts, start buttons and best times. Order matters inside Main:
 * the shop is built before either practice popup, because both receive the shop object, and ShopBt
 * is attached before ShopObject runs so the shop can wire it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 3: the main menu (MainButtons) and every panel and popup it opens.</summary>
    public static void Main()
    {
        GameObject root = Kit.Root("Main");
        // MainButtons is the hub: most menu buttons call its methods, and most panels built below
        // are stored back into its fields so it can show and hide them.
        MainButtons main = root.AddComponent<MainButtons>();
        main.BGMOnSprite = Kit.Sprite();
        main.BGMOffSprite = Kit.Sprite();
        main.EffectOnSprite = Kit.Sprite();
        main.EffectOffSprite = Kit.Sprite();

        // The menu screen.
        GameObject title = Kit.Image("Title", root).gameObject;
        GameObject stageBt = Kit.Button("StageSelectBt", root, main.StageSelectBt).gameObject;
        // No click is passed for this button or the shop button; their listeners are added further
        // down, once SimulationBt and ShopBt are attached to these same objects.
        GameObject classicBt = Kit.Button("SimulationbtClick", root, null).gameObject;
        GameObject threeSizeBt = Kit.Button("ThreeSizeBtClick", root, main.ThreeSizeBtClick).gameObject;
        GameObject multiBt = Kit.Button("MultiLoadScene", root, main.MultiLoadScene).gameObject;
        GameObject shopBt = Kit.Button("ShopBtClick", root, null).gameObject;
        Kit.Button("GoogleSlideBt", root, main.GoogleSlideBt);
        Kit.Button("OptionSlideBt", root, main.OptionSlideBt);
        Kit.Button("MoreGameCall", root, main.MoreGameCall);
        Kit.Button("CloseAppBt", root, main.CloseAppBt);
        Kit.Button("RewardBt", root, main.RewardBt);
        main.RewardAdBt = Kit.Button("RewardADShow", root, main.RewardADShow).gameObject;
        for (int i = 0; i < 6; i++)
        {
            // The loop variable is shared by every iteration, so each lambda captures its own
            // copy; button "InappPurchase2" calls InappPurchase(2), where capturing i directly
            // would make every button pass 6.
            int kind = i;
            Kit.Button("InappPurchase" + kind, root, () => main.InappPurchase(kind));
        }
        Kit.Text("GoldText", root).gameObject.AddComponent<GoldText>();
        Kit.Text("StarText", root).gameObject.AddComponent<StarText>();
        Kit.Text("Vesiontext", root).gameObject.AddComponent<Vesiontext>();
        Kit.Text("UuidText", root).gameObject.AddComponent<UuidText>();
        Kit.Obj("ImageLoader", root).AddComponent<ImageLoader>();

        // MainBtsLanguage gets the six menu objects and one three-sprite set for each; only the
        // title and stage sets carry a name prefix.
        MainBtsLanguage language = root.AddComponent<MainBtsLanguage>();
        language._title = title;
        language._classicBt = classicBt;
        language._stageBt = stageBt;
        language._multiBt = multiBt;
        language._shopBt = shopBt;
        language._threeSizeBt = threeSizeBt;
        language._titleImg = Kit.Sprites(3, "title");
        language._classicImg = Kit.Sprites(3);
        language._stageImg = Kit.Sprites(3, "stage");
        language._multiImg = Kit.Sprites(3);
        language._shopImg = Kit.Sprites(3);
        language._threeImg = Kit.Sprites(3);

        // Cross promotion popup.
        main.CrossPopup = Kit.Popup("CrossPopup", root);
        CrossPopup cross = main.CrossPopup.AddComponent<CrossPopup>();
        // The cross popup's clickable image goes into a field set by its name through Kit.Set, as
        // the other scenes do for their named fields.
        Kit.Set(cross, "_imgButton", Kit.Button("CrossOnClick", main.CrossPopup, cross.OnClick).GetComponent<Image>());
        Kit.Button("CrossClose", main.CrossPopup, cross.ClosePopup);

        // Google panel: sign-in, achievements, leaderboards, versus play.
        main.googleObject = Kit.Popup("GooglePanel", root);
        GoogleSlideBt google = main.googleObject.AddComponent<GoogleSlideBt>();
        google.googleSlide = Kit.Image("GoogleSlide", main.googleObject).gameObject;
        // The slide's art is 400 wide, the same width OptionPanel gives its own slide.
        google.googleSlide.GetComponent<Image>().sprite = Kit.Sprite(400, 100);
        google.googleSignBt = Kit.Button("GooSignBt", google.googleSlide, main.GooSignBt).gameObject;
        google._AchieveBt = Kit.Button("AchievementViewBt", google.googleSlide, main.AchievementViewBt).gameObject;
        google._LeaderBt = Kit.Button("LeaderBoardViewBt", google.googleSlide, main.LeaderBoardViewBt).gameObject;
        // This button and the menu's multi button both call MainButtons.MultiLoadScene.
        google._MultiPlayBt = Kit.Button("GoogleMultiLoadScene", google.googleSlide, main.MultiLoadScene).gameObject;
        Kit.Button("GoogleClose", google.googleSlide, google.Close);
        google.gooSignInImg = Kit.Sprite();
        google.gooSignOutImg = Kit.Sprite();
        google._multiBtSprite = Kit.Sprites(3);
        google._achieveBtSprite = Kit.Sprites(3);
        google._leaderBtSprite = Kit.Sprites(3);
        google._signInBtSprite = Kit.Sprites(3, "signIn");
        google._signOutBtSprite = Kit.Sprites(3, "signOut");

        // Options panel; its YouTube / Facebook buttons are the ones MainButtons alternates.
        OptionSlideBt option = OptionPanel(root,
            ("YoutubeBt", main.YoutubeBt), ("FaceBookBt", main.FaceBookBt), ("GDPRBt", main.GDPRBt),
            ("BGMBt", null), ("EffectBt", null), ("OptionRewardBt", null),
            ("ReviewBt", main.ReviewBt), ("ShareBt", main.ShareBt), ("HelpBt", main.HelpBt));
        // The three buttons given a null click in the list above are wired here, because their
        // handlers belong to the OptionSlideBt that only exists once OptionPanel returns.
        option._BGMBt.GetComponent<Button>().onClick.AddListener(option.BGMBt);
        option._EffectBt.GetComponent<Button>().onClick.AddListener(option.EffectBt);
        option._RewardBt.GetComponent<Button>().onClick.AddListener(option.RewardBt);
        main.optionObject = option.gameObject;
        // MainButtons keeps references to the same YouTube and Facebook objects the options panel
        // holds, not separate copies.
        main.youtubeBt = option.youtubeBt;
        main.facebookBt = option.faceBookBt;

        // Exit dialog.
        main.ExitObject = Kit.Popup("ExitPopup", root);
        Kit.Button("ExitYesBt", main.ExitObject, main.ExitYesBt);
        Kit.Button("ExitNoBt", main.ExitObject, main.ExitNoBt);

        // The same consent popup builder the consent scene uses, parented under this root and
        // stored on MainButtons.
        main.GdprPopup = GdprPopupObject(root);
        main._RewardObject = RewardPopupObject(root);

        // Daily reward.
        main._EveryDayPopup = Kit.Popup("EveryDayPopup", root);
        EveryDayPopup everyDay = main._EveryDayPopup.AddComponent<EveryDayPopup>();
        everyDay.shineImg = Kit.Image("Shine", main._EveryDayPopup).gameObject;
        Kit.Button("OKBt", main._EveryDayPopup, everyDay.OKBt);

        // Versus matching: the waiting screen and the scrolling flags.
        GameObject waitingRoot = Kit.Ui("MultiWaiting", root);
        MultiWaitingObject waiting = waitingRoot.AddComponent<MultiWaitingObject>();
        waiting.BlackPanel = Kit.Image("BlackPanel", waitingRoot, false).gameObject;
        waiting.LoadingPopup = Kit.Popup("LoadingPopup", waitingRoot);
        waiting.matchingSuccessbg = Kit.Popup("MatchingPopup", waitingRoot);
        WaitingFlagMove flags = waiting.matchingSuccessbg.AddComponent<WaitingFlagMove>();
        flags.flagObject = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each flag is 150 by 100 and stacked 98 apart, so flag 0 sits at y 0, flag 1 at 98
            // and flag 2 at 196.
            flags.flagObject[i] = Kit.Size(Kit.Image("Flag" + i, waiting.matchingSuccessbg).gameObject, 150, 100);
            flags.flagObject[i].transform.localPosition = new Vector3(0, i * 98, 0);
        }
        waiting.myFlag = Kit.Image("MyFlag", waiting.matchingSuccessbg).gameObject;
        waiting.myName = Kit.Text("MyName", waiting.matchingSuccessbg).gameObject;
        waiting.oppName = Kit.Text("OppName", waiting.matchingSuccessbg).gameObject;
        waiting.cancelBt = Kit.Button("MultiCancelBt", waiting.matchingSuccessbg, flags.MultiCancelBt, false).gameObject;
        // The flag mover shares the waiting screen's black panel and name texts rather than
        // getting its own.
        flags.blackPanel = waiting.BlackPanel;
        flags.myName = waiting.myName;
        flags.oppName = waiting.oppName;
        // MainButtons reaches the matching popup and its cancel button directly, besides through
        // MultiWaitingObject.
        main._multiMatchingObject = waiting.matchingSuccessbg;
        main._multiCancelBt = waiting.cancelBt;

        // Shop, opened from the menu button (ShopBt) and from the practice popups' skin buttons.
        ShopBt shopOpener = shopBt.AddComponent<ShopBt>();
        shopBt.GetComponent<Button>().onClick.AddListener(shopOpener.ShopBtClick);
        InappListText shop = ShopObject(root, shopOpener);
        main._shopObject = shop.gameObject;

        // 3x3 practice missions.
        main._threeSizePopup = Kit.Popup("ThreeSizePopup", root);
        ThreeSizeCubeObject three = main._threeSizePopup.AddComponent<ThreeSizeCubeObject>();
        // The 3x3 popup gets the shop object for its skin shop button.
        three._cubeSkinShopObj = shop.gameObject;
        // Its missions' save marks and best times, as each size tab of ClasicPopup has them.
        GameObject[] threeTexts = Missions(main._threeSizePopup, 3, "MissionStartBtClick", kind => () => three.MissionStartBtClick(kind));
        // The returned texts are in mission order, index 0 for mission 1 through index 7 for
        // mission 8.
        three._mission_1_Text = threeTexts[0];
        three._mission_2_Text = threeTexts[1];
        three._mission_3_Text = threeTexts[2];
        three._mission_4_Text = threeTexts[3];
        three._mission_5_Text = threeTexts[4];
        three._mission_6_Text = threeTexts[5];
        three._mission_7_Text = threeTexts[6];
        three._mission_8_Text = threeTexts[7];
        Kit.Button("CubeSkinShopBtClick", main._threeSizePopup, three.CubeSkinShopBtClick);
        Kit.Button("ThreeSizeBtClose", main._threeSizePopup, main.ThreeSizeBtClose);

        // Practice on the other sizes: SimulationBt opens ClasicPopup, one tab per size.
        SimulationBt simulation = classicBt.AddComponent<SimulationBt>();
        classicBt.GetComponent<Button>().onClick.AddListener(simulation.SimulationbtClick);
        simulation.SimulBtBasicImg = Kit.Sprite();
        simulation.SimulBtSavedImg = Kit.Sprite();
        simulation.SimulBt = new GameObject[0];
        main._simulationBt = classicBt;
        // The popup needs the SimulationBt for its close button, and SimulationBt gets the popup
        // back right after.
        main._otherSizePopup = ClasicPopupObject(root, shop.gameObject, simulation);
        simulation.SimulationObj = main._otherSizePopup;

        Kit.Open(root);
    }

    /// <summary>The other-size practice popup: six size tabs (2, 4, 5, 6, 7, 8), each with eight missions
    /// and their best times.</summary>
    static GameObject ClasicPopupObject(GameObject parent, GameObject shop, SimulationBt simulation)
    {
        GameObject go = Kit.Popup("ClasicPopup", parent);
        ClasicPopup popup = go.AddComponent<ClasicPopup>();
        popup._cubeSkinShopObj = shop;
        popup.cubeSizeName = Kit.Image("CubeSizeName", go).gameObject;
        popup.SizeNameSprite = Kit.Sprites(6);
        popup._checkRect = Kit.Image("CheckRect", go).gameObject;
        popup.cubeTapObj = new GameObject[6];
        // Indexed by mission then tab: eight arrays of six, so each _mission_n_Text field holds
        // that mission's text on all six tabs; mission 3 on the 5x5 tab (t = 2) lands in
        // texts[2][2].
        GameObject[][] texts = new GameObject[8][];
        for (int k = 0; k < 8; k++)
        {
            texts[k] = new GameObject[6];
        }
        int[] sizes = { 2, 4, 5, 6, 7, 8 };
        string[] starts = { "SizeTwoModeStartBt", "SizeFourModeStartBt", "SizeFiveModeStartBt", "SizeSixModeStartBt", "SizeSevenModeStartBt", "SizeEightModeStartBt" };
        for (int t = 0; t < 6; t++)
        {
            // A per-iteration copy for the lambdas below; the size tab buttons and start buttons
            // of tab 2 must call with 2, not the loop's final value.
            int tab = t;
            // Tabs are named from the size, such as "SizeTab5x5" for t = 2.
            GameObject tabObject = Kit.Ui("SizeTab" + sizes[t] + "x" + sizes[t], go, false);
            popup.cubeTapObj[t] = tabObject;
            // The factory picks the size's own start method by tab index; the default branch
            // serves tab 5, size 8.
            GameObject[] tabTexts = Missions(tabObject, sizes[t], starts[t], kind =>
            {
                switch (tab)
                {
                    case 0: return () => popup.SizeTwoModeStartBt(kind);
                    case 1: return () => popup.SizeFourModeStartBt(kind);
                    case 2: return () => popup.SizeFiveModeStartBt(kind);
                    case 3: return () => popup.SizeSixModeStartBt(kind);
                    case 4: return () => popup.SizeSevenModeStartBt(kind);
                    default: return () => popup.SizeEightModeStartBt(kind);
                }
            });
            // Spreads this tab's eight texts into the mission-major array, one column per tab.
            for (int k = 0; k < 8; k++)
            {
                texts[k][t] = tabTexts[k];
            }
            // The tab switch buttons sit on the popup itself, not inside a tab.
            Kit.Button("SetCubeSizeTap" + tab, go, () => popup.SetCubeSizeTap(tab));
        }
        popup._mission_1_Text = texts[0];
        popup._mission_2_Text = texts[1];
        popup._mission_3_Text = texts[2];
        popup._mission_4_Text = texts[3];
        popup._mission_5_Text = texts[4];
        popup._mission_6_Text = texts[5];
        popup._mission_7_Text = texts[6];
        popup._mission_8_Text = texts[7];
        Kit.Button("CubeSkinClick", go, popup.CubeSkinClick);
        Kit.Button("SimulationClose", go, simulation.SimulationClose);
        return go;
    }

    /// <summary>A practice size's eight missions (SaveFileCheck marks the saved ones and shows each best
    /// time): each mission's text, start button (the name and the mission number) and best time.</summary>
    static GameObject[] Missions(GameObject holder, int size, string startName, System.Func<int, UnityAction> start)
    {
        // One SaveFileCheck per holder: the 3x3 popup gets one, and each ClasicPopup tab gets its
        // own with that tab's size.
        SaveFileCheck saves = holder.AddComponent<SaveFileCheck>();
        saves._cubeSize = size;
        saves._savedBtImg = Kit.Sprite();
        saves._basicBtImg = Kit.Sprite();
        saves._simulBt = new GameObject[8];
        saves._bestTime = new GameObject[8];
        GameObject[] texts = new GameObject[8];
        for (int k = 0; k < 8; k++)
        {
            // Texts and best times are numbered from 1, start buttons from 0: for k = 0 they are
            // "MissionText1", startName + "0" and "BestTime1".
            texts[k] = Kit.Text("MissionText" + (k + 1), holder).gameObject;
            // The start button's click is whatever the caller's factory returns for index k.
            saves._simulBt[k] = Kit.Button(startName + k, holder, start(k)).gameObject;
            saves._bestTime[k] = Kit.Text("BestTime" + (k + 1), holder).gameObject;
        }
        return texts;
    }

    /// <summary>The options panel (main menu and stage select): it slides in by its art's width (400).
    /// The nine buttons, in order: YouTube, Facebook, GDPR, music, effects, reward, review, share, help.</summary>
    public static OptionSlideBt OptionPanel(GameObject parent, params (string name, UnityAction click)[] buttons)
    {
        // The nine buttons are read back by fixed index, so the call must pass at least nine
        // pairs; fewer makes indexing objects throw IndexOutOfRangeException.
        GameObject go = Kit.Popup("OptionPanel", parent);
        OptionSlideBt option = go.AddComponent<OptionSlideBt>();
        option.optionSlide = Kit.Image("OptionSlide", go).gameObject;
        option.optionSlide.GetComponent<Image>().sprite = Kit.Sprite(400, 100);
        GameObject[] objects = new GameObject[buttons.Length];
        for (int i = 0; i < buttons.Length; i++)
        {
            // Each button goes onto the slide, not the panel, so they move with it.
            objects[i] = Kit.Button(buttons[i].name, option.optionSlide, buttons[i].click).gameObject;
        }
        option.youtubeBt = objects[0];
        option.faceBookBt = objects[1];
        option.GdprBt = objects[2];
        option._BGMBt = objects[3];
        option._EffectBt = objects[4];
        option._RewardBt = objects[5];
        option._Reviewbt = objects[6];
        option._ShareBt = objects[7];
        option._HelpBt = objects[8];
        // The close button is added after the nine, on the same slide.
        Kit.Button("OptionClose", option.optionSlide, option.Close);
        option.onBgmSprite = Kit.Sprites(3, "musicOn");
        option.offBgmSprite = Kit.Sprites(3, "musicOff");
        option.onEffectSprite = Kit.Sprites(3, "effectOn");
        option.offEffectSprite = Kit.Sprites(3, "effectOff");
        option.facebookSprite = Kit.Sprites(3);
        option.youtubeSprite = Kit.Sprites(3);
        option.reviewSprite = Kit.Sprites(3);
        option.shareSprite = Kit.Sprites(3);
        option.helpSprite = Kit.Sprites(3);
        option.rewardSprite = Kit.Sprites(3);
        return option;
    }

    /// <summary>The reward result popup (main menu and stage select).</summary>
    public static GameObject RewardPopupObject(GameObject parent)
    {
        // Both result pages start hidden; the close button sits on the popup itself, so it serves
        // either page.
        GameObject go = Kit.Popup("RewardPopup", parent);
        RewardPopup reward = go.AddComponent<RewardPopup>();
        reward.RewardSuccessPopup = Kit.Ui("RewardSuccessPopup", go, false);
        reward.RewardFailPopup = Kit.Ui("RewardFailPopup", go, false);
        reward.goldValueText = Kit.Text("GoldValueText", reward.RewardSuccessPopup).gameObject;
        Kit.Text("RewardText", reward.RewardFailPopup, "Either it hasn't been inquired or \nhasn't been treated yet.").gameObject.AddComponent<RewardText>();
        Kit.Button("RewardClose", go, reward.Close);
        return go;
    }

    /// <summary>The shop (main menu and stage select): gold packs, hint packs and the 17 cube skins.
    /// With a ShopBt (the main menu's shop button), its tab setters and close run on the same buttons;
    /// they do what InappListText's do.</summary>
    public static InappListText ShopObject(GameObject parent, ShopBt opener = null)
    {
        // The popup is also its own ShopObject field, so InappListText reaches itself by that
        // field.
        GameObject go = Kit.Popup("ShopPopup", parent);
        InappListText shop = go.AddComponent<InappListText>();
        shop.ShopObject = go;
        // Tab art "goldTab0" off, "goldTab1" on (item, cube alike); skin buttons "skin1" equipped,
        // "skin2" owned, "skin3" for sale.
        Sprite[] goldTab = Kit.Sprites(2, "goldTab"), itemTab = Kit.Sprites(2, "itemTab"), cubeTab = Kit.Sprites(2, "cubeTab"), skin = Kit.Sprites(4, "skin");
        shop.goldTapBtOn = goldTab[1];
        shop.goldTapBtOff = goldTab[0];
        shop.itemTapBtOn = itemTab[1];
        shop.itemTapBtOff = itemTab[0];
        shop.cubeTapBtOn = cubeTab[1];
        shop.cubeTapBtOff = cubeTab[0];
        // skin[0] is not assigned; the three buy-button sprites come from indexes 1 to 3.
        shop.CubeBuyBt1 = skin[1];
        shop.CubeBuyBt2 = skin[2];
        shop.CubeBuyBt3 = skin[3];
        shop.GoldtapBt = Kit.Button("ShopGoldTapSet", go, shop.ShopGoldTapSet).gameObject;
        shop.ItemtapBt = Kit.Button("ShopItemTapSet", go, shop.ShopItemTapSet).gameObject;
        shop.CubetapBt = Kit.Button("ShopCubeTapSet", go, shop.ShopCubeTapSet).gameObject;
        // The close button is kept as a Button so the opener's close can be added to it below.
        Button close = Kit.Button("ShopClose", go, shop.ShopClose);

        shop.Goldtap = Kit.Ui("Goldtap", go);
        // Six gold packs; price text i goes to the fields in pack order, index 0 to Buy30Text up
        // to index 5 to Buy1500Text.
        GameObject[] prices = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // A per-iteration copy: "BuyInappBt4" calls BuyInappBt(4).
            int kind = i;
            Kit.Button("BuyInappBt" + kind, shop.Goldtap, () => shop.BuyInappBt(kind));
            prices[i] = Kit.Text("PriceText" + kind, shop.Goldtap).gameObject;
        }
        shop.Buy30Text = prices[0];
        shop.Buy50Text = prices[1];
        shop.Buy110Text = prices[2];
        shop.Buy360Text = prices[3];
        shop.Buy650Text = prices[4];
        shop.Buy1500Text = prices[5];

        shop.Itemtap = Kit.Ui("Itemtap", go, false);
        // Hint packs are keyed by gold price: for i = 2 the button is "BuyItem1000" and calls
        // BuyItem(1000).
        int[] itemPrices = { 200, 600, 1000, 2000, 3000, 6000 };
        shop.ItemBuyButtons = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            int price = itemPrices[i];
            shop.ItemBuyButtons[i] = Kit.Button("BuyItem" + price, shop.Itemtap, () => shop.BuyItem(price)).gameObject;
        }

        shop.Cubetap = Kit.Ui("Cubetap", go, false);
        shop.CubeButtons = new GameObject[17];
        shop.CubeButtonsText = new GameObject[17];
        for (int i = 0; i < 17; i++)
        {
            int kind = i;
            // Seventeen skin buttons, each calling BuyCubesBt with its own index and starting with
            // a price text of "1000".
            shop.CubeButtons[i] = Kit.Button("BuyCubesBt" + kind, shop.Cubetap, () => shop.BuyCubesBt(kind)).gameObject;
            shop.CubeButtonsText[i] = Kit.Text("CubePriceText" + kind, shop.Cubetap, "1000").gameObject;
        }
        // Without an opener nothing more is wired; with one, it gets the same tab objects, tab
        // buttons and on/off sprites as InappListText, so both switch the same tabs.
        if (opener != null)
        {
            opener.ShopObject = go;
            opener.Goldtap = shop.Goldtap;
            opener.Itemtap = shop.Itemtap;
            opener.Cubetap = shop.Cubetap;
            opener.GoldtapBt = shop.GoldtapBt;
            opener.ItemtapBt = shop.ItemtapBt;
            opener.CubetapBt = shop.CubetapBt;
            opener.goldTapBtOn = shop.goldTapBtOn;
            opener.goldTapBtOff = shop.goldTapBtOff;
            opener.itemTapBtOn = shop.itemTapBtOn;
            opener.itemTapBtOff = shop.itemTapBtOff;
            opener.cubeTapBtOn = shop.cubeTapBtOn;
            opener.cubeTapBtOff = shop.cubeTapBtOff;
            // These add the opener's setters beside the InappListText ones already on the same tab
            // buttons, so one click runs both.
            shop.GoldtapBt.GetComponent<Button>().onClick.AddListener(opener.ShopGoldTapSet);
            shop.ItemtapBt.GetComponent<Button>().onClick.AddListener(opener.ShopItemTapSet);
            shop.CubetapBt.GetComponent<Button>().onClick.AddListener(opener.ShopCubeTapSet);
            close.onClick.AddListener(opener.ShopClose);
        }
        return shop;
    }
}
