// Stand-in for NGUI (not available here): a grid that lays its active children out in a row.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200;

    public void Reposition()
    {
        int i = 0;
        for (int c = 0; c < transform.childCount; c++)
        {
            Transform child = transform.GetChild(c);
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(i++ * cellWidth, 0);
            }
        }
    }
}
