/*
 * Holds the level's controls and player: the joystick, the life icons and a game-over flag that
 * EndLevel sets and Relife clears, with totalCoinEat counting collected coins.
 */
using System.Collections.Generic;
using Rooster;
using UnityEngine;

public class ControllerManager : SingletonGame<ControllerManager>
{
    public GameObject joyStick;
    public List<LifeAndPowerIcon> lifeIcons;
    public bool gameOver;
    public int totalCoinEat;

    /// <summary>
    /// Static, so it outlives a scene. Start searches only when none is held, and a player from an
    /// unloaded scene compares equal to null in Unity, so the search runs again.
    /// </summary>
    static Songoku songoku;

    public static Songoku GetSongoku()
    {
        return songoku;
    }

    public void SetController(Songoku player)
    {
        songoku = player;
    }

    void Start()
    {
        if (songoku == null)
        {
            songoku = FindObjectOfType<Songoku>();
        }
    }

    public void HideJoyStick()
    {
        joyStick.SetActive(false);
    }

    public void ShowJoyStick()
    {
        joyStick.SetActive(true);
    }

    public void EndLevel()
    {
        gameOver = true;
        HideJoyStick();
    }

    public void Relife()
    {
        gameOver = false;
        UIMainManager.Instance.HideRoot();
    }

    public void ResetLife()
    {
        // Icons below the saved life count show their heart and the rest hide it: with 3 lives and
        // 6 icons, the first three show.
        for (int i = 0; i < lifeIcons.Count; i++)
        {
            if (i < GameSharedPref.GetLife())
            {
                lifeIcons[i].ActiveChild();
            }
            else
            {
                lifeIcons[i].DeactiveChild();
            }
        }
    }
}
