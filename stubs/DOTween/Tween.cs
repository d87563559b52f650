// Stand-in for DOTween (not available here): tweens, tweeners and sequences.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A bare Tween is a wait of duration seconds; its OnComplete is also how a sequence callback runs.
    /// </summary>
    public class Tween
    {
        internal float delay, duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal TweenCallback onComplete;
        internal bool killed;
        internal GameObject link;

        /// <summary>
        /// Moves the tween dt seconds on; true once it has ended.
        /// </summary>
        internal virtual bool Advance(float dt)
        {
            elapsed += dt;
            return elapsed >= delay + duration;
        }

        /// <summary>
        /// Puts the tween at its end value without running any callback.
        /// </summary>
        internal virtual void End()
        {
        }

        internal void Finish()
        {
            if (killed)
            {
                return;
            }
            killed = true;
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }

    public class Tweener : Tween
    {
        internal Transform target;
        internal System.Action begin;
        internal System.Action<float> apply;
        bool started;

        internal override bool Advance(float dt)
        {
            if (target == null)
            {
                killed = true;
                return true;
            }
            elapsed += dt;
            if (elapsed < delay)
            {
                return false;
            }
            Capture();
            float k = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1;
            apply(curve != null ? curve.Evaluate(k) : Eval(k));
            return k >= 1;
        }

        /// <summary>
        /// A tween whose target is gone is killed instead, so its OnComplete does not run.
        /// </summary>
        internal override void End()
        {
            if (target == null)
            {
                killed = true;
            }
            else if (!killed)
            {
                Capture();
                apply(1);
            }
        }

        void Capture()
        {
            if (!started)
            {
                started = true;
                begin();
            }
        }

        float Eval(float k)
        {
            switch (ease)
            {
                case Ease.InQuad: return k * k;
                case Ease.OutQuad: return k * (2 - k);
                case Ease.InOutQuad: return k < 0.5f ? 2 * k * k : -1 + (4 - 2 * k) * k;
                default: return k;
            }
        }
    }

    /// <summary>
    /// Runs its parts one after the other on its own timeline.
    /// </summary>
    public class Sequence : Tween
    {
        readonly List<Tween> parts = new List<Tween>();
        int index;

        public Sequence Append(Tween t)
        {
            DOTween.Remove(t);
            parts.Add(t);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            return Append(new Tween { duration = interval });
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            return Append(new Tween { onComplete = callback });
        }

        internal override bool Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < delay)
            {
                return false;
            }
            dt = Mathf.Min(dt, elapsed - delay);
            while (index < parts.Count)
            {
                Tween p = parts[index];
                if (!p.Advance(dt))
                {
                    return false;
                }
                // The time left over past the end of this part goes to the next one.
                dt = Mathf.Max(0, p.elapsed - p.delay - p.duration);
                index++;
                p.Finish();
                if (killed)
                {
                    return true;
                }
            }
            return true;
        }

        internal override void End()
        {
            if (!killed)
            {
                foreach (Tween p in parts)
                {
                    p.End();
                }
            }
        }
    }
}
