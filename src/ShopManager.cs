/*
 * Shop scene controller. It keeps the coin label in sync, slides between the coin shop and in-app
 * panels, and holds the price and SKU tables that ShopItem indexes by owned count. The Effect
 * methods play the fly-in animation that ShopItem.CheckBuyItem starts after a purchase, then call
 * its callback.
 */
using UnityEngine;
using System;
using DG.Tweening;
using Rooster;

public class ShopManager : SingletonGame<ShopManager> {
    public UILabel txtCoin;
    public Transform shop;
    public Transform shopInApp;
    public GameObject buttonShop;
    public AnimationCurve animCurve;
    public Transform IconHeart;
    public Transform IconKame;
    public Transform IconPower;

    /// <summary>
    /// Each table has six entries indexed by owned count, so the index must be 0 to 5. The first
    /// two entries are 0; for example, GetBuyCoin(Heart, 3) returns 3000.
    /// </summary>
    float[] coinHeart = new float[] {0, 0, 1000, 3000, 10000, 25000};
    float[] coinKame = new float[] {0, 0, 500, 2200, 9000, 40000};
    float[] coinPower = new float[] {0, 0, 400, 2400, 12000, 70000};
    /// <summary>
    /// Decimal price tables with the same six-entry indexing, read only through GetBuyInApp.
    /// </summary>
    float[] inAppsHeart = new float[] {0, 0, 0.99f, 1.99f, 5.99f, 19.99f};
    float[] inAppsKame = new float[] {0, 0, 0.99f, 2.99f, 8.99f, 26.99f};
    float[] inAppsPower = new float[] {0, 0, 0.99f, 3.99f, 15.99f, 63.99f};

    /// <summary>
    /// SKU strings with the same six-entry indexing; empty entries are returned unchanged by
    /// GetSku.
    /// </summary>
    string[] skuinAppsHeart = new string[] {string.Empty, string.Empty, string.Empty, EncryptManager.decode("ChsIQ15MVwY="), EncryptManager.decode("ChsIQ1hBV14N"), EncryptManager.decode("ChsIQ1tHWl5VBA==")};
    string[] skuinAppsKame = new string[] {string.Empty, string.Empty, EncryptManager.decode("ChsIQ1pMVwY="), EncryptManager.decode("ChsIQ1hMVwY="), EncryptManager.decode("ChsIQ1JMVwY="), EncryptManager.decode("ChsIQ1hDV14N")};
    string[] skuinAppsPower = new string[] {string.Empty, string.Empty, EncryptManager.decode("ChsIQ1pMVwY="), EncryptManager.decode("ChsIQ1lMVwY="), EncryptManager.decode("ChsIQ1tAV14N"), EncryptManager.decode("ChsIQ1xGV14N")};

    /// <summary>
    /// On scene start this shows the current coins and the banner ad and logs the shop screen.
    /// </summary>
    void Start () {
        UpdateCoin ();
        AdmobManager.Instance.ShowBanner();
        GoogleAnalyticManager.Instance.LogScreen(ScreenTrack.ShopScene.ToString());
    }

    public void UpdateCoin() {
        txtCoin.text = GameSharedPref.GetCoin ().ToString ();
    }

    public void OnClickBack() {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        Application.LoadLevel(EncryptManager.decode("LgoDWzkWCwkJ"));
    }

    public void OnClickBackShop() {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        buttonShop.SetActive(false);
        // Hides the back button, then slides the in-app panel to x 1500 and the coin shop back to
        // x 0 over 0.6 s on animCurve.
        shopInApp.DOLocalMoveX(1500, 0.6f, false).SetEase(animCurve);
        shop.DOLocalMoveX(0, 0.6f, false).SetEase(animCurve);
    }

    public void OnClickInApp() {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        // Reverse slide: the in-app panel moves to 0 and the coin shop to -1500; the back button
        // reappears only after the in-app panel arrives.
        shopInApp.DOLocalMoveX(0, 0.6f, false).SetEase(animCurve).OnComplete(()=> {
            buttonShop.SetActive(true);
        });
        shop.DOLocalMoveX(-1500, 0.6f, false).SetEase(animCurve);
    }

