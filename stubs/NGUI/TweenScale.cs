// Stand-in for NGUI (not available here): tweens the local scale.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Apply(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }
}
