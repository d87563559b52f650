// Stand-in for NGUI (not available here): a panel holding its clip offset.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}
