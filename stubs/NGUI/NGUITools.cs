// Stand-in for NGUI (not available here): the one helper the game calls.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// An instance of the prefab under the parent, at local position zero and scale one.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab, parent.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
