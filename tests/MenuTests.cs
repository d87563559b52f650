/*
 * Checks the main menu's first-launch values, the sound and music toggles, the scene and service
 * buttons, the quit prompt and the remove-ads purchase. Tap clears the host log before each
 * button, so Logged sees only that tap's output. LoadMenu reloads the menu with a chosen clearData
 * flag to test launches after the first.
 */
using OnePF;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    const string SoundOn = "MCA4YC4qISk=", SoundOff = "MCA4YC4qISEq", MusicOn = "Ljo+ZykqISk=", MusicOff = "Ljo+ZykqISEq";

    static void Tap(string method)
    {
        Host.Logs.Clear();
        Do("tap Menu " + method);
    }

    static void LoadMenu(bool clearData = false)
    {
        // clearData is set right after the load is applied and before any wait, so it is in place
        // when the menu's start-up reads it. The short wait then lets that start-up run.
        Application.LoadLevel(Game.Menu);
        Host.ApplyPendingLoad();
        Find("Menu").GetComponent<MenuManager>().clearData = clearData;
        Do("wait 0.03");
    }

    [Fact]
    public void FirstLaunchGivesTheStartingValuesWithSoundAndMusicOn()
    {
        ToMenu();
        // These are the starting values a first launch stores; ClearData expects the same coin and
        // maxWorld values back.
        foreach (var (key, value) in new[] { ("life", 2), ("kame", 2), ("power", 100), ("coin", 100), ("maxWorld", 1), ("sound", 1), ("music", 1) })
        {
            Assert.Equal(value, PlayerPrefs.GetInt(key));
        }
        Assert.Equal(SoundOn, Sprite("Menu/ButtonSound"));
        Assert.Equal(MusicOn, Sprite("Menu/ButtonMusic"));
        Assert.True(Logged("Audio Music: play menu (loop)"));
    }

    [Fact]
    public void LaterLaunchKeepsTheSavedValuesAndStaysSilentWithMusicOff()
    {
        ToMenu();
        PlayerPrefs.SetInt("coin", 500);
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetInt("music", 0);
        // Cleared so that the missing music play below refers only to the reload.
        Host.Logs.Clear();
        LoadMenu();
        Assert.Equal(500, PlayerPrefs.GetInt("coin"));
        Assert.Equal(SoundOff, Sprite("Menu/ButtonSound"));
        Assert.Equal(MusicOff, Sprite("Menu/ButtonMusic"));
        Assert.False(Logged("Audio Music: play"));
    }

    [Fact]
    public void ClearDataWipesTheSavedValuesBackToTheStart()
    {
        ToMenu();
        PlayerPrefs.SetInt("coin", 500);
        PlayerPrefs.SetInt("maxWorld", 3);
        LoadMenu(true);
        Assert.Equal(100, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("maxWorld"));
    }

    [Fact]
    public void SoundToggleSwitchesOffThenOnAndOffSilencesTheClick()
    {
        ToMenu();
        Tap("OnClickSound");
        Assert.Equal(SoundOff, Sprite("Menu/ButtonSound"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        // The first tap switched sound off, so this second tap's click must make no one-shot
        // sound, even though the tap switches sound back on.
        Tap("OnClickSound");
        Assert.False(Logged("one shot"));
        Assert.Equal(SoundOn, Sprite("Menu/ButtonSound"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void MusicToggleStopsTheMusicThenPlaysItAgain()
    {
        ToMenu();
        Tap("OnClickMusic");
        Assert.Equal(MusicOff, Sprite("Menu/ButtonMusic"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.True(Logged("Audio Music: stop menu"));
        Assert.False(Logged("Audio Music: play"));
        Tap("OnClickMusic");
        Assert.Equal(MusicOn, Sprite("Menu/ButtonMusic"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(Logged("Audio Music: play menu (loop)"));
    }

    [Theory]
    [InlineData("OnClickPlay", "Map")]
    [InlineData("OnClickShop", "Shop")]
    public void PlayAndShopOpenTheirScenes(string button, string root)
    {
        ToMenu();
        Tap(button);
        // The old scene is replaced, not stacked, so the menu root must be gone.
        Assert.NotNull(Find(root));
        Assert.Null(Find("Menu"));
    }

    [Theory]
    [InlineData("OnClickLeaderBoard", "[GPS] AuthenticateAndShowLeaderBoard")]
    [InlineData("OnClickFreeCoin", "[RenbeDor] BF.InviteFB")]
    public void LeaderboardAndFreeCoinsCallTheirServices(string button, string log)
    {
        ToMenu();
        Tap(button);
        Assert.True(Logged(log));
    }

    [Theory]
    [InlineData("OnClickYes", true)]
    [InlineData("OnClickNo", false)]
    public void BackKeyAsksBeforeQuitting(string answer, bool quits)
    {
        ToMenu();
        Do("key Escape", "wait 0.5");
        Assert.Equal("JjckekoyLyop", Label("PopupConfirm/Fade/Panel/Title"));
        Assert.Equal(Vector3.zero, Find("Panel").transform.localPosition);
        Do("tap PopupConfirm " + answer, "wait 0.5");
        // Yes requests a quit and No does not; either way the popup's fade layer is removed.
        Assert.Equal(quits, Host.QuitRequested);
        Assert.Null(Find("Fade"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RemoveAdsChangesThingsOnlyWhenPaid(bool paid)
    {
        ToMenu();
        if (paid)
        {
            // Only the paid row primes a successful purchase. The purchase request is logged in
            // both rows, but the removeAds flag and the banner hiding follow only a success.
            OpenIAB.SucceedNextPurchase();
        }
        Tap("OnClickRemoveAds");
        Assert.True(Logged("[OpenIAB] purchaseProduct EQoAQRwQMQYI"));
        Assert.Equal(paid, PlayerPrefs.GetInt("removeAds") == 1);
        Assert.Equal(paid, Logged("[Admob] banner hidden"));
    }
}
