/*
 * Tests the Rooster update popup, the ad config and list fetch, the exit popup with its ad slot,
 * the more-games grid, and the HTTP, CSV, JSON and pool helpers. Server traffic is read from
 * Console output, which each test instance redirects into its own StringWriter and Dispose
 * restores. Popup visibility lives in static IsShow flags, so the constructor clears them before
 * every test. Serve swaps in a server with a chosen config file. ToMoreGames gets past the startup
 * update popup before opening the more-games scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PathologicalGames;
using Rooster;
using UnityEngine;
using Xunit;

public class RoosterTests : GameTest, IDisposable
{
    /// <summary>
    /// Captured once, when the class is first used and before any instance redirects Console, so
    /// Dispose can put the real output back.
    /// </summary>
    static readonly TextWriter stdout = Console.Out;
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with an empty capture.
    /// </summary>
    readonly StringWriter console = Capture();

    public RoosterTests()
    {
        // Static flags outlive a test; a leftover true would, for example, keep the update popup
        // hidden in the next test.
        RoosterPopupExit.IsShow = RoosterPopupUpdate.IsShow = false;
    }

    public void Dispose() => Console.SetOut(stdout);

    static StringWriter Capture()
    {
        var w = new StringWriter();
        Console.SetOut(w);
        return w;
    }

    static string Url => HTTPClientMain.Instance.url;
    const string Log = "GET /TA4JSiYaCRRD?DA0HSwkBOh4cAA===";

    bool Served(string request) => console.ToString().Contains("[AdServer] " + request);

    static void Serve(string config)
    {
        // A fresh temp folder holds the chosen config plus a copy of the default list file, so
        // only the config differs from the stock data. The client's base URL then points at a
        // server for that folder.
        var dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(dir, "TAgIWisWGg4aAGkACRNK.json"), config);
        File.Copy(Path.Combine(AdServer.DefaultDataFolder, "TAgIWisZAiYIFgE=.json"), Path.Combine(dir, "TAgIWisZAiYIFgE=.json"));
        HTTPClientMain.Instance.url = new AdServer(dir).Url;
    }

    /// <summary>
    /// The update popup shows by default shortly after start and holds the back key, so it is
    /// cancelled before the more-games scene loads.
    /// </summary>
    static void ToMoreGames() => Do("wait 0.1", "tap PopupUpdate OnCancel", "load MoreGames", "wait 0.1");

    static ItemAd Slot => Find("ItemAd")?.GetComponent<ItemAd>();

    [Theory]
    [InlineData("OnClickDownload", false)]
    [InlineData("OnCancel", false)]
    [InlineData("OnCancel", true)]
    public void NewerGameVersionOpensUpdatePopupWhoseButtonsHideItAndForcedCancelQuits(string button, bool forced)
    {
        Do("wait 0.1");
        Assert.Equal(Vector3.zero, Find("PopupUpdate").transform.position);
        Assert.Equal("A new version is out", Label("PopupUpdate/Message"));
        // Set on the shown popup's config before the tap; a quit is expected only from a forced
        // cancel.
        RoosterPopupUpdate.Instance.GameAd.gameConfig.forceUpdate = forced;
        Do("tap PopupUpdate " + button);
        Assert.Equal(button == "OnClickDownload", Logged("Application.OpenURL " + Url + "store/game1"));
        Assert.Equal(forced, Host.QuitRequested);
        // Hidden popups are parked at 1500 on every axis, while a popup that was never shown sits
        // at (1500, 1500, 0), as the next test checks.
        Assert.Equal(Vector3.one * 1500, Find("PopupUpdate").transform.position);
        Assert.False(RoosterPopupUpdate.IsShow);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(0, true)]
    public void UpdatePopupStaysHiddenForSameVersionOrUnderTheExitPopup(int version, bool exitShown)
    {
        RoosterAdManager.Instance.gameVersion = version;
        RoosterPopupExit.IsShow = exitShown;
        Do("wait 0.1");
        Assert.Equal(new Vector3(1500, 1500), Find("PopupUpdate").transform.position);
        Assert.False(RoosterPopupUpdate.IsShow);
    }

    [Fact]
    public void AdsLoadConfigThenListAndACachedListSkipsTheNetwork()
    {
        Do("wait 0.1");
        var text = console.ToString();
        // The list request's index is the upper bound, which proves the config was fetched first.
        // If the list request were missing, the bound of -1 would fail the check.
        Assert.InRange(text.IndexOf("GET /TAgIWisWGg4aAGkACRNK"), 0, text.IndexOf("GET /TAgIWisZAiYIFgE="));
        var ads = RoosterAdManager.Instance;
        Assert.Equal(12, ads.adConfig.timeChange);
        Assert.Equal(new[] { "ad1", "ad2" }, ads.gameList.Select(a => a._id));
        console.GetStringBuilder().Clear();
        bool done = false;
        // The list is already cached, so the callback runs before GetAds returns and the following
        // wait produces no request.
        ads.GetAds(() => done = true);
        Assert.True(done);
        Do("wait 0.1");
        Assert.False(Served(""));
    }

    [Theory]
    [InlineData("", false)]
    [InlineData("DRoBQg==", false)]
    [InlineData("{\"status\":false}", false)]
    [InlineData("not json", true)]
    public void AdsChainEndsWithoutAConfig(string config, bool error)
    {
        Do("wait 0.1");
        var ads = RoosterAdManager.Instance;
        // Clearing the list forces GetAds back to the network, against the server that Serve sets
        // up.
        ads.gameList = null;
        Serve(config);
        console.GetStringBuilder().Clear();
        bool done = false;
        ads.GetAds(() => done = true);
        Do("wait 0.2");
        Assert.True(Served("GET /TAgIWisWGg4aAGkACRNK"));
        Assert.False(Served("GET /TAgIWisZAiYIFgE="));
        Assert.False(done);
        Assert.Null(ads.gameList);
        // Every row stops after the config request, with no callback and no list, but only
        // malformed JSON logs a parse error.
        Assert.Equal(error, Logged("Error: OCksZyYoTkpMIksVRD4xOiQxExESDiUNCB8WDQ=="));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AdSlotShowsItsImageOrThePlaceholderOnAFailedDownload(bool broken)
    {
        ToMoreGames();
        if (broken)
        {
            RoosterAdManager.Instance.gameList[0].smallImageUrl = Url + "missing.png";
        }
        Do("key Escape", "wait 0.1");
        Assert.Equal(broken ? "DQoacQ0UAwI=" : Url + "blank.png", Slot.GetComponent<UITexture>().mainTexture.name);
    }

    [Fact]
    public void BackKeyOpensExitPopupWithAnAdLoggingViewsAndClicks()
    {
        ToMoreGames();
        Do("key Escape");
        Assert.Equal(Vector3.zero, Find("PopupExit").transform.localPosition);
        Assert.True(Served(Log + "BhcEWi0UAwI%3D&FxYdSw===FQYIWQ%3D%3D&FhwIXCMR=user1"));
        Assert.True(Served(Log + "BA4ASysR&BwoZTwMZ=ad1&FxYdSw===FQYIWQ%3D%3D"));
        Assert.True(Logged("Error: Coroutine 'MQoBQQsR' couldn't be started!"));
        // Tapping the ad and then its button is expected to log the click, open the ad's store
        // page and log a further request.
        Do("tap ItemAd", "tap ButtonAd");
        Assert.True(Served(Log + "BA4ASysR&BwoZTwMZ=ad1&FxYdSw===AAMETQE%3D"));
        Assert.True(Logged("Application.OpenURL " + Url + "store/ad1"));
        Assert.True(Served(Log + "AAMETQE8ACIUDFomBRsA&FxYdSw===AAMETQE%3D"));
    }

    [Fact]
    public void UpdatePopupFromTheStartStaysUpAcrossScenesAndHoldsTheBackKeyUntilCancelled()
    {
        Do("tap Loading GotoMenu", "wait 0.1");
        Assert.Equal(Vector3.zero, Find("PopupUpdate").transform.position);
        // While the update popup is up, Escape in the new scene must not open the exit popup.
        Do("load MoreGames", "key Escape");
        Assert.Equal(Vector3.zero, Find("PopupUpdate").transform.position);
        Assert.Null(Slot);
        Do("tap PopupUpdate OnCancel", "key Escape");
        Assert.Equal(Vector3.zero, Find("PopupExit").transform.localPosition);
    }

    [Theory]
    [InlineData("OnClickTry")]
    [InlineData("OnClickExit")]
    [InlineData("OnClickCancel")]
    public void ExitPopupTryOpensTheAdExitQuitsCancelHides(string button)
    {
        ToMoreGames();
        Do("key Escape", "tap PopupExit " + button);
        // Each button's effect is expected only in its own row, and Try must both log the request
        // and open the ad.
        Assert.Equal(button == "OnClickTry", Served(Log + "AAMETQE8ACIUDFomBRsA") && Logged("Application.OpenURL " + Url + "store/ad1"));
        Assert.Equal(button == "OnClickExit", Host.QuitRequested);
        Assert.Equal(button == "OnClickCancel", Slot == null && !RoosterPopupExit.IsShow);
    }

    [Fact]
    public void AdSlotShowsTheNextAdEachTimeItOpensAndWraps()
    {
        ToMoreGames();
        var ids = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            Do("key Escape");
            ids.Add(Slot.gameAd._id);
            Do("tap PopupExit OnClickCancel");
        }
        Assert.Equal(new[] { "ad1", "ad2", "ad1" }, ids);
        Assert.Equal(1, PlayerPrefs.GetInt("CgEJSxI0Cg==1"));
    }

    [Fact]
    public void AdSlotOpenedBeforeTheListWaitsForItAndTryDoesNothing()
    {
        ToMoreGames();
        var ads = RoosterAdManager.Instance;
        ads.gameList = null;
        // With no list yet, the slot holds no ad and Try has nothing to open. LoadAd later fills
        // the already open slot without reopening it.
        Do("key Escape", "tap PopupExit OnClickTry");
        Assert.Null(Slot.gameAd);
        Assert.False(Logged("Application.OpenURL"));
        ads.LoadAd();
        Do("wait 0.1");
        Assert.Equal("ad1", Slot.gameAd._id);
    }

    [Fact]
    public void MoreGamesFillTheGridAndAnItemLogsAndOpensItsLink()
    {
        ToMoreGames();
        var grid = Find("Grid").transform;
        Assert.Equal(new[] { "More Game One", "More Game Two" }, new[] { 0, 1 }.Select(i => grid.GetChild(i).Find("Name").GetComponent<UILabel>().text));
        Assert.Equal(new Vector3(200, 0), grid.GetChild(1).localPosition);
        Assert.Equal(Url + "blank.png", grid.GetChild(0).Find("Icon").GetComponent<UITexture>().mainTexture.name);
        Assert.True(Served(Log + "DgAfSw0UAwI%3D&FxYdSw===FQYIWQ%3D%3D"));
        Do("tap Item(Clone)");
        Assert.True(Served(Log + "AAMETQE0Ci4CKEETATEEAxE%3D&BwoZTwMZ=more1&FxYdSw===AAMETQE%3D"));
        Assert.True(Logged("Application.OpenURL " + Url + "store/more1"));
        Do("tap MoreGames OnClickBack");
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void HttpClientGetsAndPostsWithOrWithoutTheBaseUrl()
    {
        var http = HTTPClientMain.Instance;
        var data = HTTPData.CreateData(new[] { "k" }, new[] { "v" });
        var got = new string[4];
        http.GET("TAgIWi0UAwIlC0gOSw==", r => got[0] = r.json);
        http.GETFullUrl(Url + "TAgIWisWGg4aAGkACRNK", data, r => got[1] = r.json);
        http.POST("TAgIWisWGg4aAGkACRNK", data, r => got[2] = r.json);
        http.POSTFullUrl("http://127.0.0.1:1/", null, r => got[3] = r.json);
        Do("wait 0.1");
        Assert.True(Served("GET /TAgIWisWGg4aAGkACRNK?k=v") && Served("POST /TAgIWisWGg4aAGkACRNK"));
        Assert.Contains("A new version", got[0]);
        // The concatenation only shows that at least one of the two responses holds the config.
        Assert.Contains("timeChange", got[1] + got[2]);
        Assert.Null(got[3]);
    }

    [Fact]
    public void HttpDataMismatchedKeysGiveNoDataAndGenerateUrlJoinsPairs()
    {
        // Unequal key and value counts, in either direction, give an empty dictionary; an empty
        // dictionary still yields a lone "?".
        Assert.Empty(HTTPData.CreateData(new[] { "a" }, new[] { "1", "2" }));
        Assert.Empty(HTTPData.CreateData(new[] { "a", "b" }, new[] { "1" }));
        Assert.Equal("?a=1&b=2", HTTPData.GenerateURL(HTTPData.CreateData(new[] { "a", "b" }, new[] { "1", "2" })));
        Assert.Equal("?", HTTPData.GenerateURL(new Dictionary<string, string>()));
    }

    [Fact]
    public void CsvReaderSplitsQuotedFieldsAndUndoublesQuotes()
    {
        var grid = CSVReader.SplitCsvGrid("a,\"b,c\"\n\"say \"\"hi\"\"\",d,e");
        // The first index is the column. Two lines of at most three fields give a 4 by 3 grid, one
        // column and one row beyond the data, and line one's missing third field stays null.
        Assert.Equal(new[] { 4, 3 }, new[] { grid.GetLength(0), grid.GetLength(1) });
        Assert.Equal(new[] { "a", "b,c", null, "say \"hi\"", "d", "e" }, new[] { grid[0, 0], grid[1, 0], grid[2, 0], grid[0, 1], grid[1, 1], grid[2, 1] });
        CSVReader.DebugOutputGrid(grid);
        Assert.True(Logged("a|b,c||\nsay \"hi\"|d|e|\n"));
    }

    [Fact]
    public void JsonUtilsParsesAssetsAndStringsAndExports()
    {
        Resources.Register("cfg", new TextAsset("{\"timeChange\":5}"));
        Assert.Equal(5, JsonUtils.ParserDataFromTxtFile<AdConfig>("cfg").timeChange);
        Assert.Equal("{\"timeChange\":5}", JsonUtils.ParserContentDataToText("cfg"));
        Assert.Equal("x", JsonUtils.ParserDataFromJsonString<AdConfig>("{\"displayType\":\"x\"}").displayType);
        Assert.Equal("{\"timeChange\":2,\"displayType\":\"y\"}", JsonUtils.ExportDataString(new AdConfig { timeChange = 2, displayType = "y" }));
        Assert.Throws<NullReferenceException>(() => JsonUtils.ParserDataFromTxtFile<AdConfig>("none"));
        Assert.Throws<NullReferenceException>(() => JsonUtils.ParserContentDataToText("none"));
    }

    [Fact]
    public void PoolSpawnsByNameOrPrefabReusingDespawnedOnesAndDespawnsLater()
    {
        Do("load " + Game.Level);
        var prefab = PoolManager.Pools[PoolUtils.POOL_KEY].prefabs.Find(p => p.name == "OC0ITwco");
        var first = PoolUtils.Spawn("OC0ITwco", Vector3.one, Quaternion.identity);
        Assert.Equal(Vector3.one, first.position);
        PoolUtils.Despawn(first);
        Assert.False(first.gameObject.activeSelf);
        Assert.Same(first, PoolUtils.Spawn(prefab, Vector3.zero, Quaternion.identity));
        // The typed overload gives null for this prefab but finds a BulletBoss on the other named
        // one.
        Assert.Null(PoolUtils.Spawn<BulletBoss>(prefab, Vector3.zero, Quaternion.identity));
        Assert.NotNull(PoolUtils.Spawn<BulletBoss>("OC0YQgYQGjouCl0SVg==", Vector3.zero, Quaternion.identity));
        // A despawn delayed by one second: still active at 0.9 s, inactive after a further 0.2 s.
        PoolUtils.Despawn(first, 1);
        Do("wait 0.9");
        Assert.True(first.gameObject.activeSelf);
        Do("wait 0.2");
        Assert.False(first.gameObject.activeSelf);
    }
}
