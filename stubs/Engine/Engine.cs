// Stand-in for the Unity engine: the frame loop, message calls, coroutines, Invoke, scenes and
// Instantiate. Engine is the stand-in's own face to the host and the tests: scene builders, frames.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static bool buildingAsset;
        static int deferred;
        static string pendingScene;
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>What each scene holds: the host registers a builder under every scene name the game loads.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>What Resources.Load finds by path: the prefabs the host made with Asset.</summary>
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        public static string CurrentScene { get; private set; }
        /// <summary>How many scenes have been loaded: a reload of the same scene counts too.</summary>
        public static int Loads { get; private set; }
        public static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }

        /// <summary>Loads a scene now, as the start of the game does.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject root in objects.Where(g => g.transform.parent == null && !kept.Contains(g)).ToList())
                DestroyNow(root);
            CurrentScene = name;
            Loads++;
            if (Scenes.TryGetValue(name, out Action build)) Build(build);
            else Debug.LogError("Scene '" + name + "' is not registered by the host");
        }

        internal static void RequestScene(string name) => pendingScene = name;

        /// <summary>Runs a builder with Awake and OnEnable held back until it has set every field, as a scene loads.</summary>
        public static void Build(Action build)
        {
            deferred++;
            try { build(); }
            finally { deferred--; }
            if (deferred == 0)
                foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) Refresh(go);
        }

        /// <summary>Makes a prefab: an object outside every scene, for Resources and Instantiate.</summary>
        public static GameObject Asset(Func<GameObject> make)
        {
            buildingAsset = true;
            deferred++;
            try { return make(); }
            finally { buildingAsset = false; deferred--; }
        }

        /// <summary>Removes every object, the kept ones too, and the time and input of earlier runs.</summary>
        public static void Reset()
        {
            foreach (GameObject root in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(root);
            kept.Clear();
            pendingDestroy.Clear();
            pendingScene = null;
            QuitRequested = false;
            Time.time = 0;
            Time.timeScale = 1;
            Input.Clear();
        }

        /// <summary>One frame, in Unity's order.</summary>
        public static void Step()
        {
            FrameCount++;
            // A frame here is always one fixed tick: deltaTime is fixedDeltaTime times timeScale,
            // and FixedUpdate runs exactly once per frame unless time is paused. Unity instead
            // measures real frame time and may run FixedUpdate zero or several times in one frame.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                if (!b.isActiveAndEnabled) continue;
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0) Each("FixedUpdate");
            Input.SendMouseMessages();
            Each("Update");
            foreach (MonoBehaviour b in Behaviours().Where(b => b.gameObject.activeInHierarchy))
                foreach (Coroutine co in b.coroutines.ToList())
                    if (b.coroutines.Contains(co) && Ready(co)) Advance(b, co);
            foreach (MonoBehaviour b in Behaviours())
                foreach (var inv in b.invokes.Where(i => Time.time >= i.due).ToList())
                {
                    if (!b.invokes.Remove(inv)) continue;
                    if (inv.repeat >= 0) b.invokes.Add((inv.method, inv.due + Math.Max(inv.repeat, Time.fixedDeltaTime), inv.repeat));
                    Call(b, inv.method);
                }
            Each("OnGUI");
            Input.EndFrame();
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().ToList();

        static IEnumerable<MonoBehaviour> Live() => Behaviours().Where(b => b.isActiveAndEnabled);

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && b.isActiveAndEnabled) Call(b, message);
        }

        /// <summary>
        /// Anything else yielded, an AsyncOperation included, resumes on the next frame here, while
        /// Unity holds the coroutine until the operation has finished.
        /// </summary>
        static bool Ready(Coroutine co) => co.waitingFor switch
        {
            null => FrameCount > co.frame,
            float due => Time.time >= due,
            WWW www => www.isDone,
            Coroutine other => other.done,
            _ => FrameCount > co.frame,
        };

        internal static void Advance(MonoBehaviour b, Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); break; }
                if (!more) { co.stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingFor = top.Current is WaitForSeconds w ? Time.time + w.seconds : top.Current;
                co.frame = FrameCount;
                return;
            }
            co.done = true;
            b.coroutines.Remove(co);
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        /// <summary>Calls a message method by name, whatever its access; an exception is logged and the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                object result = m.Invoke(m.IsStatic ? null : b, args);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void SendMessage(GameObject go, string message)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.isActiveAndEnabled) Call(b, message);
        }

        /// <summary>Awake, OnEnable and OnDisable for an object and its children after a change of state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (deferred > 0 || go.isAsset || go.destroyed) return;
            bool live = go.activeInHierarchy;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed) continue;
                if (live && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                bool on = go.activeInHierarchy && b.enabled;
                if (on && !b.onEnableCalled)
                {
                    b.onEnableCalled = true;
                    Call(b, "OnEnable");
                }
                else if (!on && b.onEnableCalled)
                {
                    b.onEnableCalled = false;
                    Call(b, "OnDisable");
                }
                if (!go.activeInHierarchy) b.coroutines.Clear();
            }
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            // Destroy on a prefab or on one of its components is ignored silently here, whereas
            // Unity refuses to destroy an asset and logs an error.
            if (obj is GameObject go && go.isAsset || obj is Component c && c.gameObject.isAsset) return;
            pendingDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component comp in go.components.ToList()) DestroyNow(comp);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
                kept.Remove(go);
                return;
            }
            var component = (Component)obj;
            if (component is MonoBehaviour b)
            {
                if (b.onEnableCalled) Call(b, "OnDisable");
                if (b.awoken) Call(b, "OnDestroy");
                b.coroutines.Clear();
                b.invokes.Clear();
            }
            component.destroyed = true;
            if (!(component is Transform)) component.gameObject.components.Remove(component);
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Instantiate: a copy with children and components, whose references inside the copied tree point into the copy.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            bool asset = buildingAsset;
            buildingAsset = false;
            deferred++;
            GameObject copy;
            try
            {
                copy = CloneTree(original, null, map);
                foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            }
            finally { deferred--; buildingAsset = asset; }
            copy.name = original.name + "(Clone)";
            Refresh(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag, active = g.activeSelf };
            if (g.transform is RectTransform rect)
            {
                copy.components.Remove(copy.transform);
                copy.transform = new RectTransform { owner = copy, sizeDelta = rect.sizeDelta };
                copy.components.Insert(0, copy.transform);
            }
            Transform t = copy.transform;
            map[g] = copy;
            map[g.transform] = t;
            t.localPosition = g.transform.localPosition;
            t.localEulerAngles = g.transform.localEulerAngles;
            t.localScale = g.transform.localScale;
            if (parent != null) { t.SetParent(parent, false); }
            foreach (Component c in g.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and non-serialized ones too. Unity's
                // Instantiate copies only serialized data, so in Unity such fields start from
                // their initial values in the copy.
                var k = (Component)memberwiseClone.Invoke(c, null);
                k.owner = copy;
                if (k is MonoBehaviour b)
                {
                    b.awoken = b.started = b.onEnableCalled = false;
                    b.coroutines = new List<Coroutine>();
                    b.invokes = new List<(string, float, float)>();
                }
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in g.transform.children) CloneTree(child.gameObject, t, map);
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    // Only fields of type Object or Object[] are pointed into the copy here, while
                    // Unity also remaps references held in serialized lists and nested
                    // serializable classes.
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (v is Object[] arr && f.FieldType.IsArray)
                    {
                        var copy = (Object[])arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is Object e && map.TryGetValue(e, out Object m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                    else if (v is Events.UnityEventBase ev) f.SetValue(c, ev.Copy());
                }
        }
    }
}
