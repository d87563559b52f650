/*
 * Sets a level up in Start. Boss levels move scene objects into place, load a prefab under one of
 * them, shift the camera's Y offset, look up the boss component for the current world and start a
 * two-part music track; other levels only start their own two-part music. The class also holds the
 * level's time value and a beam counter clamped at zero. EndBoss reaches the boss that Start
 * found, so it depends on Start having run.
 */
using DG.Tweening;
using Rooster;
using Rooster.BaseData;
using UnityEngine;


public class LevelManager : SingletonGame<LevelManager>
{
    

    private void Start()
    {
        if (levelBoss)
        {
            // GameObject.Find only finds active objects; if this one is missing or inactive, Find
            // returns null and the transform access throws.
            GameObject.Find(EncryptManager.decode("ODokcw==")).transform.localPosition =
                new Vector3(0, 4, 0);
            var prefabLoad = Utils.LoadPrefab(EncryptManager.decode("Kx8vQRkG"), active: true, needScale: false,
                GameObject.Find(EncryptManager.decode("ODokcw==")).transform);
            prefabLoad.transform.localPosition = new Vector3(0.92f, -2.96f, 0);
            SmoothFollow.Instance.ChangeOffsetCameraY(-1.55f);
            GameObject.Find(EncryptManager.decode("Mw4DSwYhBwoJFw==")).transform.localPosition =
                new Vector3(-0.02f, -0.13f, 10);
            // Only worlds 1 to 5 store a boss; for any other world nothing is stored and EndBoss
            // calls nothing.
            if (GameSharedPref.GetCurrentWorld() == 1)
            {
                BossTenshinhan = FindObjectOfType<BossTenshinhan>();
            }
            else if (GameSharedPref.GetCurrentWorld() == 2)
            {
                BossPicollo = FindObjectOfType<BossPicollo>();
            }
            else if (GameSharedPref.GetCurrentWorld() == 3)
            {
                BossVegeta = FindObjectOfType<BossVegeta>();
            }
            else if (GameSharedPref.GetCurrentWorld() == 4)
            {
               Boss4 = FindObjectOfType<Boss4>();
            }
            else if (GameSharedPref.GetCurrentWorld() == 5)
            {
                Boss5 = FindObjectOfType<Boss5>();

            }

            // The intro track plays once; after 18.219 s the looping track takes over, so the
            // delay has to match the intro's length. The handoff is linked to this object, so it is
            // dropped if the level is left first.
            SoundManager.Instance.PlayMusic(EncryptManager.decode("IQAeXTU0"),false);
            
            DOTween.Sequence().AppendInterval(18.219f).AppendCallback(() =>
            {
                SoundManager.Instance.PlayMusic(EncryptManager.decode("IQAeXTU3"));
            }).SetLink(gameObject);
        }
        else
        {
            SoundManager.Instance.PlayMusic(EncryptManager.decode("MBsMSQ8qLw=="),false);
            // Same intro-then-loop handoff as the boss branch, with 20.847 s as this intro's
            // length.
            DOTween.Sequence().AppendInterval(20.847f).AppendCallback(() =>
            {
                SoundManager.Instance.PlayMusic(EncryptManager.decode("MBsMSQ8qLA=="));
            }).SetLink(gameObject);
        }
    }

    public int time;

    /// <summary>
    /// Collected coins plus 30% of time, rounded: 40 coins with time 30 gives RoundToInt(49.0) =
    /// 49.
    /// </summary>
    public int MaxCoinLevel()
    {
        return Mathf.RoundToInt(ControllerManager.Instance.totalCoinEat + time*0.3f);
    }

    public int GetTimeRemaining()
    {
        return time;
    }


    public int LimitBeam { get; set; }

    /// <summary>
    /// Clamping keeps the count at 0 when it is called with no beams left, so it never goes
    /// negative.
    /// </summary>
    public void UpdateLimitBeam()
    {
        LimitBeam--;
        if (LimitBeam <= 0)
        {
            LimitBeam = 0;
        }
    }

    public bool levelBoss;
    public BossTenshinhan BossTenshinhan { get; set; }
    public BossPicollo BossPicollo { get; set; }
    public BossVegeta BossVegeta { get; set; }
    public Boss4 Boss4 { get; set; }
    public Boss5 Boss5 { get; set; }

    /// <summary>
    /// On a non-boss level this does nothing. If Start found no boss of the current world's type,
    /// the stored reference is null and the EndGame call throws.
    /// </summary>
    public void EndBoss()
    {
        if (levelBoss)
        {
            if (GameSharedPref.GetCurrentWorld() == 1)
            {
                BossTenshinhan.EndGame();
            }
            else if (GameSharedPref.GetCurrentWorld() == 2)
            {
                BossPicollo.EndGame();
            }
            else if (GameSharedPref.GetCurrentWorld() == 3)
            {
                BossVegeta.EndGame();
            }
            else if (GameSharedPref.GetCurrentWorld() == 4)
            {
                Boss4.EndGame();
            }
            else if (GameSharedPref.GetCurrentWorld() == 5)
            {
                Boss5.EndGame();
            }
        }
    }
}
