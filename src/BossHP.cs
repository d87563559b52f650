/*
 * Sets the bar fill to hp over maxHp, never below zero: 2 of 5 gives 0.4.
 */
using Rooster;

public class BossHP : SingletonGame<BossHP>
{
    public UISprite bar;

    public void Show(float hp, float maxHp)
    {
        bar.fillAmount = UnityEngine.Mathf.Max(0f, hp / maxHp);
    }
}
