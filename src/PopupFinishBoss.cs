/*
 * Boss-reward screen. Show lights up starNumber stars and stores that count. The receive button
 * then slides in and clicks are allowed: 3 s later when there are fewer than 5 stars, otherwise 2
 * s after ShowMainFull is called. OnClickRecieve does nothing until then; after that it closes
 * this popup and opens the victory popup.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Rooster;

public class PopupFinishBoss : SingletonGame<PopupFinishBoss> {

    public Transform buttonTouch;
    public GameObject lightS;
    public GameObject mainFull;

    public List<GameObject> stars;

    bool IsClick;

    public void Show(int starNumber) {
        // Earlier stars lose their alpha and scale tweens and are forced fully opaque, so only the
        // last one animates. For example, 3 stars make stars[0] and stars[1] static and stars[2]
        // animated, and 0 activates none. stars must hold at least starNumber entries.
        for (int i = 1; i <= starNumber; i++) {
            if (i == starNumber) {
                stars[i - 1].SetActive(true);
            } else if (i < starNumber) {
                stars[i - 1].SetActive(true);
                Destroy(stars[i - 1].GetComponent<TweenAlpha>());
                Destroy(stars[i - 1].GetComponent<TweenScale>());
                Color color = stars[i - 1].GetComponent<UIWidget>().color;
                stars[i - 1].GetComponent<UIWidget>().color = new Color(color.r, color.g, color.b, 1f);
            }
        }
        GameSharedPref.SetRecieveKillBoss(starNumber);
        if (starNumber < 5){
            DOTween.Sequence().AppendInterval(3f).AppendCallback(()=> {
                buttonTouch.DOLocalMoveY(-293f, 0.5f, false);
                IsClick = true;
            });
        }
    }

    public void ShowLight() {
        lightS.SetActive(true);
    }

    public void ShowMainFull() {
        mainFull.SetActive(true);
        DOTween.Sequence().AppendInterval(2f).AppendCallback(()=> {
            buttonTouch.DOLocalMoveY(-293f, 0.5f, false);
            lightS.SetActive(false);
            IsClick = true;
        });
    }

    public void OnClickRecieve() {
        if (!IsClick) {
            return;
        }
        gameObject.SetActive(false);
        UIMainManager.Instance.ShowPopupVictory();
    }
}
