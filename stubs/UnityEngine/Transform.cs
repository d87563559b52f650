// Stand-in for Unity's engine (the host, not available here): position and hierarchy of an object.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion rotation { get; set; } = Quaternion.identity;

        /// <summary>
        /// The parent's position plus the local one; children don't inherit rotation or scale.
        /// </summary>
        public Vector3 position
        {
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentValue; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Matches only a direct child's name, while Unity's Find also takes a slash path to deeper
        /// children.
        /// </summary>
        public Transform Find(string childName)
        {
            return children.FirstOrDefault(c => c.gameObject.name == childName);
        }

        /// <summary>
        /// Keeps localPosition, so the world position moves with the new parent; Unity's
        /// one-argument SetParent keeps the world position instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            var go = gameObject;
            if (parentValue != null)
            {
                parentValue.children.Remove(this);
            }
            else if (go.isRoot)
            {
                Host.roots.Remove(go);
                go.isRoot = false;
            }
            parentValue = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else if (!go.isAsset)
            {
                Host.roots.Add(go);
                go.isRoot = true;
            }
            Host.SyncTree(go);
        }
    }
}
