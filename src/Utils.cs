/*
 * Static helpers that instantiate a prefab from Resources under an optional parent and format a
 * second count as a minutes:seconds timer.
 */
using UnityEngine;

public static class Utils
{
    public static GameObject LoadPrefab(string path, bool active, bool needScale, Transform parent = null)
    {
        // Resources.Load gives null when nothing is found at the path, and Instantiate then
        // throws, so the path must name a GameObject prefab.
        GameObject go = Object.Instantiate(Resources.Load<GameObject>(path), parent);
        go.SetActive(active);
        if (needScale)
        {
            go.transform.localScale = Vector3.one;
        }
        return go;
    }

    /// <summary>
    /// 75 gives "1:15".
    /// </summary>
    public static string ConvertSecondToTimer(int seconds)
    {
        // Minutes are neither padded nor capped at 60, so 3725 gives "62:05".
        return seconds / 60 + ":" + (seconds % 60).ToString("00");
    }
}
