/*
 * Runs the game Player against a local file server that serves a copy of the feeds folder, then
 * checks what the more-games, cross-promotion and topic-push code downloads, saves and shows. Each
 * test that needs feeds calls Serve before Player.Launch; Serve can first edit feed text, then
 * starts the server and points both Host.HttpRedirect and the GAME_PROMO_SERVER variable at it.
 * The tests then read server.Requests, files under Host.DataPath or Host.CachePath, and the
 * MoreManager and CrossManager singletons. Dispose stops the server before the base teardown.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>More games, cross promotion and the push topic feed, against the promotion file server
/// (stubs/FileServer) serving a copy of feeds/: the Player, as the phone, names its feeds at start-up,
/// and every host the code fixes is mapped to the server.</summary>
public class PromotionTests : GameTest
{
    /// <summary>
    /// This game's own package id, written into the deny lists and passed as the cross feed's own
    /// package so its entry is left out.
    /// </summary>
    const string Own = "com.velrovo.cubepuzzle";
    /// <summary>
    /// Stays null in tests that never call Serve, such as the play-count test, which is why Dispose
    /// uses the null-conditional call.
    /// </summary>
    FileServer server;

    public override void Dispose()
    {
        server?.Dispose();
        base.Dispose();
    }

    /// <summary>Serves a copy of feeds/, each edit a text replacement in one of its files.</summary>
    void Serve(params (string file, string from, string to)[] edits)
    {
        // Every file keeps its relative path under DataDir/www, so the edits below change only the
        // copy and leave the feeds folder unchanged.
        string source = Path.Combine(AppContext.BaseDirectory, "feeds");
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            string copy = Www(Path.GetRelativePath(source, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            // File.Copy without overwrite throws if the target already exists, so Serve can run
            // only once per data directory.
            File.Copy(file, copy);
        }
        foreach (var (file, from, to) in edits)
        {
            string text = File.ReadAllText(Www(file));
            // If the expected text is missing, the test fails here instead of Replace quietly
            // leaving the feed unedited; Replace changes every occurrence.
            Assert.Contains(from, text);
            File.WriteAllText(Www(file), text.Replace(from, to));
        }
        // The server's root is the www copy, so a request path such as /more/g05.png maps to
        // www/more/g05.png.
        server = new FileServer(Www(""));
        Host.HttpRedirect = server.Address;
        Environment.SetEnvironmentVariable("GAME_PROMO_SERVER", server.Address);
    }

    /// <summary>
    /// Www("") gives the www root itself, which Serve uses as the server root.
    /// </summary>
    string Www(string file) => Path.Combine(DataDir, "www", file);

    /// <summary>
    /// Downloaded icons and images are observed only through files written under the game's data
    /// path.
    /// </summary>
    static bool Saved(string file) => File.Exists(Path.Combine(Host.DataPath, file));

    /// <summary>
    /// Files on disk and the running server survive the reset, so the second launch sees what the
    /// first one saved. The launch output is returned so tests can look for the scene line.
    /// </summary>
    static string Relaunch()
    {
        Host.ResetWorld();
        return Player.Launch();
    }

    [Fact]
    public void MoreGamesScreenShowsTwelveDownloadedGamesWithTheInstalledOneDimmed()
    {
        Environment.SetEnvironmentVariable("GAME_INSTALLED", "com.example.game03");
        Serve();
        Player.Launch();
        Assert.Contains("scene 2 MoreGames", Player.Command("press MoreGameCall"));

        // The twelve buttons are compared after sorting their packages, so the test does not
        // depend on the order the screen lays them out.
        MoreButton[] games = Enumerable.Range(0, 12).Select(i => Host.Find("GameOnClick" + i).GetComponent<MoreButton>()).ToArray();
        Assert.Equal(Enumerable.Range(1, 12).Select(i => "com.example.game" + i.ToString("00")), games.Select(g => g.packageInfo).OrderBy(p => p));
        foreach (MoreButton game in games)
        {
            bool installed = game.packageInfo == "com.example.game03";
            Assert.Equal(installed, game._imgGotIt.enabled);
            Assert.Equal(installed ? 0.2941f : 1f, game._imgIcon.color.a, 3);
            Assert.Equal(32, game._imgIcon.sprite.texture.width);
        }
        // Pressing a game sends device message 103 carrying that button's package.
        Assert.Contains("device 103|" + games[0].packageInfo + "|99", Player.Command("press GameOnClick0"));
        Assert.Contains("device 115|0|0", Player.Command("press MoreOnClick"));
        Assert.Contains("scene 3 Main", Player.Command("press StartOnClick"));

        // The image host is mapped to the server, so c1.png comes from www/cross and is saved by
        // file name. The missing file saves nothing.
        Say("send ImageLoader Start_ImageLoad http://cdn.example/cross/c1.png");
        Say("send ImageLoader Start_ImageLoad http://cdn.example/cross/missing.png");
        Say("wait 0.1");
        Assert.Equal(File.ReadAllBytes(Www("cross/c1.png")), File.ReadAllBytes(Path.Combine(Host.DataPath, "c1.png")));
        Assert.False(Saved("missing.png"));
    }

    [Theory]
    [InlineData("us", "12", true)]
    [InlineData("jp", "13 14", true)]
    [InlineData("kr", "12 13 14", true)]
    [InlineData("none", "", false)]
    public void MoreGamesKeepsTheGamesForTheCountryAndNeedsTwelve(string country, string restricted, bool ready)
    {
        Environment.SetEnvironmentVariable("GAME_COUNTRY", country);
        Serve();
        Player.Launch();

        // Only icons for the country's games are saved. For example, "jp" saves g13 and g14 but
        // not g12, while "none" saves none of the three and leaves the view not ready.
        foreach (string game in new[] { "12", "13", "14" })
        {
            Assert.Equal(restricted.Split(' ').Contains(game), Saved("g" + game + ".png"));
        }
        Assert.True(Saved("g11.png"));
        // The feed entries served under /more/own and /more/noid are never fetched.
        Assert.DoesNotContain(server.Requests, r => r.StartsWith("/more/own") || r.StartsWith("/more/noid"));
        Assert.Equal(ready, MoreManager.Instance.isMoreViewOk());
    }

    [Fact]
    public void AnIconThatDoesNotDecodeIsDeletedAndOnlyItIsFetchedAgain()
    {
        Serve();
        // The good icon bytes are kept so the file can be restored before the relaunch.
        byte[] good = File.ReadAllBytes(Www("more/g05.png"));
        File.WriteAllText(Www("more/g05.png"), "not an image");
        Player.Launch();
        Assert.False(Saved("g05.png"));
        Assert.True(Saved("g04.png"));
        Assert.False(MoreManager.Instance.isMoreViewOk());

        File.WriteAllBytes(Www("more/g05.png"), good);
        // Requests made before the relaunch are skipped, so only the relaunch's fetches are
        // checked.
        int asked = server.Requests.Count;
        Assert.Contains("scene 2 MoreGames", Relaunch());
        // Of the more-games paths, only the deleted icon is requested again; the others come from
        // the files saved on the first launch.
        Assert.Equal(new[] { "/more/g05.png" }, server.Requests.Skip(asked).Where(r => r.StartsWith("/more/")));
        Assert.Contains("scene 3 Main", Player.Command("key Escape"));
    }

    [Fact]
    public void ADenyListNamingThisGameStopsBothFeeds()
    {
        Environment.SetEnvironmentVariable("GAME_CROSS_KIND", "0");
        // The "empty" value is replaced by a pipe list that names this game. The same edit goes
        // into both feeds.
        var deny = ("\"DENY_APPID\": \"empty\"", "\"DENY_APPID\": \"com.other|" + Own + "\"");
        Serve(("more.json", deny.Item1, deny.Item2), ("cross.json", deny.Item1, deny.Item2));
        Player.Launch();

        // The cross feed is still fetched, but no image is downloaded from either feed.
        Assert.Contains("/cross.json", server.Requests);
        Assert.DoesNotContain(server.Requests, r => r.EndsWith(".png"));
        Assert.False(MoreManager.Instance.isMoreViewOk());
    }

    [Fact]
    public void ACrossManagerMadeOnFirstUseCountsOnePlay()
    {
        // Neither Serve nor Launch runs here: the manager is created by this first access to
        // Instance, and its count is 1.
        Assert.Equal(1, CrossManager.Instance.getPlayCnt());
    }

    [Fact]
    public void CrossPopupShowsTheNotifyFeedsImagesAndSendsTheirPackages()
    {
        // With RATE set to 0, the popup stays hidden on the first launch and shows on the
        // relaunch, when the play count is 2.
        Serve(("more.json", "\"RATE\": 100", "\"RATE\": 0"));
        Player.Launch();
        Assert.False(Host.Find("CrossPopup").activeSelf);
        Assert.Contains("/ElranexExtNotify/ExtNotify.aspx", server.Requests);

        Assert.Contains("scene 3 Main", Relaunch());
        Assert.Equal(2, CrossManager.Instance.getPlayCnt());
        GameObject popup = Host.Find("CrossPopup");
        Assert.True(popup.activeSelf);
        Image image = Host.Find("CrossOnClick").GetComponent<Image>();
        Assert.Equal(36, image.sprite.texture.width);
        Assert.Equal(new Vector2(720f, 1200f), image.rectTransform.sizeDelta);

        // The popup stays open after its image is pressed; only Escape closes it.
        Assert.Contains("device 103|com.example.game02|99", Player.Command("press CrossOnClick"));
        Assert.True(popup.activeSelf);
        Player.Command("key Escape");
        Assert.False(popup.activeSelf);
    }

    [Theory]
    [InlineData("kr", "com.example.game04 com.example.game05")]
    [InlineData("us", "com.example.game04 com.example.game06")]
    [InlineData("", "com.example.game04")]
    public void CrossFeedKeepsTheGamesForTheCountryAndSkipsThisGame(string country, string packages)
    {
        Serve();
        Player.Launch();
        // The country is set after launch but before the native message, so the cross feed is
        // filtered by this value.
        PlayerPrefs.SetString("CDN_CROSS_COUNTRY", country);
        CrossManager.Instance.setCrossCDNEnable(true);
        // The pipe-separated message carries this game's package and the served cross.json
        // address.
        Host.SendMessageToObject("CrossManager", "NativeCrossSet", "AOS_PACKAGE|png|IMG_URL_720|0|" + Own + "|" + server.Address + "/cross.json|1");
        Player.Command("wait 0.2");

        CrossManager cross = CrossManager.Instance;
        // "kr" keeps game04 and game05, "us" keeps game04 and game06, and an empty country keeps
        // only game04. This game's entry is never listed.
        Assert.Equal(packages, string.Join(" ", Enumerable.Range(0, cross.getCrossCnt()).Select(cross.getCrossPackage)));
        Assert.True(Saved("c1.png"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TopicFeedIsCachedUnlessTheAnswerIsEmpty(bool empty)
    {
        Serve();
        string feed = Www("Firebase_Topic_Push/firebase_topic_push.json");
        if (empty)
        {
            File.WriteAllText(feed, string.Empty);
        }
        Player.Launch();

        string cached = Path.Combine(Host.CachePath, "topic_push.json");
        Assert.Equal(!empty, File.Exists(cached));
        // When the answer is not empty, the cached file must match the served feed byte for byte
        // as text.
        Assert.True(empty || File.ReadAllText(cached) == File.ReadAllText(feed));
    }
}
