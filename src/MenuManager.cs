/*
 * Runs the menu scene. Awake starts analytics. Start optionally wipes prefs, seeds first-run
 * values, sets the sound and music button sprites from SoundManager's state, removes a second
 * OpenIABEventManager, hides the banner and plays menu music. Each button handler plays a click
 * sound, then toggles audio, changes scene, opens the leaderboard or invite, or buys ad removal.
 * Escape opens an exit confirmation.
 */
using RenbeDor;
using DG.Tweening;
using Rooster;
using UnityEngine;

public class MenuManager : SingletonGame<MenuManager>
{
    public UISprite buttonSound;
    public UISprite buttonMusic;
    public bool clearData;


    private void Awake()
    {
        GoogleAnalyticManager.Instance.Init();
        GoogleAnalyticManager.Instance.LogScreen(ScreenTrack.MenuScene.ToString());
    }

    private void Start()
    {
        // Deletes every PlayerPrefs key when the inspector flag is set, before the first-run check
        // below.
        if (clearData)
        {
            PlayerPrefs.DeleteAll();
        }
        
        // Seeds two lives, two kame, 100 power, 100 coins and world 1 as the highest, turns sound
        // and music on, then calls SetFirst, which IsFirst checks.
        if (!GameSharedPref.IsFirst())
        {
            GameSharedPref.SetLife(2);
            GameSharedPref.SetKame(2);
            GameSharedPref.SetPower(100);
            GameSharedPref.SetCoin(100);
            GameSharedPref.SetMaxWorld(1);
            SoundManager.Instance.SoundOn();
            SoundManager.Instance.MusicOn();
            GameSharedPref.SetFirst();
        }

        DOTween.Init();

        // Sprites are chosen from the saved state. Each click handler sets the opposite sprite and
        // then toggles, so button and state stay in step.
        if (SoundManager.Instance.IsMusicOn)
        {
            buttonMusic.spriteName = EncryptManager.decode("Ljo+ZykqISk=");
        }
        else
        {
            buttonMusic.spriteName = EncryptManager.decode("Ljo+ZykqISEq");
        }

        if (SoundManager.Instance.IsSoundOn)
        {
            buttonSound.spriteName = EncryptManager.decode("MCA4YC4qISk=");
        }
        else
        {
            buttonSound.spriteName = EncryptManager.decode("MCA4YC4qISEq");
        }

        // Destroys only the second instance found; any further instances stay.
        OpenIABEventManager[] eventManagers = FindObjectsOfType<OpenIABEventManager>();
        if (eventManagers.Length > 1)
        {
            Destroy(eventManagers[1].gameObject);
        }

        AdmobManager.Instance.HideBanner();

        SoundManager.Instance.PlayMusic(Constants.MENU_MUSIC);
    }


    public void OnClickSound()
    {
        // The click sound is requested before the toggle, so it plays under the old setting.
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        if (SoundManager.Instance.IsSoundOn)
        {
            buttonSound.spriteName = EncryptManager.decode("MCA4YC4qISEq");
            SoundManager.Instance.SoundOff();
        }
        else
        {
            buttonSound.spriteName = EncryptManager.decode("MCA4YC4qISk=");
            SoundManager.Instance.SoundOn();
        }
    }

    public void OnClickMusic()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        if (SoundManager.Instance.IsMusicOn)
        {
            buttonMusic.spriteName = EncryptManager.decode("Ljo+ZykqISEq");
            SoundManager.Instance.MusicOff();
        }
        else
        {
            buttonMusic.spriteName = EncryptManager.decode("Ljo+ZykqISk=");
            SoundManager.Instance.MusicOn();
        }

        // Runs after either branch, so turning music back on starts the menu track again.
        SoundManager.Instance.PlayMusic(Constants.MENU_MUSIC);
    }

    public void OnClickPlay()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        Application.LoadLevel(EncryptManager.decode("Lg4dfQkQAAI="));
    }

    public void OnClickShop()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        Application.LoadLevel(EncryptManager.decode("MAcCXjkWCwkJ"));
    }
    
    public void OnClickLeaderBoard()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        GPSManager.Instance.AuthenticateAndShowLeaderBoard();
    }
    
    public void OnClickFreeCoin()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        BF.InviteFB();

    }
    
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
            PopupConfirm.Instance.Show(EncryptManager.decode("JjckekoyLyop"), Constants.MENU_EXIT_GAME, () => { Application.Quit(); });
        }
    }
    
    public void OnClickRemoveAds()
    {
        // Ads are removed and the banner hidden only when the purchase reports success; any other
        // result changes nothing here.
        InAppManager.Instance.PurchaseProduct(EncryptManager.decode("EQoAQRwQMQYI"),iap =>
        {
            if (iap.success)
            {
                GameSharedPref.RemoveAds();
                AdmobManager.Instance.HideBanner();
            }
        });
    }
    
}
