/*
 * One world tile on the map. In Start it greys its name and switches to a sprite name suffixed
 * with worldId when the world is past the saved maximum and worldLock is false. A click always
 * plays the sound; for an open world it then stores worldId on MapManager and opens that world's
 * levels.
 */
using BaseData;
using Rooster;
using UnityEngine;

public class MapItemWorld : MonoBase
{
    public int worldId;

    public bool worldLock;

    public string mapName;

    public UILabel txtWorldName;

    private UISprite spriteMain;

    private void Start()
    {
        spriteMain = GetComponent<UISprite>();
        if (worldId > GameSharedPref.GetMaxWorld()&&!worldLock)
        {
            spriteMain.spriteName = EncryptManager.decode("CAcYQA0qAwYcOkoIFxcHAhEq") +worldId;
            txtWorldName.color = new Color(199f/255f, 199f/255f, 199f/255f);
        }
    }


    public void OnClick()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("ARoZWgUbMQQADE0K"));
        if (worldLock)
        {
            return;
        }

        if (worldId > GameSharedPref.GetMaxWorld())
        {
            return;
        }

        MapManager.Instance.worldId = worldId;
        MapManager.Instance.ShowLevelInWorld(mapName);
    }
}
