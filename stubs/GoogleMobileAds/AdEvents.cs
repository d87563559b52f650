// Stand-in for the Google Mobile Ads SDK (not available here): a hidden component that delivers the
// ads' load events on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    internal class AdEvents : MonoBehaviour
    {
        static readonly List<Action> pending = new List<Action>();
        static AdEvents driver;

        internal static void NextFrame(Action action)
        {
            if (driver == null)
            {
                var go = new GameObject("[Ads]");
                DontDestroyOnLoad(go);
                driver = go.AddComponent<AdEvents>();
            }
            pending.Add(action);
        }

        void Update()
        {
            var due = pending.ToArray();
            pending.Clear();
            Array.ForEach(due, a => a());
        }

        void OnDestroy()
        {
            pending.Clear();
        }
    }
}
