/*
 * Runs the map scene, a horizontal scroll view of worlds with a level group that slides over it.
 * When scrolling stops, the world whose x position matches the scroll offset gets the highlight
 * effect and its page dot. ShowLevelInWorld and BackButton tween the two groups in opposite
 * directions. A worldId above zero marks the level view as open.
 */
using System.Collections.Generic;
using DG.Tweening;
using Rooster;
using UnityEngine;

public class MapManager : SingletonGame<MapManager>
{
    public List<Transform> levelWorldList;
    public List<GameObject> dotList;
    public List<GameObject> levelItemList;
    public Transform levelGroup;
    public UIScrollView scrollView;
    public UIScrollView scrollViewChild;
    public UIGrid gridChild;
    public Transform effectBack;
    public Transform worldGroup;
    
    public UILabel txtRuntime;
    public AnimationCurve curve;

    public int worldId { get; set; }

    private void Start()
    {
        Time.timeScale = 1;
        scrollView.onStoppedMoving += OnStoppedWorld;
        scrollView.onDragStarted += OnDragStartWorld;
        dotList[0].SetActive(true);

        AdmobManager.Instance.HideBanner();
        SoundManager.Instance.PlayMusic(Constants.MENU_MUSIC);
        GoogleAnalyticManager.Instance.LogScreen(ScreenTrack.MapScene.ToString());
    }

    void OnDragStartWorld()
    {
        effectBack.gameObject.SetActive(false);
    }
    
    private void OnStoppedWorld()
    {
        effectBack.gameObject.SetActive(true);
        // Positions are compared as rounded absolute values, so a world at x = 640 matches a
        // scroll offset of -640; an offset between two worlds matches none.
        var valueX = Mathf.RoundToInt(scrollView.transform.localPosition.x);

        var worldIndex = -1;
        for (int i = 0; i < levelWorldList.Count; i++)
        {
            var worldX = Mathf.RoundToInt(Mathf.Abs(levelWorldList[i].localPosition.x));
            if (Mathf.RoundToInt(Mathf.Abs(valueX)) == Mathf.RoundToInt(Mathf.Abs(worldX)))
            {
                worldIndex = i;
                effectBack.parent = levelWorldList[i];
                effectBack.localPosition = Vector3.zero;
                break;
            }
        }
        
        for (int i = 0; i < dotList.Count; i++)
        {
            dotList[i].SetActive(false);
        }
        
        
        // If no world matched, worldIndex stays -1 and this index throws.
        dotList[worldIndex].SetActive(true);

    }



    public void OnClickBack()
    {
        BackButton();
    }

    private void BackButton()
    {
        // A worldId above zero means a world's levels are showing, so Back closes them; at zero,
        // Back leaves the map scene.
        if (worldId > 0)
        {
            worldGroup.DOLocalMoveY(0, 0.58f).SetEase(curve);
            levelGroup.DOLocalMoveY(-1000, 0.58f).SetEase(curve).OnComplete(() =>
            {
                levelGroup.gameObject.SetActive(false);
            worldId = 0;
                scrollViewChild.transform.localPosition = Vector3.zero;
                scrollViewChild.panel.clipOffset = new Vector2(0, 0);
                gridChild.transform.localPosition = Vector3.zero;
            });
        }
        else
        {
            Application.LoadLevel(EncryptManager.decode("LgoDWzkWCwkJ"));
        }
    }

    public void ShowLevelInWorld(string mapName)
    {
        levelGroup.gameObject.SetActive(true);
        worldGroup.DOLocalMoveY(1000, 0.58f).SetEase(curve);
        levelGroup.DOLocalMoveY(0, 0.58f).SetEase(curve);
        txtRuntime.text = mapName;
        var levelInWorld = GameSharedPref.GetLevelInWorld(worldId);
        // Offsets the grid by the x of the last unlocked level: with 3 unlocked it uses
        // levelItemList[2]. levelInWorld must be between 1 and the list count.
        gridChild.transform.localPosition = new Vector3(-levelItemList[levelInWorld - 1].transform.localPosition.x,
            gridChild.transform.localPosition.y);
    }
}
