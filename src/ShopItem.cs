/*
 * One shop row for a heart, kame or power upgrade. The owned count (power divided by 20) selects
 * both the next price from ShopManager.GetBuyCoin and the SKU from ShopManager.GetSku, and
 * LoadIcon uses it to fill the row's icons and price label. A coin purchase goes through
 * PopupConfirm and an in-app purchase through InAppManager; both end in CheckBuyItem. CheckBuyItem
 * updates the stored count, refreshes the row and coin label, and plays ShopManager's fly-in
 * effect onto the newly filled icon.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Rooster;

public class ShopItem :  MonoBase {
    public string title;
    /// <summary>
    /// For heart, kame and power rows, LoadIcon in Start overwrites this text.
    /// </summary>
    public int coin;
    public float money;
    public string sku;
    public ShopItemType type;

    public List<GameObject> iconList;
    public UILabel txtTitle;
    public UILabel txtCoin;
    public GameObject maxSprite;

    /// <summary>
    /// True from CheckBuyItem until its fly-in callback runs; OnClickBuyCoin ignores clicks while
    /// it is set.
    /// </summary>
    bool effectRun;

    void Start () {
        txtTitle.text = title;
        txtCoin.text = coin.ToString ();
        maxSprite.SetActive (false);
        LoadIcon ();
    }

    public void OnClickBuyCoin() {
        if (IsMax()) {
            // At the cap only a notice is shown, and its Yes callback is empty.
            PopupConfirm.Instance.Show(EncryptManager.decode("NA4fQAMbCQ=="), Constants.SHOP_MAX_ITEM, ()=> {

            });
        }else {
            if (!effectRun) {
                PopupConfirm.Instance.Show(EncryptManager.decode("IAADSAMHAw=="), Constants.SHOP_BUY_ITEM, () => {
                    // The price is read when Yes is pressed, not when the popup opened. For
                    // example, a kame row with 3 owned costs coinKame[3] = 2200: 2500 coins pass
                    // the check and SetCoin receives -2200.
                    int coinBuy = (int)GetCoin();
                    if (coinBuy <= GameSharedPref.GetCoin()) {
                        GameSharedPref.SetCoin(-coinBuy);
                        CheckBuyItem();
                    } else {
                        // With too few coins the shop slides over to its in-app panel instead.
                        ShopManager.Instance.OnClickInApp();
                    }
                });
            }
        }
    }

    public void OnClickBuyInApp() {
        if (IsMax()) {
            return;
        }
        // The SKU comes from the count at call time. On success the item is granted, ads are
        // removed and the banner is hidden; both outcomes are reported with the SKU.
        InAppManager.Instance.PurchaseProduct(GetSku(), (shop) => {
            if (shop.success) {
                CheckBuyItem();
                GoogleAnalyticManager.Instance.ReportEvent(EventCategory.InAppSuccess, EncryptManager.decode("IRoUDiMbLxccRX0UBxUAHQdVAQ4GDlk=")+ GetSku());
                GameSharedPref.RemoveAds();
                AdmobManager.Instance.HideBanner();
            } else {
                GoogleAnalyticManager.Instance.ReportEvent(EventCategory.InAppFail, EncryptManager.decode("IRoUDiMbLxccRWgADRoAClQGGRBTFA==")+ GetSku());
            }
        });
    }

    /// <summary>
    /// Passes 1 (or 20 for power) to the matching GameSharedPref setter and reports the resulting
    /// count and coins. It then refreshes the icons and the coin label and starts the effect.
    /// </summary>
    public void CheckBuyItem() {
        if (type == ShopItemType.Heart) {
            GameSharedPref.SetLife(1);
            GoogleAnalyticManager.Instance.ReportEvent(EventCategory.BuyLife, EncryptManager.decode("IRoUDiYcCAJMFlsCBxMWHVRP")+ GameSharedPref.GetLife() + EncryptManager.decode("HxNNbQUcAEdW")+ GameSharedPref.GetCoin());
        }else if (type == ShopItemType.Kame) {
            GameSharedPref.SetKame(1);
            GoogleAnalyticManager.Instance.ReportEvent(EventCategory.BuyKame, EncryptManager.decode("IRoUDiEUAwJMFlsCBxMWHVRP")+ GameSharedPref.GetKame() + EncryptManager.decode("HxNNbQUcAEdW")+ GameSharedPref.GetCoin());
        }else if (type == ShopItemType.Power) {
            GameSharedPref.SetPower(20);
            GoogleAnalyticManager.Instance.ReportEvent(EventCategory.BuyPower, EncryptManager.decode("IRoUDjoaGQIeRV0UBxUAHQdVSA==")+ GameSharedPref.GetPower() + EncryptManager.decode("HxNNbQUcAEdW")+ GameSharedPref.GetCoin());
        }
        LoadIcon ();
        ShopManager.Instance.UpdateCoin ();
        effectRun = true;

        if (type == ShopItemType.Heart) {
            // Counts are read after the setter, so this selects the last filled slot: 4 lives
            // select iconList[3]. The slot's first child is shrunk to zero and grows back when the
            // effect lands.
            Transform icon = iconList[GameSharedPref.GetLife() - 1].transform.parent;
            icon.GetChild(0).localScale = Vector3.zero;
            ShopManager.Instance.EffectHeart(icon, ()=> {
                icon.GetChild(0).DOScale(1f, 0.5f);
                effectRun = false;
            });
        }else if (type == ShopItemType.Kame) {
            Transform icon = iconList[GameSharedPref.GetKame() - 1].transform.parent;
            icon.GetChild(0).localScale = Vector3.zero;
            ShopManager.Instance.EffectKame(icon, () => {
                icon.GetChild(0).DOScale(1f, 0.5f);
                effectRun = false;
            });
        }else if (type == ShopItemType.Power) {
            // Power is counted in steps of 20: 80 power gives 4 and selects iconList[3].
            Transform icon = iconList[(GameSharedPref.GetPower()/20) - 1].transform.parent;
            icon.GetChild(0).localScale = Vector3.zero;
            ShopManager.Instance.EffectPower(icon,()=> {
                icon.GetChild(0).DOScale(1f, 0.5f);
                effectRun = false;
            });
        }
    }

    /// <summary>
    /// limit is the owned count (power divided by 20). At exactly 6, maxSprite is shown. At 6 or
    /// more the price is replaced by a decoded label; otherwise the price indexed by the count is
    /// shown, e.g. 2 lives show coinHeart[2] = 1000.
    /// </summary>
    public void LoadIcon() {
        int limit = 0;
        if (type == ShopItemType.Heart) {
            limit = GameSharedPref.GetLife();
            if (limit == 6) {
                maxSprite.SetActive(true);
            }
            if (limit >= 6) {
                txtCoin.text = EncryptManager.decode("Lg4V");
            } else {
                txtCoin.text = ShopManager.Instance.GetBuyCoin (type, limit).ToString ();
            }
        } else if (type == ShopItemType.Kame) {
            limit = GameSharedPref.GetKame();
            if (limit == 6) {
                maxSprite.SetActive(true);
            }
            if (limit >= 6) {
                txtCoin.text = EncryptManager.decode("Lg4V");
            } else {
                txtCoin.text = ShopManager.Instance.GetBuyCoin (type, limit).ToString ();
            }
        }else if (type == ShopItemType.Power) {
            limit = GameSharedPref.GetPower()/20;
            if (limit == 6) {
                maxSprite.SetActive(true);
            }
            if (limit >= 6) {
                txtCoin.text = EncryptManager.decode("Lg4V");
            } else {
                txtCoin.text = ShopManager.Instance.GetBuyCoin (type, limit).ToString ();
            }
        }

        // Activates the first limit icons and hides the rest; for any other type limit stays 0 and
        // all icons are hidden.
        for (int i = 0; i < iconList.Count; i++) {
            if (i < limit) {
                iconList [i].SetActive (true);
            } else {
                iconList [i].SetActive (false);
            }
        }
    }

    /// <summary>
    /// Indexes ShopManager's SKU tables by the current count, the same index the price uses; other
    /// types get an empty string.
    /// </summary>
    public string GetSku() {
        int index = 0;
        if (type == ShopItemType.Heart) {
            index =  GameSharedPref.GetLife();
            return ShopManager.Instance.GetSku(type, index);
        }else if (type == ShopItemType.Kame) {
            index = GameSharedPref.GetKame();
            return ShopManager.Instance.GetSku(type, index);
        }else if (type == ShopItemType.Power) {
            index = GameSharedPref.GetPower()/20;
            return ShopManager.Instance.GetSku(type, index);
        }
        return string.Empty;
    }

    /// <summary>
    /// Same index rule as GetSku, but into the coin price tables; only the heart path also logs the
    /// price.
    /// </summary>
    public float GetCoin() {
        int index = 0;
        if (type == ShopItemType.Heart) {
            index =  GameSharedPref.GetLife();
            Debug.Log(EncryptManager.decode("Kz9NFA==") + ShopManager.Instance.GetBuyCoin(type, index));
            return ShopManager.Instance.GetBuyCoin(type, index);
        }else if (type == ShopItemType.Kame) {
            index = GameSharedPref.GetKame();
            return ShopManager.Instance.GetBuyCoin(type, index);
        }else if (type == ShopItemType.Power) {
            index = GameSharedPref.GetPower()/20;
            return ShopManager.Instance.GetBuyCoin(type, index);
        }
        return 0;
    }

    /// <summary>
    /// Reads GameSharedPref's cap flag for the row's type; any other type returns false.
    /// </summary>
    public bool IsMax() {
            if (type == ShopItemType.Heart) {
                        if (GameSharedPref.IsMaxLife) {
                                    return true;
                        }
            } else if (type == ShopItemType.Kame) {
                        if (GameSharedPref.IsMaxKame) {
                                    return true;
                        }
            } else if (type == ShopItemType.Power) {
                        if (GameSharedPref.IsMaxPower) {
                                    return true;
                        }
            }
            return false;
    }
}
