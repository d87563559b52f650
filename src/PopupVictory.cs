/*
 * On a win, stops the music, hides the joystick and writes the coin and score labels. It then
 * reads the current world, level and score to update the saved best score and unlock progress in
 * GameSharedPref.
 */
using Rooster;

public class PopupVictory : SingletonGame<PopupVictory>
{
    public UILabel txtCoin, txtScore;

    /// <summary>
    /// Shows coins and score, saves a better score and unlocks the next level, or the next world after a boss.
    /// </summary>
    public void Show()
    {
        SoundManager.Instance.StopAllMusic();
        SoundManager.Instance.PlaySound("victory");
        ControllerManager.Instance.HideJoyStick();
        txtCoin.text = ControllerManager.Instance.totalCoinEat.ToString();

        int world = GameSharedPref.GetCurrentWorld();
        int level = GameSharedPref.GetCurrentLevel();
        int score = LevelManager.Instance.MaxCoinLevel();
        txtScore.text = score.ToString();
        // Only a higher score is saved; a level never won reads 0.
        if (score > GameSharedPref.GetMaxCoinLevel(world, level))
        {
            GameSharedPref.SetMaxCoinLevel(world, level, score);
        }

        if (LevelManager.Instance.levelBoss)
        {
            // A boss win opens the next world only if the saved max world isn't already past it:
            // winning world 2 with max 2 stores 3, and with max 4 stores nothing.
            if (GameSharedPref.GetMaxWorld() <= world)
            {
                GameSharedPref.SetMaxWorld(world + 1);
            }
        }
        else if (GameSharedPref.GetLevelInWorld(world) <= level)
        {
            // Other levels raise the world's unlocked level to level+1 the same way: winning level
            // 2 with 2 unlocked stores 3.
            GameSharedPref.SetLevelInWorld(world, level + 1);
        }
    }
}
