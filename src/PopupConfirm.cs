/*
 * Shared yes/no popup. Show stores the two callbacks, fills the labels and plays the slide and
 * fade tweens forward. Each button runs its callback, if there is one, and then Hide, which
 * reverses the tweens and turns the fade backdrop off once the slide-out has had time to finish.
 * Only the callbacks from the latest Show are kept.
 */
using UnityEngine;
using System;
using DG.Tweening;
using Rooster;

public class PopupConfirm : SingletonGame<PopupConfirm> {
    public UILabel txtTitle;
    public UILabel txtMessage;
    public GameObject panelPopup;
    public GameObject fade;

    Action OnYesActionP;
    Action OnNoActionP;

    public TweenPosition tweenPosition;
    public TweenAlpha tweenAlpha;

    void Start() {
        fade.SetActive(false);
    }

    public void Show(string title, string message, Action OnYesAction) {
        Show(title, message, OnYesAction, null);
    }

    public void Show(string title, string message, Action OnYesAction, Action OnNoAction) {
        fade.SetActive(true);
        txtTitle.text = title;
        txtMessage.text = message;
        OnYesActionP = OnYesAction;
        OnNoActionP = OnNoAction;
        tweenPosition.Play(true);
        tweenAlpha.Play(true);
    }

    public void Hide() {
        tweenAlpha.PlayReverse();
        tweenPosition.PlayReverse();
        // The fade is switched off only after tweenPosition.duration, so it stays up until the
        // slide-out ends.
        DOTween.Sequence().AppendInterval(tweenPosition.duration).AppendCallback(() => {
            fade.SetActive(false);
        });
    }

    public void OnClickYes() {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        if (OnYesActionP != null) {
            OnYesActionP();
        }
        Hide();
    }

    public void OnClickNo() {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        if (OnNoActionP != null) {
            OnNoActionP();
        }
        Hide();
    }

    /// <summary>
    /// Runs the No path without playing the sound.
    /// </summary>
    public void OnClickExit() {
        if (OnNoActionP != null) {
            OnNoActionP();
        }
        Hide();
    }
}
