// Stand-in for NGUI (not available here): tweens the alpha of the widget on the same object.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;

    protected override void Apply(float factor)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null)
        {
            Color c = w.color;
            w.color = new Color(c.r, c.g, c.b, from + (to - from) * factor);
        }
    }
}
