/*
 * Covers the shop: item prices and slot icons, buying with coins through the confirm popup, the
 * in-app panel and purchases, and sliding between panels. OpenShop changes one pref after the
 * menu's first launch and then opens the shop. Each test therefore starts from the starting values
 * (100 coins, life and kame 2, power 100) with one of them changed.
 */
using OnePF;
using Rooster;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    static void OpenShop(string key = "coin", int value = 100)
    {
        ToMenu();
        PlayerPrefs.SetInt(key, value);
        Do("tap Menu OnClickShop");
    }

    static GameObject Item(string path) => Child("Shop/ShopPanel/Item" + path);

    [Fact]
    public void ItemsShowTitleNextPriceOwnedIconsAndMaxAtSix()
    {
        OpenShop("kame", 6);
        Assert.Equal("100", Label("Shop/Coins"));
        Assert.Equal("Heart", Label("ItemHeart/Title"));
        // life is 2 here, so slot 2 shows its icon, slot 3 does not, and the next heart costs
        // 1000.
        Assert.Equal("1000", Label("ItemHeart/Price"));
        Assert.True(Item("Heart/Slot2/Icon2").activeSelf);
        Assert.False(Item("Heart/Slot3/Icon3").activeSelf);
        Assert.False(Item("Heart/Max").activeSelf);
        Assert.Equal("70000", Label("ItemPower/Price"));
        // Kame is at the maximum of six, so its price label shows a fixed text and Max is shown.
        Assert.Equal("Lg4V", Label("ItemKame/Price"));
        Assert.True(Item("Kame/Max").activeSelf);
        Assert.True(Item("Kame/Slot6/Icon6").activeSelf);
    }

    [Theory]
    [InlineData("Heart", "life", 2, 1, 1000, "3000")]
    [InlineData("Kame", "kame", 2, 1, 500, "2200")]
    [InlineData("Power", "power", 80, 20, 12000, "70000")]
    public void BuyWithCoinsPaysAddsTheItemAndPlaysTheIconEffect(string type, string key, int start, int add, int price, string next)
    {
        OpenShop(key, start);
        PlayerPrefs.SetInt("coin", 100000);
        Do($"tap Item{type} OnClickBuyCoin");
        Assert.Equal("IAADSAMHAw==", Label("PopupConfirm/Fade/Panel/Title"));
        Do("tap PopupConfirm OnClickYes");
        Assert.Equal(100000 - price, PlayerPrefs.GetInt("coin"));
        Assert.Equal((100000 - price).ToString(), Label("Shop/Coins"));
        Assert.Equal(start + add, PlayerPrefs.GetInt(key));
        Assert.Equal(next, Label($"Item{type}/Price"));
        // This is the slot of the new item: Heart (2+1)/1 = 3, Kame (2+1)/1 = 3, Power (80+20)/20
        // = 5.
        int slot = (start + add) / add;
        var icon = Item($"{type}/Slot{slot}/Icon{slot}").transform;
        // The icon effect starts from scale zero and grows back to one after the wait below. A
        // second buy tap during the effect opens no popup.
        Assert.Equal(Vector3.zero, icon.localScale);
        Do("wait 0.5", $"tap Item{type} OnClickBuyCoin");
        Assert.False(Child("PopupConfirm/Fade").activeSelf);
        Do("wait 3.5");
        Assert.Equal(Vector3.one, icon.localScale);
        Assert.Equal(new Vector3(-622, -597), Find("Icon" + type).transform.localPosition);
    }

    [Fact]
    public void TooFewCoinsSlidesToTheInAppPanel()
    {
        OpenShop();
        Do("tap ItemHeart OnClickBuyCoin", "tap PopupConfirm OnClickYes", "wait 0.7");
        // 100 coins cannot pay 1000, so nothing changes and the shop slides to the in-app panel.
        Assert.Equal(100, PlayerPrefs.GetInt("coin"));
        Assert.Equal(2, PlayerPrefs.GetInt("life"));
        Assert.Equal(0, Find("InAppPanel").transform.localPosition.x);
        Assert.True(Find("ButtonShop").activeSelf);
    }

    [Fact]
    public void AtMaxBuyingWarnsAndInAppIsIgnored()
    {
        OpenShop("life", 6);
        Do("tap ItemHeart OnClickBuyCoin");
        Assert.Equal("NA4fQAMbCQ==", Label("PopupConfirm/Fade/Panel/Title"));
        Assert.Equal(Constants.SHOP_MAX_ITEM, Label("PopupConfirm/Fade/Panel/Message"));
        Do("tap PopupConfirm OnClickYes");
        Assert.Equal(100, PlayerPrefs.GetInt("coin"));
        Assert.Equal(6, PlayerPrefs.GetInt("life"));
        int logs = Host.Logs.Count;
        Do("tap ItemHeart OnClickBuyInApp");
        // An in-app tap on a maxed item writes no log at all.
        Assert.Equal(logs, Host.Logs.Count);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void BuyInAppReportsFailureOrAddsTheItemAndRemovesAds(bool paid)
    {
        OpenShop();
        if (paid)
        {
            OpenIAB.SucceedNextPurchase();
        }
        Do("tap ItemKame OnClickBuyInApp");
        Assert.True(Logged("purchaseProduct ChsIQ1pMVwY="));
        Assert.Equal(!paid, Logged("InAppFail"));
        // Kame starts at 2, so a paid purchase gives 3. The same purchase also turns on
        // remove-ads, so the last banner log must say hidden.
        Assert.Equal(paid ? 3 : 2, PlayerPrefs.GetInt("kame"));
        Assert.Equal(paid, GameSharedPref.IsRemoveAds());
        Assert.Equal(paid, Host.Logs.FindLast(l => l.StartsWith("[Admob] banner")).Contains("hidden"));
    }

    [Fact]
    public void PanelsSlideToInAppAndBackThenBackToTheMenu()
    {
        OpenShop();
        Do("tap Shop OnClickInApp", "wait 0.7");
        Assert.Equal(-1500, Find("ShopPanel").transform.localPosition.x);
        Assert.True(Find("ButtonShop").activeSelf);
        Do("tap Shop OnClickBackShop", "wait 0.7");
        Assert.Equal(0, Find("ShopPanel").transform.localPosition.x);
        // The two panels trade places 1500 units apart, and the shop button shows only on the
        // in-app panel.
        Assert.Equal(1500, Find("InAppPanel").transform.localPosition.x);
        Assert.False(Child("Shop/ButtonShop").activeSelf);
        Do("tap Shop OnClickBack");
        Assert.NotNull(Find("Menu"));
    }
}
