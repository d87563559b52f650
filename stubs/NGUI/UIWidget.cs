// Stand-in for NGUI (not available here): the base of the widgets, only its colour.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}
