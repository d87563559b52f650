/*
 * Prepares the gameplay scene in Awake. Unless test is set, it loads the prefab for the saved
 * world and level and logs that screen. In every case it then hides the banner, requests an
 * interstitial and a video ad, and completes and kills all running tweens. checkRelife is reset
 * and the time scale restored each time the scene starts.
 */
using DG.Tweening;
using Rooster;
using Rooster.BaseData;
using tk2dRuntime.TileMap;
using UnityEngine;

public class GameManager : SingletonGame<GameManager>
{
    private void Awake()
    {
        checkRelife = false;
        Time.timeScale = 1;
        if (!test)
        {
            // For world 2, level 3 the suffix is "2-3", appended to a decoded prefix.
            level = EncryptManager.decode("LwobSwY=") + GameSharedPref.GetCurrentWorld() + "-" + GameSharedPref.GetCurrentLevel();
            Utils.LoadPrefab(level, active: true, needScale: false);
            GoogleAnalyticManager.Instance.LogScreen(ScreenTrack.MainGameScene.ToString()+"_"+level);
        }

        AdmobManager.Instance.HideBanner();
        AdmobManager.Instance.RequestInterstitial();
        AdmobManager.Instance.RequestVideo();
        DOTween.KillAll(true);
    }


    public string level { get; set; }
  

    public void ShowGooglePlus()
    {
        // Opens the Google Plus page only when the saved world-level pair equals one of four
        // decoded values.
        if (GameSharedPref.GetCurrentWorld()+"-"+GameSharedPref.GetCurrentLevel()==EncryptManager.decode("UkJe") ||
            GameSharedPref.GetCurrentWorld()+"-"+GameSharedPref.GetCurrentLevel()==EncryptManager.decode("UkJY") ||
            GameSharedPref.GetCurrentWorld()+"-"+GameSharedPref.GetCurrentLevel()==EncryptManager.decode("UUJf") ||
            GameSharedPref.GetCurrentWorld()+"-"+GameSharedPref.GetCurrentLevel()==EncryptManager.decode("UUJY"))
        {
            GooglePlus2x.showGooglePlus(Constants.PACKAGE_NAME);
        }
    }

    public bool test;
    public bool checkRelife;
    
    public bool saiya;
    
}
