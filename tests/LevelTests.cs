/*
 * Drives whole levels through action strings and checks what they leave behind: scene objects,
 * saved PlayerPrefs, pooled bullets and host log lines. Each test enters a level with ToLevel and
 * runs its actions in order through Do. It then reads state: Spawned counts pooled objects by name
 * prefix, Active and Fill read objects by path, and Logged searches the host's log. A timed event
 * is usually pinned between two waits, with one assertion before it and one after it.
 */
using Rooster;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Prefix shared by every boss bullet name in the pool; Spawned(Bullet) counts all kinds
    /// together, and the tests append a suffix to count one kind.
    /// </summary>
    const string Bullet = "OC0YQgYQGjouCl0S";

    /// <summary>
    /// Looks only at direct children of Pool and counts those that are active and whose name starts
    /// with the prefix, so inactive pooled objects add nothing.
    /// </summary>
    static int Spawned(string name)
    {
        var pool = Find("Pool").transform;
        int n = 0;
        for (int i = 0; i < pool.childCount; i++)
        {
            var t = pool.GetChild(i);
            n += t.gameObject.activeSelf && t.name.StartsWith(name) ? 1 : 0;
        }
        return n;
    }

    static bool Active(string path) => Child(path).activeSelf;

    static float Fill() => Child("ODokcw==/Kx8vQRkG(Clone)/Bar").GetComponent<UISprite>().fillAmount;

    static void KillBoss()
    {
        ToLevel(1, 4);
        HitBossToDeath();
    }

    /// <summary>
    /// Five hits spaced 0.6 s apart, each past the half-second gap a hit needs before it counts
    /// again; at 0.2 per counted hit the bar goes 1 − 5 × 0.2 = 0.
    /// </summary>
    static void HitBossToDeath()
    {
        Do("hit Boss BoxFighting", "wait 0.6", "hit Boss BoxFighting", "wait 0.6", "hit Boss BoxFighting", "wait 0.6", "hit Boss BoxFighting", "wait 0.6", "hit Boss BoxFighting");
    }

    [Fact]
    public void LevelLoadsItsPrefabRequestsAdsAndHandsMusicToItsLoop()
    {
        ToLevel(1, 2);
        Assert.NotNull(Find("LwobSwY=1-2(Clone)"));
        Assert.True(Logged("[Admob] interstitial loaded"));
        Assert.True(Logged("[Admob] video loaded"));
        Assert.True(Logged("Audio Music: play MBsMSQ8qLw=="));
        // The loop track starts between 20.7 and 21.0 s after the level tap: it is absent after
        // 20.7 s and logged with "(loop)" 0.3 s later.
        Do("wait 20.7");
        Assert.False(Logged("MBsMSQ8qLA=="));
        Do("wait 0.3");
        Assert.True(Logged("Audio Music: play MBsMSQ8qLA== (loop)"));
    }

    [Fact]
    public void BossLevelSetsUpItsUiHpBarCameraAndBoss()
    {
        ToLevel(1, 4);
        Assert.Equal(new Vector3(0, 4), Find("ODokcw==").transform.localPosition);
        Assert.Equal(new Vector3(0.92f, -2.96f), Child("ODokcw==/Kx8vQRkG(Clone)").transform.localPosition);
        Assert.Equal(new Vector3(-0.02f, -0.13f, 10), Find("Mw4DSwYhBwoJFw==").transform.localPosition);
        Assert.Equal(-1.55f, Find("Camera").GetComponent<SmoothFollow>().offset.y);
        Assert.Same(Find("Boss").GetComponent<BossTenshinhan>(), LevelManager.Instance.BossTenshinhan);
        Assert.True(Logged("Audio Music: play IQAeXTU0"));
        // The same bracket for the boss music: its loop starts between 18.1 and 18.3 s.
        Do("wait 18.1");
        Assert.False(Logged("IQAeXTU3"));
        Do("wait 0.2");
        Assert.True(Logged("Audio Music: play IQAeXTU3 (loop)"));
    }

    [Fact]
    public void PauseOpensTheSettingsPopup()
    {
        ToLevel(1, 1);
        Do("tap ButtonPause OnClick", "wait 0.2");
        Assert.True(Active("UI/UIRoot/PopupSettings/Panel"));
        Assert.False(Active("Controller/JoyStick"));
        Assert.Equal(0, Time.timeScale);
        // The test expects reloading the level scene to bring timeScale back from 0 to 1.
        Do("load Lg4EQC0UAwI/BksPAQ==");
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("UI ShowPopupVictory", "ButtonPause OnClick")]
    [InlineData("Controller EndLevel", "ButtonPause OnClick")]
    [InlineData("ButtonPause OnClick", "UI ShowPopupDefeat")]
    public void PauseIsIgnoredWithAPopupOpenOrAfterGameOver(string first, string then)
    {
        // Each case first opens a popup or ends the game and then tries the other action, so the
        // settings panel must stay closed and timeScale stay 1.
        ToLevel(1, 1);
        Do("tap " + first, "tap " + then, "wait 0.3");
        Assert.False(Active("UI/UIRoot/PopupSettings/Panel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BossAttacksLoopThroughItsSkills()
    {
        ToLevel(1, 4);
        // Counts are checked at 2.2, 4.7, 6.7, 9.7 and 12.2 s. The first kind still shows 4 at 9.7
        // s and then 5 at 12.2 s, as the loop comes back to it.
        Do("wait 2.2");
        Assert.Equal(4, Spawned(Bullet + "Vg=="));
        Assert.Equal(0, Spawned(Bullet + "UA=="));
        Do("wait 2.5");
        Assert.Equal(8, Spawned(Bullet + "UA=="));
        Assert.Equal(0, Spawned(Bullet + "UQ=="));
        Do("wait 2");
        Assert.Equal(8, Spawned(Bullet + "UQ=="));
        Assert.Equal(0, Spawned(Bullet + "Vw=="));
        Do("wait 3");
        Assert.Equal(2, Spawned(Bullet + "Vw=="));
        Assert.Equal(4, Spawned(Bullet + "Vg=="));
        Do("wait 2.5");
        Assert.Equal(5, Spawned(Bullet + "Vg=="));
    }

    [Fact]
    public void BossHitsCountOncePerHalfSecondOnTheHpBar()
    {
        ToLevel(1, 4);
        // Two hits in the same instant count once, giving 1 − 0.2 = 0.8; a bullet hit 0.6 s later
        // counts as well, giving 0.6. The third argument compares to three decimal places.
        Do("hit Boss BoxFighting", "hit Boss BoxFighting");
        Assert.Equal(0.8f, Fill(), 3);
        Do("wait 0.6", "hit Boss BulletPlayer");
        Assert.Equal(0.6f, Fill(), 3);
    }

    [Fact]
    public void BossDeathClearsBulletsEndsTheGameAndOpensFinishBossAfterTwoSeconds()
    {
        // The boss dies while its skill 3 jump is pending, whose end would spawn two bullets.
        ToLevel(1, 4);
        Do("wait 6");
        HitBossToDeath();
        Assert.Equal(0, Fill());
        Assert.Equal(0, Spawned(Bullet));
        Assert.False(Active("Controller/JoyStick"));
        // The UI root stays hidden until between 1.9 and 2.1 s after the killing hit, when
        // PopupFinishBoss shows and the Boss object is gone.
        Do("wait 1.9");
        Assert.False(Active("UI/UIRoot"));
        Do("wait 0.2");
        Assert.True(Active("UI/UIRoot/PopupFinishBoss"));
        Assert.Null(Find("Boss"));
        Assert.Equal(0, Spawned(Bullet));
    }

    [Fact]
    public void FinishBossShowsStarsSavesTheRewardAndReceiveOpensVictoryAndTheNextWorldAndASecondKillOpensVictory()
    {
        KillBoss();
        Do("wait 2.1");
        // After 2.1 s the stars up to Star3 are shown and Star4 is not, and Star3 carries a
        // TweenAlpha.
        Assert.True(Active("PopupFinishBoss/Star3"));
        Assert.False(Active("PopupFinishBoss/Star4"));
        Assert.Equal(1, Child("PopupFinishBoss/Star2").GetComponent<UIWidget>().color.a);
        Assert.NotNull(Child("PopupFinishBoss/Star3").GetComponent<TweenAlpha>());
        Assert.Equal(1, PlayerPrefs.GetInt("EQoyRQMZAjgOCl0S3"));
        // A first tap on receive does not open Victory yet. After 3.6 s more, ButtonTouch sits at
        // y −293 and the same tap closes the popup, opens Victory and raises maxWorld from 1 to 2.
        Do("tap PopupFinishBoss OnClickRecieve");
        Assert.False(Active("UI/UIRoot/PopupVictory"));
        Do("wait 3.6");
        Assert.Equal(-293, Child("PopupFinishBoss/ButtonTouch").transform.localPosition.y, 3);
        Do("tap PopupFinishBoss OnClickRecieve");
        Assert.False(Active("UI/UIRoot/PopupFinishBoss"));
        Assert.True(Active("UI/UIRoot/PopupVictory"));
        Assert.Equal(2, PlayerPrefs.GetInt("maxWorld"));
        // A second kill of the same boss skips PopupFinishBoss and goes straight to Victory.
        Do("load Lg4dfQkQAAI=", "tap World1 OnClick", "wait 1", "tap Level4 OnClick");
        HitBossToDeath();
        Do("wait 2.1");
        Assert.Null(Find("PopupFinishBoss"));
        Assert.True(Active("UI/UIRoot/PopupVictory"));
    }

    [Theory]
    [InlineData(2, 2, 10, 55, 3)]
    [InlineData(1, 4, 60, 60, 4)]
    public void VictoryShowsCoinsAndScoreSavesABetterScoreAndUnlocksTheNextLevel(int level, int unlocked, int saved, int best, int nowUnlocked)
    {
        // Both cases expect 55 from 40 coins and time 50. A saved 10 is replaced by 55 while a
        // saved 60 stays; unlocked1 goes from 2 to 3 after level 2 but stays 4 after level 4.
        ToLevel(1, level);
        PlayerPrefs.SetInt("unlocked1", unlocked);
        PlayerPrefs.SetInt("score1-" + level, saved);
        ControllerManager.Instance.totalCoinEat = 40;
        LevelManager.Instance.time = 50;
        Do("tap UI ShowPopupVictory");
        Assert.Equal("40", Label("PopupVictory/Coins"));
        Assert.Equal("55", Label("PopupVictory/Score"));
        Assert.Equal(best, PlayerPrefs.GetInt("score1-" + level));
        Assert.Equal(nowUnlocked, PlayerPrefs.GetInt("unlocked1"));
    }

    [Theory]
    [InlineData("OnClickHome", "LgoDWzkWCwkJ")]
    [InlineData("OnClickMap", "Lg4dfQkQAAI=")]
    [InlineData("OnClickReplay", "Lg4EQC0UAwI/BksPAQ==")]
    public void DefeatShowsCoinsReportsAndLeavesWithAnInterstitial(string button, string scene)
    {
        // Each leave button shows an interstitial first, and the last LoadLevel line in the log
        // must name that button's scene.
        ToLevel(1, 1);
        ControllerManager.Instance.totalCoinEat = 7;
        Do("tap UI ShowPopupDefeat");
        Assert.Equal("7", Label("PopupDefeat/Coins"));
        Assert.True(Logged("LevelFail"));
        Assert.True(Logged("HxNNegMYC0dW1:40"));
        Do("tap PopupDefeat " + button);
        Assert.True(Logged("[Admob] interstitial shown"));
        Assert.Equal("Application.LoadLevel " + scene, Host.Logs.FindLast(l => l.StartsWith("Application.LoadLevel")));
    }

    [Fact]
    public void DefeatRevivesByVideoOnceATurn()
    {
        ToLevel(1, 1);
        // The first revive hides the UI and restores the joystick and one heart (Life2 on, Life3
        // off), with the player clone at (−5, 0). A second defeat in the same turn gets the
        // confirm message instead, and the defeat popup stays open.
        Do("tap UI ShowPopupDefeat", "tap PopupDefeat OnClickShop");
        Assert.True(Logged("[Admob] video shown"));
        Assert.False(Active("UI/UIRoot"));
        Assert.True(Active("Controller/JoyStick"));
        Assert.True(Active("Controller/Life2/Heart"));
        Assert.False(Active("Controller/Life3/Heart"));
        Assert.Equal(new Vector3(-5, 0), Child("Pool/MAADSQUeGzcABFcEFg==(Clone)").transform.position);
        Do("tap UI ShowPopupDefeat", "tap PopupDefeat OnClickShop");
        Assert.Equal("MAAfXBNUTj4DEA4CBRhFARoZC0UBSxUFFxZTBg1NEk8CCRZDGxhcBA==", Label("PopupConfirm/Fade/Panel/Message"));
        Assert.True(Active("UI/UIRoot/PopupDefeat"));
    }

    [Theory]
    [InlineData(false, null)]
    [InlineData(true, "MAAfXBNUTiQNCwkVRAIKTgYQBAwFS0MNFVMHAQpdVxsbAQE=")]
    public void WithoutVideoReviveUsesTheInterstitialElseSaysSorry(bool noInter, string sorry)
    {
        ToLevel(1, 1);
        // Showing the video first leaves the revive to the interstitial, which hides the UI and
        // leaves the message empty. Showing the interstitial too leaves neither, so the UI stays
        // and the sorry message appears. An interstitial shown is logged in both cases.
        Do("tap UI ShowPopupDefeat", "tap Managers ShowVideo", noInter ? "tap Managers ShowInterstitial" : "");
        Do("tap PopupDefeat OnClickShop");
        Assert.Equal(sorry == null, !Active("UI/UIRoot"));
        Assert.Equal(sorry ?? "", Label("PopupConfirm/Fade/Panel/Message"));
        Assert.True(Logged("[Admob] interstitial shown"));
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(1, false)]
    public void EndBossEndsOnlyABossLevelAndStopsItsAttacks(int level, bool ends)
    {
        ToLevel(1, level);
        // EndBoss ends the game, turning the joystick off, only on level 4; on both levels no
        // bullet is active 3 s later.
        Do($"tap LwobSwY=1-{level}(Clone) EndBoss", "wait 3");
        Assert.Equal(ends, !Active("Controller/JoyStick"));
        Assert.Equal(0, Spawned(Bullet));
    }

    [Fact]
    public void UpdateLimitBeamClampsAtZero()
    {
        ToLevel(1, 1);
        // Starting at 1, two calls would reach −1 without the clamp; the test expects 0.
        LevelManager.Instance.LimitBeam = 1;
        Do("tap LwobSwY=1-1(Clone) UpdateLimitBeam", "tap LwobSwY=1-1(Clone) UpdateLimitBeam");
        Assert.Equal(0, LevelManager.Instance.LimitBeam);
    }

    [Fact]
    public void PanelHelpShowsOneMessageUntilHidden()
    {
        ToLevel(1, 1);
        // A second Show while the panel is up is ignored, so the text stays Hello. The panel sits
        // at y −2.76 while shown and at y −10 after Hide.
        Do("tap PanelHelp Show Hello", "tap PanelHelp Show Other");
        Assert.Equal("Hello", Find("Text").GetComponent<tk2dTextMesh>().text);
        Assert.Equal(new Vector3(0, -2.76f, 10), Find("PanelHelp").transform.localPosition);
        Do("tap PanelHelp Hide", "tap PanelHelp Show Again");
        Assert.Equal("Again", Find("Text").GetComponent<tk2dTextMesh>().text);
        Do("tap PanelHelp Hide");
        Assert.Equal(-10, Find("PanelHelp").transform.localPosition.y);
    }
}
