/*
 * Exercises the service wrappers: Admob ads, in-app billing through OpenIAB, the FBManager and
 * AppsFlyer start-up, gift notifications, and the CharacterBase helpers over a Spine skeleton.
 * Most checks match lines the wrappers write to the host log rather than returned state.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using OnePF;
using Rooster;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    const string Sku = "EQoAQRwQMQYI";

    [Fact]
    public void AdmobShowsBannerInterstitialAndVideoAndReportsEachEvent()
    {
        var ad = AdmobManager.Instance;
        Assert.True(Logged("[Admob] banner loaded banner-unit"));
        // Before any request, neither an interstitial nor a video is ready.
        Assert.False(ad.CheckInter() || ad.CheckVideo());
        ad.ShowBanner();
        Assert.True(Logged("[Admob] banner shown banner-unit"));
        // Set before the new banner request, so the banner loaded during the wait is hidden at
        // once.
        ad.hideBannerLoaded = true;
        ad.RequestBanner();
        ad.RequestInterstitial();
        ad.RequestVideo();
        Do("wait 0.03");
        Assert.True(Logged("[Admob] banner hidden banner-unit"));
        Assert.True(ad.CheckInter() && ad.CheckVideo());
        // After both shows, neither ad remains ready.
        ad.admobConfig.showType = 1;
        ad.ShowInterstitial();
        ad.ShowVideo();
        Assert.False(ad.CheckInter() || ad.CheckVideo());
        var fail = new AdFailedToLoadEventArgs { Message = "no fill" };
        // The failure handlers are called directly, with a null sender, to produce the failed-load
        // events.
        ad.HandleInterstitialFailedToLoad(null, fail);
        ad.HandleVideoFailedToLoad(null, fail);
        foreach (var e in new[] { "InterRequestSuccess", "InterOpen", "InterClosed", "InterRequestFailed", "VideoSuccess", "VideoOpen", "VideoClose", "VideoFailed" })
        {
            Assert.True(Logged("[Analytics] Admob" + e + ":"), e);
        }
        Assert.True(Logged("Error: Trying to Invoke method: AdmobManager.MQocWw8GGi4CEUsTFwIMGh0UHg=="));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void InterstitialIsBlockedByTheConfigOrRemoveAds(bool removeAds)
    {
        var ad = AdmobManager.Instance;
        if (removeAds)
        {
            ToMenu();
            OpenIAB.SucceedNextPurchase();
            Do("tap Menu OnClickRemoveAds");
        }
        else
        {
            ad.admobConfig.interShow = false;
        }
        // In the config row the ads still load and the banner shows; with remove-ads, neither
        // loads nor shows. ShowInterstitial shows nothing in either row, while
        // ShowInterstitialDirect gets past only the config switch.
        ad.RequestInterstitial();
        ad.RequestVideo();
        ad.ShowInterstitial();
        ad.ShowBanner();
        Assert.False(Logged("interstitial shown"));
        Assert.Equal(!removeAds, ad.CheckInter() && ad.CheckVideo());
        Assert.Equal(!removeAds, Logged("banner shown"));
        ad.ShowInterstitialDirect();
        Assert.Equal(!removeAds, Logged("interstitial shown"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PurchaseReportsItsResultToTheKeptCallbackAndIsConsumed(bool paid)
    {
        var results = new List<bool>();
        if (paid)
        {
            OpenIAB.SucceedNextPurchase();
        }
        InAppManager.Instance.PurchaseProduct(Sku, r => results.Add(r.success));
        Assert.Equal(new[] { paid }, results);
        Assert.Equal(paid, Logged("[OpenIAB] consumeProduct Purchase " + Sku));
        // A null callback keeps the earlier one, so this unprimed second purchase appends false,
        // giving [paid, false].
        InAppManager.Instance.PurchaseProduct(Sku, null);
        Assert.Equal(new[] { paid, false }, results);
    }

    [Fact]
    public void InAppMapsSkusSetsUpBillingQueriesAndListensOnlyWhileEnabled()
    {
        var iap = InAppManager.Instance;
        Assert.True(Logged("[OpenIAB] mapSku ChsIQ1pMVwY= -> com.google.play/ChsIQ1pMVwY="));
        Assert.True(Logged("AQYBQgMbCTQZFV4OFgIACjEDFwsH"));
        iap.QueryInventory(new[] { Sku });
        Assert.True(Logged("EhoIXBM8ABEJC1oOFg82GxcWFwAXSwcpFxYdHVkO"));
        iap.ConsumeProduct(Sku);
        Assert.True(Logged("AAADXR8YCzcZF00JBQUAPQEWEQAWSgYIJAUWBxcUVw==Purchase " + Sku));
        // Once the component is disabled, a purchase never reaches the callback.
        iap.enabled = false;
        bool called = false;
        iap.PurchaseProduct(Sku, r => called = true);
        Assert.False(called);
    }

    [Fact]
    public void FacebookServicesStartAndInviteAndPostFeed()
    {
        // Both start-up calls are logged without any test action.
        Assert.True(Logged("[RenbeDor] Init") && Logged("[AppsFlyer] trackAppLaunch"));
        FBManager.Instance.InviteFriend();
        FBManager.Instance.PostFeed("m", "n", "d", "l", "p");
        Assert.True(Logged("[RenbeDor] InviteFB") && Logged("[RenbeDor] PostFeed m | n | d | l | p"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void NotificationGives100CoinsAndShowsThePopupWhereOneExists(bool menu)
    {
        if (menu)
        {
            ToMenu();
        }
        int coins = GameSharedPref.GetCoin();
        Do("notify gift");
        // The gift adds 100 coins in any scene, but the confirmation popup appears only in the
        // menu row.
        Assert.Equal(coins + 100, GameSharedPref.GetCoin());
        Assert.Equal(menu, Find("Fade") != null);
        if (menu)
        {
            Assert.Equal("MQoaTxgRHQ==", Label("PopupConfirm/Fade/Panel/Title"));
            Assert.Equal("OgAYDhgQDQIFE0sF100AAAEQBk=", Label("PopupConfirm/Fade/Panel/Message"));
        }
    }

    [Fact]
    public void CharacterFlipsAnimatesAndColours()
    {
        var go = new GameObject("Hero");
        var skeleton = go.AddComponent<SkeletonAnimation>();
        var c = go.AddComponent<CharacterBase>();
        bool called = false;
        c.FlipFaceAsisX(true, () => called = true);
        c.FlipFaceAsisY(true);
        // FlipFaceAsisX runs its callback and sets FlipFace, while FlipFaceAsisY flips the
        // skeleton on y.
        Assert.True(c.FlipFace && called && skeleton.skeleton.flipY);
        c.SetAnimationName("run");
        Assert.Equal("run", skeleton.AnimationName);
        // Track 1 plays jump now and queues fall behind it.
        c.SetAnimationState(1, "jump", false);
        c.AddAnimationState(1, "fall", true, 0);
        Assert.Equal("jump", skeleton.state.GetCurrent(1));
        Assert.Equal(new[] { "fall" }, skeleton.state.GetQueue(1));
        Assert.Equal("jump", c.GetStateAnimation());
        c.SetColor(Color.green);
        Assert.Equal(Color.green, skeleton.skeleton.color);
    }
}
