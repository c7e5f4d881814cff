using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 4: the cube (GameManager) for the three kinds of play: a stage (gameStyle 0), practice
    /// (1-8) and a match (9), with the HUD, pause, result, shop, help and the match's opponent cube.
    ///
    /// GameManager builds the cube around the world origin, 1 unit wide whatever its size, with the
    /// touch squares on its faces: Front +x, Right +z, Top +y (Back, Left, Bottom opposite). The camera
    /// looks at the origin from (1.5, 1.5, 1.5), so it sees Front on the left, Right on the right and Top
    /// above, at fieldOfView 80 (the pinch zooms between 30 and 80; the tutorial goes back to 80).</summary>
    public static void InGame()
    {
        hDataManager data = hDataManager.getInstance;
        // gameStyle: 0 a stage, 1-8 the practice missions, 9 a match (e_GameStyle).
        bool versus = data.gameStyle == 9;
        bool stage = data.gameStyle == 0;
        int size = data.stage_cubeSize != 0 ? data.stage_cubeSize : 4;

        GameObject root = Kit.Root("InGame");
        GameObject gmObject = Kit.Obj("GameManager", root);
        GameManager gm = gmObject.AddComponent<GameManager>();

        // The 3-D part: the camera, the cube's parents at the origin, the opponent's small cube.
        GameObject cameraObject = Kit.Obj("Main Camera", root);
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.fieldOfView = 80f;
        cameraObject.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        cameraObject.transform.rotation = Quaternion.Euler(35.26439f, 225f, 0f);
        gm.cubeCamera = cameraObject;
        gm.TouchCheckPrefabParent = Kit.Obj("TouchCheckPrefabParent", root);
        gm.CubeBlock = Kit.Obj("CubeBlock", root);
        GameObject oppCube = Kit.Obj("OppCube", root, versus);
        gm.OppCubeBlock = Kit.Obj("OppCubeBlock", oppCube);
        gm.testMat = new Material();
        gm.originMat = new Material();

        GameObject canvas = Kit.Ui("Canvas", root);

        // Effects and tutorial layers.
        gm.SuccessShine = Kit.Ui("SuccessShine", canvas, false);
        gm.SuccessShine.AddComponent<SuccessShineObject>();
        gm.ItemShineImg = Kit.Ui("ItemShineImg", canvas, false);
        gm.ItemShineImg.AddComponent<Spine.Unity.SkeletonGraphic>();
        gm._TutorialStepOneSpine = Kit.Ui("TutorialStepOne", canvas, false);
        gm._TutorialStepOneSpine.AddComponent<Spine.Unity.SkeletonGraphic>();
        gm._TutorialStepTwoObj = Kit.Image("TutorialStepTwo", canvas, false).gameObject;
        gm._TutorialStepThreeObj = Kit.Image("TutorialStepThree", canvas, false).gameObject;
        gm._TutorialStepFourObj = Kit.Image("TutorialStepFour", canvas, false).gameObject;

        // The buttons of every kind of play.
        gm._returnBt = Kit.Button("PositionReset", canvas, gm.PositionReset).gameObject;
        Kit.Button("UndoBt", canvas, gm.UndoBt);
        gm._hintItembt = Kit.Button("ItemBt", canvas, gm.ItemBt).gameObject;
        gm._SkipObject = Kit.Button("SkipBt", canvas, gm.SkipBt, false).gameObject;
        // The help button opens the solving guide of this cube's size.
        gm._helpBt = Kit.Button("ButtonClick" + size, canvas, null).gameObject;
        HelpInnerBt help = gm._helpBt.AddComponent<HelpInnerBt>();
        gm._helpBt.GetComponent<Button>().onClick.AddListener(() => help.ButtonClick(size));
        gm._helpManager = Kit.Ui("HelpManager", canvas);
        gm._helpManager.AddComponent<HelpManager>();
        Kit.Text("GoldText", canvas).gameObject.AddComponent<GoldText>();
        GameObject shopBt = Kit.Button("ShopBtClick", canvas, null).gameObject;
        ShopBt shopOpener = shopBt.AddComponent<ShopBt>();
        shopBt.GetComponent<Button>().onClick.AddListener(shopOpener.ShopBtClick);

        // Stage and practice HUD: moves left, timer, the stage's stars or the practice mission.
        gm.SingleObject = Kit.Ui("SingleObject", canvas, !versus);
        GameObject moveTextImg = Kit.Image("MoveTextImg", gm.SingleObject).gameObject;
        GameObject moveText = Kit.Text("MoveText", moveTextImg).gameObject;
        moveText.AddComponent<MoveText>();
        moveText.AddComponent<MoveCountText>().MoveTextImg = moveTextImg;
        GameObject infinityImg = Kit.Image("InfinityImg", moveTextImg, false).gameObject;
        MoveTextSelect moveSelect = moveTextImg.AddComponent<MoveTextSelect>();
        moveSelect.MoveText = moveText;
        moveSelect.InfinityImg = infinityImg;
        gm.timerObject = Kit.Text("TimerText", gm.SingleObject, "00:00:00.00").gameObject;
        gm.timerObject.AddComponent<TimerText>();
        gm.StageImg = Kit.Image("StageImg", gm.SingleObject, stage).gameObject;
        StageStarCheck stageStars = gm.StageImg.AddComponent<StageStarCheck>();
        stageStars.Stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            stageStars.Stars[i] = Kit.Image("Star" + (i + 1), gm.StageImg).gameObject;
        }
        Kit.Text("StageNumText", gm.StageImg).gameObject.AddComponent<ReseltStageText>();
        gm.SimulImg = Kit.Image("SimulImg", gm.SingleObject, !stage && !versus).gameObject;
        InGameMissionText mission = Kit.Text("MissionText", gm.SimulImg).gameObject.AddComponent<InGameMissionText>();
        mission._missionImg = Kit.Image("MissionImg", gm.SimulImg).gameObject;
        mission._missionKind = Kit.Sprites(8);
        gm._SimulCubeTypeObject = Kit.Popup("SimulCubeTypePopup", canvas);
        SimulCubeTypePopup cubeType = gm._SimulCubeTypeObject.AddComponent<SimulCubeTypePopup>();
        Kit.Button("PopupClose", gm._SimulCubeTypeObject, cubeType.PopupClose);
        Kit.Button("SimulCubeTypeOpen", gm.SimulImg, () => gm._SimulCubeTypeObject.SetActive(true));
        gm._pauseBt = Kit.Button("PauseBtClick", gm.SingleObject, null).gameObject;
        PauseBt pauseBt = gm._pauseBt.AddComponent<PauseBt>();
        gm._pauseBt.GetComponent<Button>().onClick.AddListener(pauseBt.PauseBtClick);

        // Match HUD: both players' flags and names, the 3-2-1 count, the time gauge.
        gm.MultiObject = Kit.Ui("MultiObject", canvas, versus);
        MultiObjectSet header = gm.MultiObject.AddComponent<MultiObjectSet>();
        header.MyFlag = Kit.Image("MyFlag", gm.MultiObject).gameObject;
        header.OppFlag = Kit.Image("OppFlag", gm.MultiObject).gameObject;
        header.MyName = Kit.Text("MyName", gm.MultiObject).gameObject;
        header.OppName = Kit.Text("OppName", gm.MultiObject).gameObject;
        GameObject startCount = Kit.Ui("MultiStartCount", gm.MultiObject);
        MultiStartCount count = startCount.AddComponent<MultiStartCount>();
        count.CountNumber = Kit.Image("CountNumber", startCount).gameObject;
        count.NumImg = Kit.Sprites(3);
        GameObject gauge = Kit.Image("MultiProgress", gm.MultiObject).gameObject;
        MultiProgress progress = gauge.AddComponent<MultiProgress>();
        progress.RedGage = Kit.Sprite();
        progress.YellowGage = Kit.Sprite();

        // Pause: the menu, the retry and exit questions.
        gm.PauseObject = Kit.Popup("PauseObject", canvas);
        PauseObject pause = gm.PauseObject.AddComponent<PauseObject>();
        GameObject pausePopup = Kit.Popup("PausePopup", gm.PauseObject);
        pausePopup.SetActive(true);
        pause.continueBt = Kit.Button("ContinueBt", pausePopup, pauseBt.ContinueBt).gameObject;
        pause.retryBt = Kit.Button("RetryBt", pausePopup, pauseBt.RetryBt).gameObject;
        pause.exitBt = Kit.Button("ExitBt", pausePopup, pauseBt.ExitBt).gameObject;
        pause.BGMBt = Kit.Button("BGMBtClick", pausePopup, pause.BGMBtClick).gameObject;
        pause.EffectBt = Kit.Button("EffectBtClick", pausePopup, pause.EffectBtClick).gameObject;
        pause.continueBtSprite = Kit.Sprites(3);
        pause.exitBtSprite = Kit.Sprites(3);
        pause.retryBtSprite = Kit.Sprites(3);
        pause.OnBGMBtSprite = Kit.Sprites(3);
        pause.OffBGMBtSprite = Kit.Sprites(3);
        pause.OnEffectBtSprite = Kit.Sprites(3);
        pause.OffEffectBtSprite = Kit.Sprites(3);
        gm._RetryPopup = Kit.Popup("RetryPopup", gm.PauseObject);
        Kit.Text("RetryText", gm._RetryPopup, "Do you want to forfeit and restart the game?").gameObject.AddComponent<RetryText>();
        Kit.Button("RetryPopupYes", gm._RetryPopup, pauseBt.RetryPopupYes);
        Kit.Button("RetryPopupNo", gm._RetryPopup, pauseBt.RetryPopupNo);
        gm._ExitPopup = Kit.Popup("ExitPopup", gm.PauseObject);
        Kit.Text("IngameExitText", gm._ExitPopup, "Do you want to forfeit the game?").gameObject.AddComponent<IngameExitText>();
        Kit.Button("ExitPopupYes", gm._ExitPopup, pauseBt.ExitPopupYes);
        Kit.Button("ExitPopupNo", gm._ExitPopup, pauseBt.ExitPopupNo);
        pauseBt.PauseObject = gm.PauseObject;
        pauseBt.PausePopup = pausePopup;
        pauseBt.RetryPopup = gm._RetryPopup;
        pauseBt.ExitPopup = gm._ExitPopup;
        pauseBt.BGMOnSprite = Kit.Sprite();
        pauseBt.BGMOffSprite = Kit.Sprite();
        pauseBt.EffectOnSprite = Kit.Sprite();
        pauseBt.EffectOffSprite = Kit.Sprite();
        pauseBt._SuccessShine = gm.SuccessShine;

        // Shop (ShopBt opens it, the hint button when no hints are left) and the hint / gold popup.
        InappListText shop = ShopObject(canvas, shopOpener);
        gm.shopObject = shop.gameObject;
        gm.goldBuyObject = Kit.Popup("GoldBuyObject", canvas);
        GoldBuyPopup goldBuy = gm.goldBuyObject.AddComponent<GoldBuyPopup>();
        gm._itemBuyPopup = goldBuy.itemBuyPopup = Kit.Popup("ItemBuyPopup", gm.goldBuyObject);
        Kit.Button("HintBuyBt", goldBuy.itemBuyPopup, goldBuy.HintBuyBt);
        Kit.Button("CloseBt", goldBuy.itemBuyPopup, goldBuy.CloseBt);
        gm._goldBuyPopup = goldBuy.goldBuyPopup = Kit.Popup("GoldBuyPopup", gm.goldBuyObject);
        goldBuy.priceText = Kit.Text("PriceText", goldBuy.goldBuyPopup).gameObject;
        Kit.Button("Buy300GoldBt", goldBuy.goldBuyPopup, goldBuy.Buy300GoldBt);
        Kit.Button("goldBuyCloseBt", goldBuy.goldBuyPopup, goldBuy.goldBuyCloseBt);
        Kit.Button("GoldBuyOpen", canvas, () => gm.goldBuyObject.SetActive(true));

        // The stage map tool's buttons. Its files go under the fixed folder in the code (here a file name
        // in the working folder); LoadCubeData reads the first case MakeBt writes for this stage.
        Kit.Button("ShuffleBt", canvas, gm.ShuffleBt);
        Kit.Button("SaveBt", canvas, gm.SaveBt);
        Kit.Button("MakeBt", canvas, gm.MakeBt);
        Kit.Button("LoadCubeData", canvas, gm.LoadCubeData);
        gm.saveFileName = size + "_" + data.stage_shuffleCount + "_1";

        ResultObjects(canvas, gm, moveText, moveTextImg, infinityImg);
        progress.ResultObject = gm.ResultObject;
        header.ResultObject = gm.ResultObject;

        // The opponent's cube in a match, moved by the AI or by the opponent's moves.
        CubeAIMove opponent = gm.OppCubeBlock.AddComponent<CubeAIMove>();
        opponent.OppCubeBlock = gm.OppCubeBlock;
        opponent.ResultObject = gm.ResultObject;
        opponent._progressTime = gauge;
        opponent._successShine = gm.SuccessShine;

        Kit.Open(root);
    }

    /// <summary>The result screen: ResultObject (stage and practice) and MultiResultObject (match) on one
    /// object, with the continue offer, the three result popups, the review and gold-lack questions.</summary>
    static void ResultObjects(GameObject canvas, GameManager gm, GameObject moveText, GameObject moveTextImg, GameObject infinityImg)
    {
        gm.ResultObject = Kit.Popup("ResultObject", canvas);
        ResultObject result = gm.ResultObject.AddComponent<ResultObject>();
        MultiResultObject multi = gm.ResultObject.AddComponent<MultiResultObject>();
        result.gameManager = gm.gameObject;
        result.moveText = moveText;
        result.moveTextImg = moveTextImg;
        result.infinityImg = infinityImg;
        result.StageStarImg = gm.StageImg;
        result.shopObject = gm.shopObject;
        multi._BlackPanel = Kit.Image("BlackPanel", gm.ResultObject).gameObject;
        result.ShineImg = Kit.Image("ShineImg", gm.ResultObject).gameObject;
        Kit.Button("GoMainBt", gm.ResultObject, result.GoMainBt);

        // Out of moves: continue for gold, or see the result.
        gm.ContinuePopup = result.ContinueObject = multi._ContinuePopup = Kit.Popup("ContinuePopup", gm.ResultObject);
        Kit.Button("ContinueBt", gm.ContinuePopup, result.ContinueBt);
        Kit.Button("ContinuePopupClose", gm.ContinuePopup, result.ContinuePopupClose);
        result._RewardAdBt2 = Kit.Button("RewardADBt", gm.ContinuePopup, result.RewardADBt).gameObject;
        result.GoldLackObject = Kit.Popup("GoldLackPopup", gm.ResultObject);
        Kit.Text("ContinueGoldLackText", result.GoldLackObject, "Not enough gold.\nWould you like to go and purchase gold?").gameObject.AddComponent<ContinueGoldLackText>();
        Kit.Button("GoldLackYesBt", result.GoldLackObject, result.GoldLackYesBt);
        Kit.Button("GoldLackNoBt", result.GoldLackObject, result.GoldLackNoBt);

        // The stage result: stars, time and best time, the coin, next / previous / retry.
        gm.ResultPopup = result.ResultPopup = multi._ResultPopup_stage = Kit.Popup("ResultPopup", gm.ResultObject);
        gm.ResultPopup.SetActive(true);
        result.OneStar = Kit.Image("OneStar", gm.ResultPopup, false).gameObject;
        result.TwoStar = Kit.Image("TwoStar", gm.ResultPopup, false).gameObject;
        result.ThreeStar = Kit.Image("ThreeStar", gm.ResultPopup, false).gameObject;
        Kit.Text("ResultStageText", gm.ResultPopup).gameObject.AddComponent<ReseltStageText>();
        Kit.Text("ResultTimeText", gm.ResultPopup).gameObject.AddComponent<ResultTimeText>().BestTime =
            Kit.Text("BestTimeText", gm.ResultPopup).gameObject;
        result.ResultGoldText = Kit.Text("ResultGoldText", gm.ResultPopup).gameObject;
        result.GoldImgs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            result.GoldImgs[i] = Kit.Image("GoldImg" + i, gm.ResultPopup).gameObject;
        }
        result.StageSuccessBts = Kit.Ui("StageSuccessBts", gm.ResultPopup);
        Kit.Button("NextStageBt", result.StageSuccessBts, result.NextStageBt);
        Kit.Button("beforeStageBt", result.StageSuccessBts, result.beforeStageBt);
        result.StageFailBt = Kit.Button("StageFailBt", gm.ResultPopup, result.RetryBt, false).gameObject;
        Kit.Button("RetryBt", gm.ResultPopup, result.RetryBt);
        Kit.Button("GoStageSelectSceneBt", gm.ResultPopup, result.GoStageSelectSceneBt);
        result._RewardAdBt = Kit.Button("RewardADBt", gm.ResultPopup, result.RewardADBt).gameObject;

        // The practice result: this time and the best, the mission and the size.
        result.SimulResultPopup = multi._ResultPopup_Simul = Kit.Popup("SimulResultPopup", gm.ResultObject);
        result.Simul_BestText = Kit.Text("Simul_BestText", result.SimulResultPopup).gameObject;
        result.Simul_CrtText = Kit.Text("Simul_CrtText", result.SimulResultPopup).gameObject;
        result._missionImg = Kit.Image("MissionImg", result.SimulResultPopup).gameObject;
        result._missionSprite = Kit.Sprites(8);
        result._cubeSizeImg = Kit.Image("CubeSizeImg", result.SimulResultPopup).gameObject;
        result._sizeSprite = Kit.Sprites(7);
        Kit.Button("SimulRetry", result.SimulResultPopup, result.SimulRetry);

        // The match result: win / lose / draw, the record, the rematch.
        multi._ResultPopup_Multi = Kit.Popup("MultiResultPopup", gm.ResultObject);
        multi._WinLoseTextImg = Kit.Image("WinLoseTextImg", multi._ResultPopup_Multi).gameObject;
        multi.winImg = Kit.Sprite();
        multi.loseImg = Kit.Sprite();
        multi.drawImg = Kit.Sprite();
        multi._winCount = Kit.Text("WinCount", multi._ResultPopup_Multi).gameObject;
        multi._loseCount = Kit.Text("LoseCount", multi._ResultPopup_Multi).gameObject;
        multi.goldImgs = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            multi.goldImgs[i] = Kit.Image("GoldImg" + i, multi._ResultPopup_Multi).gameObject;
        }
        multi._RetryBt = Kit.Button("MultiRetryBt", multi._ResultPopup_Multi, multi.MultiRetryBt).gameObject;
        Kit.Button("RetryMulti", multi._ResultPopup_Multi, result.RetryMulti);

        gm._ReviewObject = result.ReviewPopup = Kit.Popup("ReviewPopup", gm.ResultObject);
        ReviewPopup review = gm._ReviewObject.AddComponent<ReviewPopup>();
        Kit.Button("ReviewYesBt", gm._ReviewObject, review.ReviewYesBt);
        Kit.Button("ReviewNoBt", gm._ReviewObject, review.ReviewNoBt);
    }
}
