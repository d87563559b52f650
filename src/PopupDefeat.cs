/*
 * Defeat screen. Show halts music, hides the joystick, shows the coins collected and reports a
 * LevelFail analytics event. Home, map and replay each play a sound and show an interstitial
 * before loading another scene, and replay also reports an event. OnClickShop tries to revive the
 * player: only while GameManager.Instance.checkRelife is false, it tries a video ad first, then an
 * interstitial, and otherwise shows a message popup.
 */
using UnityEngine;
using Rooster;

public class PopupDefeat : SingletonGame<PopupDefeat> {
    public UILabel txtCoin;
    public Transform panelButton;
    public UIGrid gridButton;

    public void Show() {
        SoundManager.Instance.StopAllMusic();
        SoundManager.Instance.PlaySound(EncryptManager.decode("BwoLSwsB"));
        ControllerManager.Instance.HideJoyStick();
        txtCoin.text = ControllerManager.Instance.totalCoinEat.ToString();

        // The event label joins decoded text pieces with the world and level, the coins collected,
        // the remaining time formatted by Utils.ConvertSecondToTimer, and the current life, kame
        // and power values.
        GoogleAnalyticManager.Instance.ReportEvent(EventCategory.LevelFail, EncryptManager.decode("LwobSwZVKAYFCUsFREw=") + GameSharedPref.GetCurrentWorld() + "-" + GameSharedPref.GetCurrentLevel() + EncryptManager.decode("HxNNbQUcAEcpBFpBXg==")+ ControllerManager.Instance.totalCoinEat + EncryptManager.decode("HxNNegMYC0dW")+ Utils.ConvertSecondToTimer(LevelManager.Instance.GetTimeRemaining())
            + EncryptManager.decode("HxNNYgMTC0dW")+ GameSharedPref.GetLife() + EncryptManager.decode("HxNNZQsYC0dW")+ GameSharedPref.GetKame() + EncryptManager.decode("HxNNfgUCCxVMXw==")+ GameSharedPref.GetPower());
    }

    public void OnClickHome() {
        AdmobManager.Instance.ShowInterstitial();
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        Application.LoadLevel(EncryptManager.decode("LgoDWzkWCwkJ"));
    }

    public void OnClickMap() {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        AdmobManager.Instance.ShowInterstitial();
        Application.LoadLevel(EncryptManager.decode("Lg4dfQkQAAI="));
    }

    public void OnClickReplay() {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        AdmobManager.Instance.ShowInterstitial(); 
        GoogleAnalyticManager.Instance.ReportEvent(EventCategory.ClickReplayGameDefeat, EncryptManager.decode("LwobSwZVVA==") + GameManager.Instance.level);
        Application.LoadLevel(EncryptManager.decode("Lg4EQC0UAwI/BksPAQ=="));
    }

    public void OnClickShop() {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        GoogleAnalyticManager.Instance.ReportEvent(EventCategory.ClickRelifeInDefeatScreen, EncryptManager.decode("LwobSwZVVA==") + GameManager.Instance.level);
        // After a revive has been granted the flag is true, so this message popup is shown
        // instead.
        if (GameManager.Instance.checkRelife) {
            PopupConfirm.Instance.Show(EncryptManager.decode("NA4fXAMbCQ=="),EncryptManager.decode("MAAfXBNUTj4DEA4CBRhFARoZC0UBSxUFFxZTBg1NEk8CCRZDGxhcBA=="), null, null);
        }else if (AdmobManager.Instance.CheckVideo()) {
            // The flag is set before the ad is shown. The revive below runs right after the ad
            // call and does not wait for any ad result.
            GameManager.Instance.checkRelife = true;
            AdmobManager.Instance.ShowVideo();
            // Hides this popup and its parent container before the new player is spawned.
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
            // Spawns a fresh Songoku from the pool at BeginPoint's position. The camera is then
            // pointed at it and so is the controller, before Relife and ResetLife run.
            Songoku songoku = PoolUtils.Spawn<Songoku>(EncryptManager.decode("MAADSQUeGzcABFcEFg=="), BeginPoint.Instance.newPosition(), Quaternion.identity);          
            SmoothFollow.Instance.SetTarget(songoku.transform);
            SmoothFollow.Instance.ActiveCamera();
            ControllerManager.Instance.SetController(songoku);
            ControllerManager.Instance.Relife ();
            ControllerManager.Instance.ResetLife();
        }else if(AdmobManager.Instance.CheckInter()) {
            GameManager.Instance.checkRelife = true;
            AdmobManager.Instance.ShowInterstitial();
            gameObject.SetActive(false);
            transform.parent.gameObject.SetActive(false);
            Songoku songoku = PoolUtils.Spawn<Songoku>(EncryptManager.decode("MAADSQUeGzcABFcEFg=="), BeginPoint.Instance.newPosition(), Quaternion.identity);
            SmoothFollow.Instance.SetTarget(songoku.transform);
            SmoothFollow.Instance.ActiveCamera();
            ControllerManager.Instance.SetController(songoku);
            ControllerManager.Instance.Relife ();
            ControllerManager.Instance.ResetLife();
        }else { 
            // No ad of either kind is ready, so only a message popup is shown and nothing is
            // revived.
            PopupConfirm.Instance.Show(EncryptManager.decode("NA4fXAMbCQ=="),EncryptManager.decode("MAAfXBNUTiQNCwkVRAIKTgYQBAwFS0MNFVMHAQpdVxsbAQE="), null, null);
        }
    }
}
