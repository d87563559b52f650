// Stand-in for NGUI (not available here): tweens the local position.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Apply(float factor)
    {
        transform.localPosition = from + (to - from) * factor;
    }
}
