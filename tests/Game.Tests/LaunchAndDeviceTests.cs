/*
 * Tests drive the game from outside. Launch sets GAME_COUNTRY and GAME_LANGUAGE, resets the world
 * and runs Player.Launch; Player.Command then presses buttons, sends callbacks by name, presses
 * keys and waits. The checks read the active scene, which objects are active, PlayerPrefs and the
 * fields of hDataManager.getInstance. Launch leaves Host.DataPath alone, so a later launch in the
 * same test meets what an earlier one stored; only the progress test moves the path to act as a
 * second phone.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Launch routing, the terms, consent, the save and its cloud copy, and the callbacks the
/// phone makes by name, driven through the Player as the program runs them.</summary>
public class LaunchAndDeviceTests : GameTest
{
    /// <summary>
    /// The settings go into the process environment before ResetWorld, so the new world reads them.
    /// The returned text is the Player's launch output, which tests search for entries such as
    /// "scene 3 Main".
    /// </summary>
    static string Launch(string country = "us", string language = "0")
    {
        Environment.SetEnvironmentVariable("GAME_COUNTRY", country);
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", language);
        Host.ResetWorld();
        return Player.Launch();
    }

    /// <summary>
    /// False when Host.Find gives no object, since the type pattern fails on null, and also when
    /// the object or any parent is inactive.
    /// </summary>
    static bool Active(string name) => Host.Find(name) is GameObject go && go.activeInHierarchy;

    static int Consent => PlayerPrefs.GetInt("GDPR_AGREE", -1);

    [Theory]
    [InlineData("us", "0", 3)]
    [InlineData("us", "1", 1)]
    [InlineData("de", "1", 1)]
    [InlineData("de", "0", 5)]
    public void SplashRoutesToTermsBeforeConsent(string country, string language, int scene)
    {
        // Worked from the cases: "us" with language "0" lands in scene 3, and "de" with "0" lands
        // in scene 5, where the consent popup shows. Language "1" lands in scene 1, the terms, in
        // either country.
        Launch(country, language);
        Assert.Equal(scene, Host.ActiveScene);
        // Launch returns with the game clock between 1.5 and 1.7 seconds, so the time the splash
        // takes before routing is checked too.
        Assert.InRange(Time.time, 1.5f, 1.7f);
    }

    [Fact]
    public void ReturningPlayerGoesToMoreGamesWhenTheirViewIsReady()
    {
        using FileServer server = new FileServer(Path.Combine(AppContext.BaseDirectory, "feeds"));
        // HttpRedirect sends WWW requests for other hosts to the local file server, and
        // GAME_PROMO_SERVER points the Player's promo setting at the same server.
        Host.HttpRedirect = server.Address;
        Environment.SetEnvironmentVariable("GAME_PROMO_SERVER", server.Address);
        Assert.Contains("scene 3 Main", Launch());
        // The first launch goes to scene 3 Main. The second keeps the first one's data and goes to
        // scene 2 MoreGames, and bIsCross stays false.
        Assert.Contains("scene 2 MoreGames", Launch());
        Assert.False(hDataManager.getInstance.bIsCross);
    }

    [Theory]
    [InlineData("us", 3)]
    [InlineData("de", 5)]
    public void TermsNeedBothBoxesThenSaveAndGoOn(string country, int next)
    {
        Launch(country, "1");
        Image use = Host.Find("AgreeUseTick").GetComponent<Image>(), info = Host.Find("AgreeInfoTick").GetComponent<Image>();
        // The ticks are Image components whose enabled flag shows the tick. One box alone must not
        // leave scene 1, even after two seconds.
        Player.Command("press agreeUse");
        Assert.True(use.enabled);
        Assert.False(info.enabled);
        Player.Command("wait 2");
        Assert.Equal(1, Host.ActiveScene);

        Player.Command("press agreeInfo");
        Assert.True(use.enabled && info.enabled);
        Assert.DoesNotContain("app Quit", Player.Command("key Escape"));
        Player.Command("wait 1");
        Assert.Equal(next, Host.ActiveScene);

        // Relaunching with language "1", which showed the terms the first time, now finds bIsAgree
        // saved and goes straight to next.
        Launch(country, "1");
        Assert.True(hDataManager.getInstance.bIsAgree);
        Assert.Equal(next, Host.ActiveScene);
    }

    [Fact]
    public void BackKeyOnTheTermsQuitsWhileOneBoxIsTicked()
    {
        Launch("us", "1");
        Player.Command("press agreeUse");
        Assert.Contains("app Quit", Player.Command("key Escape"));
        Assert.True(Host.QuitRequested);
    }

    [Theory]
    [InlineData("press setAgree", false, 1, 3)]
    [InlineData("press SceneSetAgree", false, 1, 3)]
    [InlineData("press setDisagree", true, 0, 3)]
    [InlineData("key Escape", true, -1, 5)]
    public void ConsentSceneAnswerIsStoredAndNotAskedAgain(string answer, bool quits, int stored, int relaunch)
    {
        // Worked from the cases: both agree buttons store 1 and lead to scene 3, and disagreeing
        // stores 0 and quits. Escape quits with nothing stored (-1), so only that case meets scene
        // 5 again on relaunch; a stored 0 counts as an answer.
        Launch("de");
        Assert.True(Active("GdprPopup"));
        Assert.False(Active("LoadingImg"));
        if (answer == "press SceneSetAgree")
        {
            Player.Command("press viewSeconePage");
            Assert.Contains("app OpenURL " + GdprManager.Instance.detailUrl, Player.Command("press SceneViewDetail"));
        }
        string output = Player.Command(answer);
        Assert.Equal(quits, output.Contains("app Quit"));
        Assert.Equal(stored, Consent);
        if (!quits)
        {
            Assert.Equal(3, Host.ActiveScene);
        }

        Launch("de");
        Assert.Equal(relaunch, Host.ActiveScene);
    }

    [Theory]
    [InlineData("de", "OptionSlideBt", "GDPRBt")]
    [InlineData("de", "StageSelectBt|OptionBt", "GdprBt")]
    [InlineData("us", "OptionSlideBt", "GDPRBt")]
    [InlineData("us", "StageSelectBt|OptionBt", "GdprBt")]
    public void OptionsOpenTheConsentPopupInTheRegionOnly(string country, string path, string button)
    {
        Launch(country);
        Player.Command("press setAgree");
        // The popup is opened twice, to show it opens again after Escape has closed it. In "us"
        // the button has no active object, so the test ends on the first pass.
        for (int i = 0; i < 2; i++)
        {
            foreach (string step in path.Split('|'))
            {
                Player.Command("press " + step);
            }
            Player.Command("wait 0.5");
            string output = Player.Command("press " + button);
            if (country == "us")
            {
                Assert.Contains("no active button", output);
                return;
            }
            Assert.True(Active("GdprPopup") && Active("FirstPage"));
            Assert.False(Active("SecondPage"));
            Player.Command("press viewSeconePage");
            Assert.True(Active("SecondPage") && !Active("FirstPage"));
            Assert.Contains("app OpenURL", Player.Command("press viewDetail"));
            Player.Command("key Escape");
            Player.Command("wait 0.5");
            Assert.False(Active("GdprPopup"));
        }
        Assert.Equal(1, Consent);
    }

    [Fact]
    public void ProgressIsKeptAcrossLaunchesAndRestoredFromTheCloudSave()
    {
        Launch();
        hDataManager data = hDataManager.getInstance;
        Player.Command("press OKBt");
        Player.Command("send hNetworkMessage GoogleSignResult 1");
        Player.Command("press StageSelectBt");
        Player.Command("press sizeStageListBt3");
        // Progress is written straight into hDataManager before NativeRewardResult is sent.
        // Clearing Host.SavedGame first means the text read afterwards came from that callback.
        data.iReviewCount = 15000;
        data.bIsSound = false;
        data.bIsTutorial = true;
        (data.iHintItem, data.iNextStage[1], data.iStageStars[1, 500], data.stageBestSec[1, 500]) = (7, 12, 3, 42);
        (data.iCubeTexture[0], data.iCubeTexture[4]) = (1, 0);
        Host.SavedGame = null;
        Player.Command("send hNetworkMessage NativeRewardResult 5");
        string saved = Host.SavedGame, uuid = data.uuid;
        // The cloud copy must match the text of basicData.xml in the data folder exactly.
        Assert.Equal(File.ReadAllText(Path.Combine(Host.DataPath, "basicData.xml")), saved);

        Launch();
        data = hDataManager.getInstance;
        Assert.False(Active("EveryDayPopup"));
        // After a relaunch, every value set above must come back, along with 35 gold. Today's date
        // becomes the recent join date, and EveryDayPopup stays hidden.
        Assert.Equal((35, 15000, false, true), (data.iGold, data.iReviewCount, data.bIsSound, data.bIsTutorial));
        Assert.Equal((7, 12, 3, 42, 4), (data.iHintItem, data.iNextStage[1], data.iStageStars[1, 500], data.stageBestSec[1, 500], data.iCurrentCubeType));
        Assert.Equal((DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), (data.iRecentJoinYear, data.iRecentJoinMonth, data.iRecentJoinDay));
        Player.Command("press StageSelectBt");
        Assert.True(Active("Size5x5"));
        Assert.False(Active("Size3x3"));

        // A new data path acts as another phone. It gets a uuid of its own until the saved text is
        // loaded through NativeLoadData.
        Host.DataPath = Path.Combine(DataDir, "other-phone");
        Launch();
        Assert.NotEqual(uuid, hDataManager.getInstance.uuid);
        Player.Command("send hDataManager NativeLoadData " + saved);
        data = hDataManager.getInstance;
        Assert.Equal((uuid, uuid.Split('-')[4], 35, 15000), (data.uuid, data.shortUUID, data.iGold, data.iReviewCount));
        Launch();
        Assert.Equal((uuid, 35), (hDataManager.getInstance.uuid, hDataManager.getInstance.iGold));
    }

    [Theory]
    [InlineData(false, "50", 50)]
    [InlineData(true, "50", 50)]
    [InlineData(false, "-1", 0)]
    public void RewardResultAddsGoldAndShowsThePopup(bool stageSelect, string result, int gold)
    {
        // Worked from the cases: "50" adds 50 gold and shows the success popup with "50" in
        // GoldValueText, whether from the main scene or after StageSelectBt. "-1" adds nothing and
        // shows the fail popup.
        Launch();
        if (stageSelect)
        {
            Player.Command("press StageSelectBt");
        }
        Player.Command("send hNetworkMessage NativeRewardResult " + result);
        Assert.Equal(gold, hDataManager.getInstance.iGold);
        Assert.True(Active("RewardPopup"));
        Assert.Equal(gold > 0, Active("RewardSuccessPopup"));
        Assert.Equal(gold == 0, Active("RewardFailPopup"));
        if (gold > 0)
        {
            Assert.Equal(result, Host.Find("GoldValueText").GetComponent<Text>().text);
            Launch();
            Assert.Equal(gold, hDataManager.getInstance.iGold);
        }
    }

    [Fact]
    public void MenuCallbacksChangeWhatThePlayerSees()
    {
        Launch();
        Player.Command("press GoogleSlideBt");
        Image sign = Host.Find("GooSignBt").GetComponent<Image>();
        Player.Command("send hNetworkMessage GoogleSignResult 1");
        Assert.Equal("signOut0", sign.sprite.name);
        Player.Command("send hNetworkMessage GoogleSignResult -1");
        Assert.Equal("signIn0", sign.sprite.name);

        Player.Command("send hNetworkMessage RecvInappList $1|$2|$3|$4|$5|$6");
        Player.Command("press ShopBtClick");
        Assert.Equal("$6", Host.Find("PriceText5").GetComponent<Text>().text);
        // Buying item 2 sends "device 125|2|0". A purchase result sent through the Player is
        // refused and gold stays at 0, while the same call made directly on hNetworkMessage adds
        // 1100.
        Assert.Contains("device 125|2|0", Player.Command("press BuyInappBt2"));
        Assert.Contains("refused", Player.Command("send hNetworkMessage RecvInappPurchase 2"));
        Assert.Equal(0, hDataManager.getInstance.iGold);
        hNetworkMessage.getInstance.RecvInappPurchase("2");
        Assert.Equal(1100, hDataManager.getInstance.iGold);

        // The reward ad button stays non-interactable until RewardAdLoaded. After the reward and a
        // trip to stage select and back, it is interactable and gold has gone from 1100 to 1110.
        Assert.False(Host.Find("RewardADShow").GetComponent<Button>().interactable);
        Player.Command("send hNetworkMessage RewardAdLoaded");
        Player.Command("send hNetworkMessage RewardAdOnRewarded");
        Player.Command("press StageSelectBt");
        Player.Command("press BackBt");
        Assert.True(Host.Find("RewardADShow").GetComponent<Button>().interactable);
        Assert.Equal(1110, hDataManager.getInstance.iGold);

        Player.Command("send hNetworkMessage RecvUUIDfromIOS 11111111-2222-3333-4444-555566667777");
        Player.Command("send hNetworkMessage GetNationFromIOS jp");
        Player.Command("send hNetworkMessage GetLanguageFromIOS 2");
        hDataManager data = hDataManager.getInstance;
        Assert.Equal(("555566667777", "jp", 2), (data.shortUUID, data.sNation, data.iLanguageCode));

        // The opponent, as the phone names it; a leave before any match is ignored.
        Player.Command("send hNetworkMessage NativeMeExit");
        Assert.False(hNetworkMessage.getInstance.isOppLeft);
        Player.Command("send hNetworkMessage OppName Rival");
        Player.Command("send hNetworkMessage OppNation 0|br");
        // "0|br" gives the nation "br" with bMultiIsFirst true, and bIsOppNationRecv is set.
        Assert.Equal(("Rival", "br", true, true), (data.sOppName, data.sOppNation, data.bMultiIsFirst, data.bIsOppNationRecv));
    }
}
