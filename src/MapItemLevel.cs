/*
 * One level button on the map. Each time it is enabled, it shows the saved best coin count and the
 * level number for MapManager's current world. It marks itself locked, with a grey label and a
 * locked sprite, when its level is past the world's unlocked level. Clicking an unlocked button
 * saves the level as current and loads the play scene.
 */
using BaseData;
using Rooster;
using UnityEngine;

public class MapItemLevel : MonoBase
{
    public int level;

    public bool levelBoss;

    public UILabel txtScore;

    public UILabel txtLevel;

    private UISprite spriteMain;

    private bool isLock;

    private void OnEnable()

    {
        if (spriteMain==null)
        {
            spriteMain = GetComponent<UISprite>();
        }
        
        // worldId is read at enable time, so MapManager.worldId must be set before the level group
        // is activated.
        txtScore.text = GameSharedPref.GetMaxCoinLevel(MapManager.Instance.worldId, level).ToString();
        txtLevel.text = level.ToString();
        var levelInWorld = GameSharedPref.GetLevelInWorld(MapManager.Instance.worldId);
        // With 4 levels unlocked, level 4 is open and level 5 is locked; levelBoss only picks
        // which sprite variant is used.
        if (level > levelInWorld)
        {
            isLock = true;
            txtLevel.color = new Color(199f/255f, 199f/255f, 199f/255f);
            if (levelBoss){
                spriteMain.spriteName = EncryptManager.decode("CAcYQA0qAgIaAEI+BhkWHSsZHQYY");
            }
            else
            {
                spriteMain.spriteName = EncryptManager.decode("CAcYQA0qAgIaAEI+CBkGBQ==");
            }
        }
        else
        {
            isLock = false;
            txtLevel.color = new Color(1, 240f/255f, 0);
            if (levelBoss){
                spriteMain.spriteName = EncryptManager.decode("CAcYQA0qAgIaAEI+BhkWHQ==");
            }
            else
            {
                spriteMain.spriteName = EncryptManager.decode("CAcYQA0qAgIaAEI=");
            }
        }
    }

    
    private void OnClick()
    {

        if (!isLock)
        {

            SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
            GameSharedPref.SetCurrentLevel(MapManager.Instance.worldId, level);

            Application.LoadLevel(EncryptManager.decode("Lg4EQC0UAwI/BksPAQ=="));
        }
    }
}
