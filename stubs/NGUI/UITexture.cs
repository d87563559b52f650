// Stand-in for NGUI (not available here): a widget showing a texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
