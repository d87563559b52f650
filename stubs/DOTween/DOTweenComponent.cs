// Stand-in for DOTween (not available here): the hidden component that drives the tweens each frame on scaled time.
using UnityEngine;

namespace DG.Tweening
{
    internal class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }

        /// <summary>
        /// Kept across scene loads, it ends only with the whole run, and the tweens end with it.
        /// </summary>
        void OnDestroy()
        {
            DOTween.KillAll();
        }
    }
}
