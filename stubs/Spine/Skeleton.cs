// Stand-in for Spine (not available here): a skeleton holding its flips and colour.
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        public bool flipX, flipY;
        public Color color = Color.white;

        public void SetColor(Color color)
        {
            this.color = color;
        }
    }
}