    /// <summary>
    /// Any other type returns 0 without reading a table.
    /// </summary>
    public float GetBuyCoin(ShopItemType type, int index) {
        if (type == ShopItemType.Heart) {
            return coinHeart[index];
        }else if (type == ShopItemType.Kame) {
            return coinKame[index];
        }else if (type == ShopItemType.Power) {
            return coinPower[index];
        }
        return 0;
    }

    public float GetBuyInApp(ShopItemType type, int index) {
        if (type == ShopItemType.Heart) {
            return inAppsHeart[index];
        }else if (type == ShopItemType.Kame) {
            return inAppsKame[index];
        }else if (type == ShopItemType.Power) {
            return inAppsPower[index];
        }
        return 0;
    }

    public string GetSku(ShopItemType type, int index) {
        if (type == ShopItemType.Heart) {
            return skuinAppsHeart[index];
        }else if (type == ShopItemType.Kame) {
            return skuinAppsKame[index];
        }else if (type == ShopItemType.Power) {
            return skuinAppsPower[index];
        }
        return string.Empty;
    }

    /// <summary>
    /// Scales IconHeart up to 100 over 2 s, then down to 20 over 0.5 s. Meanwhile the sequence
    /// moves it to its local origin for 2 s, then to icon.localPosition for 0.5 s. That position is
    /// applied in IconHeart's parent space, so the two only line up when their parents share
    /// coordinates.
    /// </summary>
    public void EffectHeart(Transform icon, Action callback) {
        Sequence seq = DOTween.Sequence ();
        IconHeart.DOScale (100, 2f);
        IconHeart.DOScale (20, 0.5f).SetDelay(2f);
        seq.Append (IconHeart.DOLocalMove (Vector3.zero, 2f, false)).Append (IconHeart.DOLocalMove (icon.localPosition, 0.5f, false).OnComplete(()=>{
            // Snaps to local (-622, -597, 0) and leaves the scale at 20. The callback fires 0.2 s
            // later, about 2.7 s after the effect began.
            IconHeart.localPosition = new Vector3(-622f, -597f);
            DOTween.Sequence().AppendInterval(0.2f).AppendCallback(()=>{
                if (callback != null) {
                    callback();
                }
            });
        }));
    }

    /// <summary>
    /// Same animation as EffectHeart, applied to IconKame.
    /// </summary>
    public void EffectKame(Transform icon, Action callback) {
        Sequence seq = DOTween.Sequence ();
        IconKame.DOScale (100, 2f);
        IconKame.DOScale (20, 0.5f).SetDelay(2f);
        seq.Append (IconKame.DOLocalMove (Vector3.zero, 2f, false)).Append (IconKame.DOLocalMove(icon.localPosition, 0.5f, false).OnComplete(()=>{
            IconKame.localPosition = new Vector3(-622f, -597f);
            DOTween.Sequence().AppendInterval(0.2f).AppendCallback(()=>{
                if (callback != null) {
                    callback();
                }
            });
        }));
    }

    /// <summary>
    /// Same animation as EffectHeart, applied to IconPower.
    /// </summary>
    public void EffectPower(Transform icon, Action callback) {
        Sequence seq = DOTween.Sequence ();
        IconPower.DOScale (100, 2f);
        IconPower.DOScale (20, 0.5f).SetDelay(2f);
        seq.Append (IconPower.DOLocalMove (Vector3.zero, 2f, false)).Append (IconPower.DOLocalMove(icon.localPosition, 0.5f, false).OnComplete(()=>{
            IconPower.localPosition = new Vector3(-622f, -597f);
            DOTween.Sequence().AppendInterval(0.2f).AppendCallback(()=>{
                if (callback != null) {
                    callback();
                }
            });
        }));
    }
}
