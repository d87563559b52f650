// Stand-in for Unity's engine (the host, not available here): a scene object holding components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isRoot;
        internal bool isAsset;
        internal bool keep;

        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (root)
            {
                isRoot = true;
                Host.roots.Add(this);
            }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                var parent = transform.parent;
                return !destroyed && activeSelfValue && (parent != null ? parent.gameObject.activeInHierarchy : isRoot);
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue != value)
            {
                activeSelfValue = value;
                Host.SyncTree(this);
            }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Host.Sync(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive children and inactive branches are searched too, whereas Unity's
            // GetComponentInChildren skips inactive objects unless told to include them.
            return Host.Tree(this, false).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method on every component that has it, as a button or the physics would.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var c in components.ToList())
            {
                var method = Host.FindMethod(c.GetType(), methodName, value == null ? 0 : 1) ?? (value == null ? Host.FindMethod(c.GetType(), methodName, 1) : null);
                if (method != null)
                {
                    received = true;
                    Host.Catch(() => method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value }));
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            // Only the whole name is matched; Unity's Find also takes a path with slashes such as
            // "Arm/Hand".
            return Host.ActiveObjects().FirstOrDefault(g => g.name == name);
        }
    }
}
