/*
 * Show turns the panel on and pauses the game by setting the time scale to zero.
 */
using Rooster;
using UnityEngine;

public class PopupSettings : SingletonGame<PopupSettings>
{
    public GameObject panel;

    public void Show()
    {
        panel.SetActive(true);
        Time.timeScale = 0;
    }
}
