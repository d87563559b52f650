// Stand-in for Unity's engine (the host, not available here): the calls a host uses to drive the game,
// frames, lifecycle, coroutines and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, MethodInfo method, double due)> invokes = new List<(MonoBehaviour, MethodInfo, double)>();
        internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static List<Component> deferred;
        static string pendingLoad;
        internal static int frameCount;

        public static readonly List<string> Logs = new List<string>();

        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> Roots
        {
            get { return roots.ToList(); }
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void PressKey(KeyCode key)
        {
            Input.pending.Add(key);
        }

        internal static void RequestLoad(string name)
        {
            pendingLoad = name;
        }

        /// <summary>
        /// Ends every object of the scene but those kept with DontDestroyOnLoad, then builds the
        /// named scene; Awake and OnEnable run once the whole scene is built.
        /// </summary>
        public static void ApplyPendingLoad()
        {
            var name = pendingLoad;
            if (name == null)
            {
                return;
            }
            pendingLoad = null;
            foreach (var root in roots.Where(r => !r.keep).ToList())
            {
                DestroyNow(root);
            }
            Application.loadedLevelName = name;
            // By this point the old scene has been ended and loadedLevelName changed even for an
            // unknown name; Unity logs the error and keeps the current scene.
            if (!scenes.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered.");
                return;
            }
            deferred = new List<Component>();
            build();
            var built = deferred;
            deferred = null;
            built.ForEach(Sync);
        }

        /// <summary>
        /// One frame of dt seconds of real time: Start, FixedUpdate, coroutines, Invoke timers,
        /// Update, LateUpdate, then destroys and a pending scene load.
        /// </summary>
        public static void Step(float dt)
        {
            frameCount++;
            Time.unscaledDeltaTime = dt;
            // deltaTime is not capped here, while Unity limits it to Time.maximumDeltaTime, so a
            // long step of 2 seconds gives a deltaTime of 2 here.
            Time.deltaTime = dt * Time.timeScale;
            Time.timeValue += Time.deltaTime;
            Input.down = Input.pending;
            Input.pending = new HashSet<KeyCode>();
            foreach (var c in Live().Where(c => !c.started).ToList())
            {
                if (c.live && !c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            // FixedUpdate runs exactly once per step whatever dt is; Unity runs it at its fixed
            // interval, so zero, one or several times in a frame.
            CallAll("FixedUpdate");
            // Coroutines resume here, before Update; in Unity, one waiting on null or
            // WaitForSeconds resumes after all Update calls of the frame.
            foreach (var co in coroutines.ToList())
            {
                if (!co.done && co.frame < frameCount && Ready(co))
                {
                    Advance(co);
                }
            }
            coroutines.RemoveAll(co => co.done);
            foreach (var inv in invokes.Where(i => i.due <= Time.timeValue).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner)
                {
                    Catch(() => inv.method.Invoke(inv.owner, null));
                }
            }
            CallAll("Update");
            CallAll("LateUpdate");
            foreach (var d in destroyQueue.Where(d => d.due <= Time.timeValue).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
            Input.down.Clear();
            ApplyPendingLoad();
        }

        /// <summary>
        /// Ends every object, kept ones too, and forgets prefs, assets, time, logs and input.
        /// </summary>
        public static void Reset()
        {
            foreach (var root in roots.ToList())
            {
                DestroyNow(root);
            }
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingLoad = null;
            PlayerPrefs.DeleteAll();
            Resources.assets.Clear();
            Time.timeScale = 1;
            Time.timeValue = 0;
            Input.pending.Clear();
            Input.down.Clear();
            Random.Seed(1);
            Logs.Clear();
            QuitRequested = false;
            Application.loadedLevelName = null;
        }

        static bool Ready(Coroutine co)
        {
            if (co.waitFor is Coroutine inner)
            {
                return inner.done;
            }
            return co.waitFor is WaitForSeconds ? Time.timeValue >= co.resumeAt : true;
        }

        internal static void Advance(Coroutine co)
        {
            bool more = false;
            if (co.owner)
            {
                Catch(() => more = co.routine.MoveNext());
            }
            if (!more)
            {
                co.done = true;
                return;
            }
            co.frame = frameCount;
            co.waitFor = co.routine.Current;
            if (co.waitFor is WaitForSeconds wait)
            {
                co.resumeAt = Time.timeValue + wait.seconds;
            }
            else if (co.waitFor is IEnumerator nested)
            {
                co.waitFor = co.owner.StartCoroutine(nested);
            }
        }

        static void CallAll(string method)
        {
            foreach (var c in Live().ToList())
            {
                if (c.live)
                {
                    Call(c, method);
                }
            }
        }

        static IEnumerable<Behaviour> Live()
        {
            return ActiveComponents().OfType<Behaviour>().Where(b => b.live);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToList().SelectMany(r => Tree(r, true));
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return ActiveObjects().SelectMany(g => g.components.ToList());
        }

        internal static void StopCoroutines(Component owner)
        {
            coroutines.Where(co => co.owner == owner).ToList().ForEach(co => co.done = true);
        }

        /// <summary>
        /// The object and its descendants, depth first; with activeOnly, inactive branches are left out.
        /// </summary>
        internal static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly)
        {
            if (activeOnly && !go.activeSelf)
            {
                yield break;
            }
            yield return go;
            foreach (var child in go.transform.children.ToList())
            {
                foreach (var g in Tree(child.gameObject, activeOnly))
                {
                    yield return g;
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (!methods.TryGetValue(key, out var found))
            {
                for (var t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[key] = found;
            }
            return found;
        }

        static void Call(Component c, string name)
        {
            var method = FindMethod(c.GetType(), name, 0);
            if (method != null)
            {
                Catch(() => method.Invoke(c, null));
            }
        }

        /// <summary>
        /// Runs game code as the engine does: an exception is logged and the frame goes on.
        /// </summary>
        public static void Catch(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException ? e.InnerException : e;
                // Only the exception's type, message and first stack line are logged, while Unity
                // logs the whole stack trace.
                var frame = inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " " + frame);
            }
        }

        internal static void SyncTree(GameObject go)
        {
            foreach (var g in Tree(go, false).ToList())
            {
                g.components.ToList().ForEach(Sync);
            }
        }

        /// <summary>
        /// Brings a component's lifecycle up to its object's state: Awake on first activation,
        /// OnEnable/OnDisable as it becomes live or not; coroutines end with the object's activity.
        /// </summary>
        internal static void Sync(Component c)
        {
            if (deferred != null)
            {
                deferred.Add(c);
                return;
            }
            if (c.destroyed)
            {
                return;
            }
            bool active = c.gameObject.activeInHierarchy;
            if (active && !c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (!active)
            {
                StopCoroutines(c);
            }
            var b = c as Behaviour;
            bool live = b != null && active && b.enabled && !c.destroyed;
            if (b != null && live != b.live)
            {
                b.live = live;
                Call(c, live ? "OnEnable" : "OnDisable");
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (var c in go.components.ToList())
                {
                    DestroyNow(c);
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                roots.Remove(go);
                go.destroyed = true;
                return;
            }
            var component = (Component)obj;
            if (component is Transform)
            {
                component.destroyed = true;
                return;
            }
            StopCoroutines(component);
            if (component.live)
            {
                component.live = false;
                Call(component, "OnDisable");
            }
            if (component.awoken)
            {
                Call(component, "OnDestroy");
            }
            component.gameObject.components.Remove(component);
            component.destroyed = true;
        }
    }
}
