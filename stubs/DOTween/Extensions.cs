// Stand-in for DOTween (not available here): the chained settings and the Transform shortcuts the game calls.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            t.curve = null;
            return t;
        }

        /// <summary>
        /// The curve is read at k from 0 to 1 here, while DOTween stretches the tween over the time
        /// of the curve's last key, so a curve whose keys run past 1 is cut short in this stub.
        /// </summary>
        public static T SetEase<T>(this T t, AnimationCurve curve) where T : Tween
        {
            t.curve = curve;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>
        /// The tween is killed, its callbacks unrun, once the linked object is destroyed.
        /// </summary>
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween
        {
            t.link = gameObject;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return Make(target, duration, () => from = target.localPosition.x, k =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(Snap(from + (endValue - from) * k, snapping), p.y, p.z);
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return Make(target, duration, () => from = target.localPosition.y, k =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, Snap(from + (endValue - from) * k, snapping), p.z);
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return Make(target, duration, () => from = target.localPosition, k =>
            {
                Vector3 v = from + (endValue - from) * k;
                target.localPosition = new Vector3(Snap(v.x, snapping), Snap(v.y, snapping), Snap(v.z, snapping));
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return Make(target, duration, () => from = target.localScale, k => target.localScale = from + (Vector3.one * endValue - from) * k);
        }

        /// <summary>
        /// Moves the position linearly through the points by length, from where the transform is when the
        /// tween starts; the path type, mode, resolution and gizmo colour are taken and unused.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            Vector3[] points = null;
            return Make(target, duration, () =>
            {
                points = new Vector3[path.Length + 1];
                points[0] = target.position;
                path.CopyTo(points, 1);
            }, k => target.position = PathPoint(points, k));
        }

        static Vector3 PathPoint(Vector3[] points, float k)
        {
            float length = 0;
            for (int i = 1; i < points.Length; i++)
            {
                length += Vector3.Distance(points[i - 1], points[i]);
            }
            float d = k * length;
            for (int i = 1; i < points.Length; i++)
            {
                float s = Vector3.Distance(points[i - 1], points[i]);
                if (d <= s && s > 0)
                {
                    return points[i - 1] + (points[i] - points[i - 1]) * (d / s);
                }
                d -= s;
            }
            return points[points.Length - 1];
        }

        static float Snap(float v, bool snapping)
        {
            return snapping ? Mathf.Round(v) : v;
        }

        static Tweener Make(Transform target, float duration, System.Action begin, System.Action<float> apply)
        {
            return DOTween.Add(new Tweener { target = target, duration = duration, begin = begin, apply = apply });
        }
    }
}
