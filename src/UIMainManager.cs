/*
 * Controls the in-game overlay. ShowRoot hides the joystick and shows the UI root plus a blocking
 * layer, and HideRoot reverses that. The popup methods call ShowRoot before activating and showing
 * a victory, defeat, settings or boss-finish popup. The pause button opens settings after a short
 * delay, unless the root is already up or the game is over.
 */
using Rooster;
using tk2dRuntime.TileMap;
using UnityEngine;
using DG.Tweening;

public class UIMainManager : SingletonGame<UIMainManager>
{
    public GameObject uiRoot;
    public GameObject blockUI;

    [Header("victory và defeat và boss")]
    public GameObject popupVictory;
    public GameObject popupDefeat;

    public GameObject popupFinishBoss;
    
    [Space(10)]
    public tk2dButton buttonPause;

    void Start()
    {
        buttonPause.ButtonDownEvent += OnClickPause;

    }

    public void ShowRoot()
    {
        
        ControllerManager.Instance.HideJoyStick();
        uiRoot.SetActive(true);
        blockUI.SetActive(true);
    }

    public void HideRoot()
    {
        ControllerManager.Instance.ShowJoyStick();
        uiRoot.SetActive(false);
        blockUI.SetActive(false);
    }

    public void ShowBlock()
    {
        blockUI.SetActive(true);
    }

    private void OnClickPause(tk2dButton source)
    {
   
        print(EncryptManager.decode("Mw4YXQ8="));
        // Pause is ignored while the UI root is active.
        if (uiRoot.activeSelf)
        {
            return;
        }
     
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        // After 0.1 s the root is checked again, so a popup that opened during the delay isn't
        // stacked with settings.
        DOTween.Sequence().AppendInterval(0.1f).AppendCallback(() =>
        {
            if (!uiRoot.activeSelf)
            {
                ShowPopupSetting();
            }
        });
    }

    public void ShowPopupSetting()
    {
        if (ControllerManager.Instance.gameOver)
        {
            return;
        }
        ShowRoot();
        PopupSettings.Instance.Show();
    }

    public void ShowPopupVictory()
    {
        
        ShowRoot();
        popupVictory.SetActive(true);
        PopupVictory.Instance.Show();
    }

    public void ShowPopupDefeat()
    {
       
        ShowRoot();
        popupDefeat.SetActive(true);
        PopupDefeat.Instance.Show();
    }

    public void ShowPopupFinishBoss(int numberStar)
    {
        // When IsRecieveKillBoss reports true for this star count, the ordinary victory popup is
        // shown instead of the boss-finish one.
        if (GameSharedPref.IsRecieveKillBoss(numberStar))
        {
            ShowPopupVictory();
        }
        else
        {
            ShowRoot();
            popupFinishBoss.SetActive(true);
            PopupFinishBoss.Instance.Show(numberStar);
        }
    }
}
