// Stand-in for NGUI (not available here): the base of the tween components, moving a factor between 0 and 1 over duration on unscaled time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    float factor;
    bool forward = true;

    public void Play(bool forward)
    {
        this.forward = forward;
        enabled = true;
    }

    public void PlayReverse()
    {
        Play(false);
    }

    protected void Update()
    {
        factor = Mathf.Clamp01(factor + (forward ? 1 : -1) * Time.unscaledDeltaTime / Mathf.Max(duration, 0.0001f));
        Apply(factor);
        if (factor == (forward ? 1 : 0))
        {
            enabled = false;
        }
    }

    protected abstract void Apply(float factor);
}
