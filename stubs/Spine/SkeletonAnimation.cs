// Stand-in for Spine (not available here): the animated skeleton component, its skeleton and animation state.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        Skeleton _skeleton;
        AnimationState _state;

        public Skeleton skeleton
        {
            get { return _skeleton ?? (_skeleton = new Skeleton()); }
        }

        public AnimationState state
        {
            get { return _state ?? (_state = new AnimationState()); }
        }

        /// <summary>
        /// Setting it loops that animation on track 0.
        /// </summary>
        public string AnimationName
        {
            get { return state.GetCurrent(0); }
            set { state.SetAnimation(0, value, true); }
        }
    }
}
