// Stand-in for 2D Toolkit (not available here): a text mesh holding its text.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}
