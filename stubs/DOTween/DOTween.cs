// Stand-in for DOTween (not available here): a small tween engine with only the members the game calls.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InQuad, OutQuad, InOutQuad }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        public static void Init()
        {
            if (driver == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        /// <summary>
        /// Removes every live tween; with complete, first puts each at its end value and runs its own
        /// OnComplete (not a sequence's inner callbacks), and a tween that such a callback starts is
        /// removed too.
        /// </summary>
        public static void KillAll(bool complete = false)
        {
            if (complete)
            {
                foreach (Tween t in tweens.ToArray())
                {
                    t.End();
                    t.Finish();
                }
            }
            foreach (Tween t in tweens)
            {
                t.killed = true;
            }
            tweens.Clear();
        }

        internal static T Add<T>(T t) where T : Tween
        {
            Init();
            tweens.Add(t);
            return t;
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.link is not null && t.link == null)
                {
                    t.killed = true;
                }
                else if (t.killed || !t.Advance(dt))
                {
                    continue;
                }
                tweens.Remove(t);
                t.Finish();
            }
        }
    }
}
