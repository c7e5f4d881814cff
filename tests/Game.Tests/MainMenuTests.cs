/*
 * Drives the main menu through the Player's text commands and checks the results in the scene
 * objects that Host finds by name. Launch puts the language code in GAME_LANGUAGE before
 * Player.Launch. Relaunch calls Host.ResetWorld first, and the assertions made after it read what
 * basicData.xml under Host.DataPath kept. Sent reduces command output to the device messages, in
 * order, so each button can be matched to its message codes. The tests read and set gold, stars
 * and sound flags on the shared hDataManager.getInstance and SoundManager state.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, options and sound, the Google panel and the localized labels, driven
/// through the Player's scenes.</summary>
public class MainMenuTests : GameTest
{
    static string Launch(int language = 0)
    {
        // This is a process-wide environment variable, and every Launch overwrites it, so each
        // launch sees exactly the code passed, with a default of 0.
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", language.ToString());
        // The returned launch output holds the device and scene lines that the tests search.
        return Player.Launch();
    }

    /// <summary>The phone starts the game again on the same data.</summary>
    static string Relaunch(int language = 0)
    {
        Host.ResetWorld();
        return Launch(language);
    }

    /// <summary>Runs a command and returns the device messages it sent, space separated.</summary>
    static string Sent(string command)
    {
        // Only lines that start with "device " are kept, and Substring(7) drops that prefix. For
        // example, "device 116|0|0\nscene 3 Main" becomes "116|0|0".
        return string.Join(" ", Player.Command(command).Split('\n')
            .Where(l => l.StartsWith("device ")).Select(l => l.Substring(7)));
    }

    /// <summary>
    /// This is false both when no object has the name (null fails the pattern) and when the object
    /// or any of its parents is inactive.
    /// </summary>
    static bool Open(string name) => Host.Find(name) is GameObject go && go.activeInHierarchy;
    /// <summary>
    /// A missing sprite yields null rather than throwing, and the language test relies on that for
    /// codes whose Title has no art.
    /// </summary>
    static string Art(string name) => Host.Find(name).GetComponent<Image>().sprite?.name;
    static string Label(string name) => Host.Find(name).GetComponent<Text>().text;
    static AudioSource Music => Host.Find("SoundManager").GetComponent<AudioSource>();
    /// <summary>
    /// The slide's x is 0 when closed and -400 when fully open. A value strictly between the two
    /// means it is still moving.
    /// </summary>
    static float SlideX(string name) => Host.Find(name).transform.localPosition.x;

    [Fact]
    public void MainMenuPopupsTextsAndButtons()
    {
        string launch = Launch(7);
        // Contains over one joined string also fixes the order: 123, then 120, then the scene 3
        // line.
        Assert.Contains("device 123|0|0\ndevice 120|0|0\nscene 3 Main", launch);
        Assert.True(Music.isPlaying);
        Assert.Equal("00", Music.clip.name);
        Assert.False(Host.Find("RewardADShow").GetComponent<Button>().interactable);
        Assert.Equal("v 1.0.0", Label("Vesiontext"));
        // The label shows only the fifth dash-separated group of the stored uuid.
        Assert.Equal(hDataManager.getInstance.uuid.Split('-')[4], Label("UuidText"));

        // Daily reward: 30 gold once, over the stored maximum (304); the same day it is not offered again.
        Assert.True(Open("EveryDayPopup"));
        Assert.Equal("304|30|0", Sent("press OKBt"));
        Assert.False(Open("EveryDayPopup"));
        Assert.Equal("30", Label("GoldText"));
        Relaunch(7);
        Assert.False(Open("EveryDayPopup"));
        Assert.Equal(30, hDataManager.getInstance.iGold);

        // The star total over every size and stage, shown and reported on each visit.
        hDataManager.getInstance.iStageStars[1, 0] = 3;
        // Stars are indexed by size and stage. With 3 here and 2 at [6, 499], the total expected
        // below is 5.
        hDataManager.getInstance.iStageStars[6, 499] = 2;
        Player.Command("press StageSelectBt");
        // Returning from stage select reports the total 5 as 302|5|0, followed by three 300
        // messages that each carry 5.
        Assert.Contains("302|5|0 300|2|5 300|3|5 300|4|5", Sent("press BackBt"));
        Assert.Equal("5", Label("StarText"));

        // Each button, as the scene's button calls it.
        Assert.Equal("123|0|0 115|0|0", Sent("press MoreGameCall"));
        Assert.Equal("116|0|0", Sent("press RewardBt"));
        Assert.Equal("125|3|0", Sent("press InappPurchase3"));
        Player.Command("press ThreeSizeBtClick");
        Assert.True(Open("ThreeSizePopup"));
        Player.Command("press ThreeSizeBtClose");
        Assert.False(Open("ThreeSizePopup"));
        Player.Command("press SimulationbtClick");
        Assert.True(Open("ClasicPopup"));
        File.Delete(Path.Combine(Host.DataPath, "basicData.xml"));
        Player.Command("press SimulationClose");
        Assert.False(Open("ClasicPopup"));
        Assert.True(File.Exists(Path.Combine(Host.DataPath, "basicData.xml")));

        Player.Command("press OptionSlideBt");
        // Which of the two buttons shows is not fixed, so the test takes whichever is open and
        // expects 102 for YouTube and 101 for Facebook.
        string shown = Open("YoutubeBt") ? "YoutubeBt" : "FaceBookBt";
        Assert.Equal(shown == "YoutubeBt" ? "102|0|0" : "101|0|0", Sent("press " + shown));
        Assert.Equal("112|0|0", Sent("press ShareBt"));
        Assert.Equal("106|0|0", Sent("press ReviewBt"));
        Assert.Equal("111|7|0", Sent("press HelpBt"));
        Assert.False(Open("GDPRBt"));
        Player.Command("press OptionClose");
        // Closing slides the panel out; the options test shows it is still moving at 0.1 s and
        // gone by 0.4 s.
        Player.Command("wait 0.5");
        // The other of YouTube and Facebook on the next visit.
        Player.Command("press StageSelectBt");
        // Going through stage select reloads the menu, and on that visit the other social button
        // is the one shown.
        Player.Command("press BackBt");
        Player.Command("press OptionSlideBt");
        Assert.False(Open(shown));
        Player.Command("press OptionClose");
        Player.Command("wait 0.5");

        Player.Command("press GoogleSlideBt");
        Assert.Equal("104|0|0", Sent("press GooSignBt"));
        Assert.Equal("107|0|0", Sent("press AchievementViewBt"));
        Assert.Equal("108|0|0", Sent("press LeaderBoardViewBt"));
        Assert.Equal("121|0|0 109|0|0", Sent("press GoogleMultiLoadScene"));

        // The reward ad, once the phone has one loaded: one request, then off again.
        Host.SendMessageToObject("hNetworkMessage", "RewardAdLoaded", "");
        // After the ad-loaded message, the menu is reloaded through stage select before the button
        // is pressed.
        Player.Command("press StageSelectBt");
        Player.Command("press BackBt");
        Assert.Equal("509|0|0", Sent("press RewardADShow"));
        // A second press is refused because the single request turned the button back off.
        Assert.Contains("not interactable", Player.Command("press RewardADShow"));

        Player.Command("press StageSelectBt");
        // Stage select is scene 6.
        Assert.Equal(6, Host.ActiveScene);
    }

    [Theory]
    [InlineData(-1, 0, 0)]
    [InlineData(0, -1, 0)]
    [InlineData(0, 0, -1)]
    public void DailyRewardIsOfferedWhenTheStoredJoinDateIsNotToday(int years, int months, int days)
    {
        // Launching and pressing OK takes today's reward, so gold is 30 and the popup would not
        // come back unaided.
        Launch();
        Player.Command("press OKBt");
        // The date a previous launch stored.
        DateTime joined = DateTime.Now.AddYears(years).AddMonths(months).AddDays(days);
        string path = Path.Combine(Host.DataPath, "basicData.xml");
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        // These are the three fields in DataInfo/Data that hold the stored join date. The indexer
        // picks each child element by name.
        XmlNode data = doc.SelectSingleNode("DataInfo/Data");
        data["RecentJoinYear"].InnerText = joined.Year.ToString();
        data["RecentJoinMonth"].InnerText = joined.Month.ToString();
        data["RecentJoinDay"].InnerText = joined.Day.ToString();
        doc.Save(path);

        Relaunch();
        Assert.True(Open("EveryDayPopup"));
        Player.Command("press OKBt");
        // The total is the first reward plus the one offered again: 30 + 30 = 60.
        Assert.Equal(60, hDataManager.getInstance.iGold);
    }

    [Fact]
    public void BackKeyClosesTheTopmostPanelThenAsksToExit()
    {
        Launch();
        Player.Command("press GoogleSlideBt");
        Player.Command("press OptionSlideBt");
        // A result of -1 opens RewardPopup, and EveryDayPopup is still open from launch because OK
        // was never pressed.
        Host.SendMessageToObject("hNetworkMessage", "NativeRewardResult", "-1");
        Player.Command("press SimulationbtClick");
        Player.Command("press ThreeSizeBtClick");
        Player.Command("press ShopBtClick");
        // The panels are listed topmost first, in the reverse order of opening, with the daily
        // popup first.
        string[] order = { "EveryDayPopup", "ShopPopup", "ThreeSizePopup", "ClasicPopup", "RewardPopup", "OptionPanel", "GooglePanel" };
        for (int i = 0; i < order.Length; i++)
        {
            Player.Command("key Escape");
            // The wait lets the sliding panels finish closing before the checks.
            Player.Command("wait 0.3");
            Assert.False(Open(order[i]), order[i]);
            // Each Escape must close exactly one panel and leave every later one in the list open.
            Assert.All(order.Skip(i + 1), name => Assert.True(Open(name), name));
        }
        // Dismissing the daily popup with Escape still grants its 30 gold.
        Assert.Equal(30, hDataManager.getInstance.iGold);

        // With no panel left, Escape sends 121 and 122 and opens ExitPopup.
        Assert.Equal("121|0|0 122|0|0", Sent("key Escape"));
        Assert.True(Open("ExitPopup"));
        // Escape on ExitPopup closes it and sends 123 and 120, the same pair seen at launch.
        Assert.Equal("123|0|0 120|0|0", Sent("key Escape"));
        Assert.False(Open("ExitPopup"));
        Player.Command("press CloseAppBt");
        Assert.Contains("app Quit", Player.Command("press ExitYesBt"));
        Assert.True(Player.Ended);
    }

    [Theory]
    [InlineData(2, "2")]
    [InlineData(7, "0")]
    public void OptionsSlideAndTheSoundChoiceSurvivesANewLaunch(int language, string art)
    {
        Launch(language);
        Player.Command("press OptionSlideBt");
        // Right after the press the slide is still moving; 0.5 s later it rests at -400.
        Assert.InRange(SlideX("OptionSlide"), -399f, -1f);
        Player.Command("wait 0.5");
        Assert.Equal(-400f, SlideX("OptionSlide"));
        // Language 2 uses button art with suffix "2", and language 7 uses "0".
        Assert.Equal("musicOn" + art, Art("BGMBt"));
        Player.Command("press BGMBt");
        Player.Command("press EffectBt");
        Assert.False(Music.isPlaying);
        Assert.Equal(("musicOff" + art, "effectOff" + art), (Art("BGMBt"), Art("EffectBt")));
        // The options reward sends 116 with the short uuid and 99, unlike the menu's RewardBt,
        // which sends 116|0|0.
        Assert.Equal("116|" + hDataManager.getInstance.shortUUID + "|99", Sent("press OptionRewardBt"));
        Player.Command("press OptionClose");
        Player.Command("wait 0.1");
        Assert.InRange(SlideX("OptionSlide"), -399f, -1f);
        Player.Command("wait 0.3");
        Assert.False(Open("OptionPanel"));
        // The slide is put back at 0 after closing, so the next open starts from the closed
        // position.
        Assert.Equal(0f, Host.Find("OptionSlide").transform.localPosition.x);

        Relaunch(language);
        // Both switches stay off after a new launch, so the choice is stored.
        Assert.False(Music.isPlaying);
        Assert.False(SoundManager.GetIsEffect());
        Player.Command("press OptionSlideBt");
        Assert.Equal(("musicOff" + art, "effectOff" + art), (Art("BGMBt"), Art("EffectBt")));

        // Stage select's buttons and the pause menu's switch the same choice.
        Player.Command("press StageSelectBt");
        // Stage select's own options switch the same BGM flag, and turning it on restarts clip
        // "00".
        Player.Command("press OptionBt");
        Player.Command("press BGMBt");
        Assert.True(Music.isPlaying);
        Assert.Equal("00", Music.clip.name);
        Player.Command("press Stage 1");
        Player.Command("key Escape");
        PauseObject pause = UnityEngine.Object.FindObjectOfType<PauseObject>();
        // The pause menu picks its effect sprite by language, index 2 for code 2 and 0 otherwise,
        // matching the suffix in art. The Off sprite shows because effects are still off.
        Assert.Same(pause.OffEffectBtSprite[language == 2 ? 2 : 0], pause.EffectBt.GetComponent<Image>().sprite);
        Player.Command("press EffectBtClick");
        Player.Command("press BGMBtClick");
        Assert.False(Music.isPlaying);
        Relaunch(language);
        // These values come from the pause menu toggles: effects back on and music off.
        Assert.True(SoundManager.GetIsEffect());
        Assert.False(SoundManager.GetIsBGM());
    }

    [Fact]
    public void GooglePanelSlidesAndFollowsTheSignInResult()
    {
        Launch();
        Player.Command("press GoogleSlideBt");
        Player.Command("wait 0.5");
        Assert.Equal(-400f, SlideX("GoogleSlide"));
        // Suffix 0 is the art for language 0, which Launch uses by default.
        Assert.Equal("signIn0", Art("GooSignBt"));
        // A result of "1" switches the button to sign-out art, and "-1" switches it back.
        Host.SendMessageToObject("hNetworkMessage", "GoogleSignResult", "1");
        Assert.Equal("signOut0", Art("GooSignBt"));
        Player.Command("press GoogleClose");
        Player.Command("wait 0.5");
        Assert.False(Open("GooglePanel"));
        Assert.Equal(0f, SlideX("GoogleSlide"));

        Player.Command("press GoogleSlideBt");
        // The sign-in art is kept across closing and reopening the panel.
        Assert.Equal("signOut0", Art("GooSignBt"));
        Host.SendMessageToObject("hNetworkMessage", "GoogleSignResult", "-1");
        Assert.Equal("signIn0", Art("GooSignBt"));
    }

    [Theory]
    [InlineData(2, "title2", "6面全て合わせてください。", "ゲームを終了しますか。", "ゲームを終了し、リスタートしますか。",
        "お問い合わせいただいたことがないか\nご質問がまだ処理されていません", "ゴールドが足りません。\nゴールド購入画面に移動しますか ? ")]
    [InlineData(15, null, "6 kenarın hepsini eşleştir.", "Hükmen kaybetmek istiyor musun?", "Oyunu hükmen kaybedip yeniden başlatmak istiyor musun?",
        "Sorgulanma yapılmadı veya \nhenüz tedavi edilmedi.", "yeterli altın.\nGidip altın satın almak istiyorum ?")]
    [InlineData(16, null, "Match all 6 sides.", "Do you want to forfeit the game?", "Do you want to forfeit and restart the game?",
        "Either it hasn't been inquired or \nhasn't been treated yet.", "Not enough gold.\nWould you like to go and purchase gold?")]
    public void LabelsFollowTheLanguageCode(int language, string title, string mission, string exit, string retry, string reward, string goldLack)
    {
        Launch(language);
        // Codes 15 and 16 expect no title sprite, so the expected value is null.
        Assert.Equal(title, Art("Title"));
        Host.SendMessageToObject("hNetworkMessage", "NativeRewardResult", "-1");
        // One frame lets the reward popup fill in its text.
        Host.Frame();
        Assert.Equal(reward, Label("RewardText"));
        Player.Command("press SimulationbtClick");
        Assert.Equal(mission, Label("MissionText1"));
        Player.Command("press SimulationClose");
        Player.Command("press ThreeSizeBtClick");
        // Both practice popups share the MissionText1 label and the same mission text.
        Assert.Equal(mission, Label("MissionText1"));

        Player.Command("press MissionStartBtClick0");
        Player.Command("wait 0.5");
        Assert.Equal(mission, Label("MissionText"));
        Player.Command("key Escape");
        Player.Command("press RetryBt");
        Assert.Equal(retry, Label("RetryText"));
        Player.Command("press RetryPopupNo");
        Player.Command("press ExitBt");
        Assert.Equal(exit, Label("IngameExitText"));
        // The shortage question, as the result's continue button opens it.
        GameObject lack = Host.Find("GoldLackPopup");
        // The parent must be active too, or the popup stays inactive in the hierarchy. The frame
        // then lets it set its text.
        lack.transform.parent.gameObject.SetActive(true);
        lack.SetActive(true);
        Host.Frame();
        Assert.Equal(goldLack, Label("ContinueGoldLackText"));
    }

    [Fact]
    public void TermsBoxScrollsThroughItsParagraphs()
    {
        Environment.SetEnvironmentVariable("GAME_COUNTRY", "kr");
        // With country "kr" and language 1, launch stops at scene 1, the terms screen, instead of
        // the menu.
        Launch(1);
        Assert.Equal(1, Host.ActiveScene);
        Player.Command("wait 0.2");
        // TrimEnd ignores trailing whitespace in each line's label.
        string[] Shown() => new[] { 0, 1, 2 }.Select(i => Label("TermsLine" + i).TrimEnd()).ToArray();
        Assert.Equal(new[] { "Terms 1", "Terms 2", "Terms 3" }, Shown());
        // The second line sits at -400, which is one paragraph step.
        Assert.Equal(-400f, Host.Find("TermsLine1").GetComponent<RectTransform>().anchoredPosition.y);
        Player.Command("scroll TermsText 900");
        Assert.Equal(new[] { "Terms 2", "Terms 3", "Terms 4" }, Shown());
        // Scrolling past the top and waiting 3 s leaves the first three paragraphs shown with the
        // box back at y 0.
        Player.Command("scroll TermsText -1200");
        Player.Command("wait 3");
        Assert.Equal(new[] { "Terms 1", "Terms 2", "Terms 3" }, Shown());
        Assert.Equal(0f, Host.Find("TermsText").GetComponent<RectTransform>().anchoredPosition.y);
    }
}
