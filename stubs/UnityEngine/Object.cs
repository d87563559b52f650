// Stand-in for Unity's engine (the host, not available here): the base of every engine object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        /// <summary>
        /// A destroyed object does not count as Equals(null) here, since only the same reference
        /// matches. In Unity, Equals uses the same null check as ==, so there a destroyed object
        /// equals null.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            // Gives the bare name, while Unity's ToString adds the type in brackets after it.
            return name;
        }

        /// <summary>
        /// Done at the end of the frame (or later by t seconds), as the engine does; null is ignored.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj)
            {
                Host.destroyQueue.Add((obj, Time.timeValue + t));
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component).gameObject;
            while (go.transform.parent != null)
            {
                go = go.transform.parent.gameObject;
            }
            go.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.ActiveComponents().FirstOrDefault(type.IsInstanceOfType);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.ActiveComponents().OfType<T>().ToArray();
        }

        /// <summary>
        /// Clones the GameObject (or the component's GameObject) with its children and components;
        /// references inside the clone point at the clone.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            // Only a GameObject or a Component can be cloned here, and any other object fails on
            // this cast, whereas Unity also clones other objects.
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Value is Component c && !(c is Transform))
                {
                    Remap(c, map);
                }
            }
            copy.transform.SetParent(parent);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.activeSelfValue = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.ResetState();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentValue = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out var mapped))
                    {
                        field.SetValue(c, mapped);
                    }
                    else if (value is IList list && IsObjectList(list.GetType()))
                    {
                        var copy = list is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(list.GetType());
                        for (int i = 0; i < list.Count; i++)
                        {
                            var item = list[i] is Object e && map.TryGetValue(e, out var m) ? m : list[i];
                            if (copy is Array)
                            {
                                copy[i] = item;
                            }
                            else
                            {
                                copy.Add(item);
                            }
                        }
                        field.SetValue(c, copy);
                    }
                }
            }
        }

        static bool IsObjectList(Type type)
        {
            var element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
            return element != null && typeof(Object).IsAssignableFrom(element);
        }
    }
}
