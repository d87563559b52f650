// Stand-in for Spine (not available here): remembers per track the current animation name and the queued ones.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        readonly Dictionary<int, string> current = new Dictionary<int, string>();
        readonly Dictionary<int, List<string>> queued = new Dictionary<int, List<string>>();

        /// <summary>
        /// Replaces the track's animation and drops what was queued on it.
        /// </summary>
        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            current[trackIndex] = animationName;
            GetQueue(trackIndex).Clear();
        }

        public void AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            GetQueue(trackIndex).Add(animationName);
        }

        public string GetCurrent(int trackIndex)
        {
            string name;
            current.TryGetValue(trackIndex, out name);
            return name;
        }

        public IList<string> GetQueue(int trackIndex)
        {
            List<string> list;
            if (!queued.TryGetValue(trackIndex, out list))
            {
                queued[trackIndex] = list = new List<string>();
            }
            return list;
        }
    }
}
