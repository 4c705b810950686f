// Stand-in for the Unity engine (UnityEngine): the engine's own loop. It keeps the scene's objects, runs the
// frames in Unity's order, delivers messages by name, and clones, destroys and loads. The player drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine.StandIn
{
    // A coroutine that yields an object implementing this waits until Done.
    public interface IWait { bool Done { get; } }

    public static class Engine
    {
        /// <summary>
        /// Each Frame hands this fixed length to Time.BeginFrame, so every frame counts as 0.02 s
        /// of game time however long it really took; Unity measures each frame's length from the
        /// real clock.
        /// </summary>
        public const float Step = 0.02f;
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<GameObject> built = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> timedDoom = new List<KeyValuePair<float, Object>>();
        static readonly List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
        static readonly Dictionary<(Type, string, string), MethodInfo> methodCache = new Dictionary<(Type, string, string), MethodInfo>();
        static int buildDepth, assetDepth;
        static float fixedTime;

        // Set by the player: builds the named scene's objects; false if there is no such scene.
        public static Func<string, bool> SceneBuilder;
        // Set by the player: the build index of a scene name (OnLevelWasLoaded's argument).
        public static Func<string, int> SceneIndex;
        public static Action<List<MonoBehaviour>> GuiPass;
        public static Action PhysicsStep;
        public static event Action FrameEnd;
        public static event Action OnReset;
        public static bool QuitRequested;

        public static IEnumerable<GameObject> SceneObjects { get { return scene.Where(g => !g.destroyed).ToArray(); } }
        public static bool IsActive(GameObject go) { return go != null && !go.destroyed && go.active && !go.isAsset; }
        internal static bool CreatingAssets { get { return assetDepth > 0; } }

        public static void BeginAsset() { assetDepth++; }
        public static void EndAsset() { assetDepth--; }
        public static void BeginBuild() { buildDepth++; }
        public static void EndBuild()
        {
            if (--buildDepth > 0) return;
            GameObject[] list = built.ToArray();
            built.Clear();
            foreach (GameObject go in list) foreach (Component c in go.components) Deserialized(c, 0);
            foreach (GameObject go in list) if (IsActive(go)) AwakeObject(go);
        }

        public static void Reset()
        {
            foreach (GameObject go in scene) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            scene.Clear(); built.Clear(); started.Clear(); invokes.Clear(); routines.Clear();
            doomed.Clear(); timedDoom.Clear(); loads.Clear();
            buildDepth = assetDepth = 0;
            fixedTime = 0f;
            Time.Reset();
            Application.loadedLevelName = "";
            Application.loadedLevel = 0;
            QuitRequested = false;
            if (OnReset != null) OnReset();
        }

        internal static void Register(GameObject go)
        {
            if (go.isAsset) return;
            scene.Add(go);
            if (buildDepth > 0) built.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            if (buildDepth > 0 || !IsActive(c.gameObject)) return;
            AwakeComponent(c);
        }

        static void AwakeObject(GameObject go)
        {
            go.awoken = true;
            foreach (Component c in go.components.ToArray()) AwakeComponent(c);
        }

        static void AwakeComponent(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            c.EngineAwake();
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && IsActive(mb.gameObject)) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.isAsset || go.destroyed || buildDepth > 0) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!c.awoken) { if (go.active) AwakeComponent(c); continue; }
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || !mb.enabled) continue;
                if (go.active) Call(mb, "OnEnable");
                else { Call(mb, "OnDisable"); StopCoroutines(mb, null); }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken || !IsActive(mb.gameObject)) return;
            Call(mb, mb.enabled ? "OnEnable" : "OnDisable");
        }

        // ---------- the frame ----------

        public static void Frame()
        {
            Time.BeginFrame(Step);
            RunStarts();
            float dt = Time.deltaTime;
            while (Time.timeScale > 0f && fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForEachBehaviour("FixedUpdate");
                if (PhysicsStep != null) PhysicsStep();
            }
            Time.deltaTime = dt;
            ForEachBehaviour("Update");
            foreach (GameObject go in scene.ToArray())
                if (IsActive(go)) foreach (Component c in go.components.ToArray()) if (!c.destroyed) c.EngineUpdate();
            RunInvokes();
            RunRoutines();
            ForEachBehaviour("LateUpdate");
            if (GuiPass != null)
            {
                List<MonoBehaviour> withGui = new List<MonoBehaviour>();
                foreach (MonoBehaviour mb in LiveBehaviours()) if (started.Contains(mb) && FindMethod(mb.GetType(), "OnGUI", new object[0]) != null) withGui.Add(mb);
                GuiPass(withGui);
            }
            for (int i = timedDoom.Count - 1; i >= 0; i--)
                if (timedDoom[i].Key <= Time.time) { doomed.Add(timedDoom[i].Value); timedDoom.RemoveAt(i); }
            Object[] now = doomed.ToArray();
            doomed.Clear();
            foreach (Object o in now) DestroyNow(o);
            if (loads.Count > 0)
            {
                var pending = loads.ToArray();
                loads.Clear();
                foreach (var l in pending) LoadScene(l.Key, l.Value, true);
            }
            if (FrameEnd != null) FrameEnd();
        }

        // Frames don't wait for the clock, but an answer from outside (a WWW) comes in real time: while a coroutine
        // waits for one, each frame gives it a moment.
        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
            {
                if (routines.Any(r => r.waitFor is IWait w && !w.Done)) System.Threading.Thread.Sleep(5);
                Frame();
            }
        }
        public static void RunSeconds(float seconds) { RunFrames((int)Math.Ceiling(seconds / Step - 1e-4)); }

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            foreach (GameObject go in scene.ToArray())
            {
                if (!IsActive(go)) continue;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.enabled && !mb.destroyed && IsActive(go)) yield return mb;
                }
            }
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.awoken && started.Add(mb)) Call(mb, "Start");
        }

        static void ForEachBehaviour(string method)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (started.Contains(mb)) Call(mb, method);
        }

        // ---------- messages ----------

        static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = FindMethod(mb.GetType(), method, new object[0]);
            if (m != null) Call(mb, m, new object[0]);
        }

        public static MethodInfo FindMethod(Type t, string name, object[] args)
        {
            var key = (t, name, args.Length == 0 ? "" : string.Join(",", args.Select(a => a == null ? "null" : a.GetType().FullName)));
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found)) return found;
            Type stop = typeof(MonoBehaviour).IsAssignableFrom(t) ? typeof(MonoBehaviour) : typeof(Component);
            MethodInfo noArgs = null;
            for (Type type = t; type != null && type != stop && found == null; type = type.BaseType)
            {
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 && noArgs == null) noArgs = m;
                    if (ps.Length == args.Length && Accepts(ps, args)) { found = m; break; }
                }
            }
            if (found == null && args.Length == 1) found = noArgs;
            methodCache[key] = found;
            return found;
        }

        static bool Accepts(ParameterInfo[] ps, object[] args)
        {
            for (int i = 0; i < ps.Length; i++)
            {
                Type p = ps[i].ParameterType;
                object a = args[i];
                if (a == null ? p.IsValueType : !(p.IsInstanceOfType(a) || (p.IsPrimitive && (a.GetType().IsPrimitive || a is Enum)))) return false;
            }
            return true;
        }

        public static object Call(Component target, MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] actual = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                object a = i < args.Length ? args[i] : null;
                if (a != null && !ps[i].ParameterType.IsInstanceOfType(a)) a = Convert.ChangeType(a, ps[i].ParameterType);
                actual[i] = a;
            }
            try
            {
                object result = m.Invoke(target, actual);
                IEnumerator routine = result as IEnumerator;
                MonoBehaviour mb = target as MonoBehaviour;
                if (routine != null && mb != null) StartCoroutine(mb, routine, m.Name);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + target.GetType().Name + "." + m.Name + ")\n" + e.InnerException.StackTrace);
                return null;
            }
        }

        public static void Message(Component c, string name, object arg, bool hasArg)
        {
            MethodInfo m = FindMethod(c.GetType(), name, hasArg ? new[] { arg } : new object[0]);
            if (m != null) Call(c, m, hasArg ? new[] { arg } : new object[0]);
        }

        static int Deliver(GameObject go, string name, object arg, bool hasArg)
        {
            if (!IsActive(go)) return 0;
            int count = 0;
            object[] args = hasArg ? new[] { arg } : new object[0];
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = FindMethod(c.GetType(), name, args);
                if (m == null) continue;
                count++;
                Call(c, m, args);
            }
            return count;
        }

        static void NoReceiver(int count, string name, SendMessageOptions options)
        {
            if (count == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
        {
            if (!IsActive(go)) return;
            NoReceiver(Deliver(go, name, arg, hasArg), name, options);
        }

        internal static void Broadcast(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
        {
            if (!IsActive(go)) return;
            List<GameObject> all = new List<GameObject>();
            Collect(go.transform, all);
            int count = 0;
            foreach (GameObject g in all) count += Deliver(g, name, arg, hasArg);
            NoReceiver(count, name, options);
        }

        static void Collect(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform c in t.children.ToArray()) Collect(c, all);
        }

        internal static void Upwards(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
        {
            if (!IsActive(go)) return;
            int count = 0;
            for (Transform t = go.transform; t != null; t = t.parent) count += Deliver(t.gameObject, name, arg, hasArg);
            NoReceiver(count, name, options);
        }

        // ---------- Invoke and coroutines ----------

        class Invocation { public MonoBehaviour target; public string method; public float time; public float repeat; }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { target = mb, method = method, time = Time.time + delay, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            return invokes.Any(i => i.target == (object)mb && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.OrderBy(x => x.time).ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.time > Time.time || !IsActive(i.target.gameObject)) continue;
                if (i.repeat > 0f) i.time += i.repeat; else invokes.Remove(i);
                MethodInfo m = FindMethod(i.target.GetType(), i.method, new object[0]);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.target, m, new object[0]);
            }
        }

        class Routine : Coroutine
        {
            public MonoBehaviour owner;
            public string method;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waitFor;
            public float until;
            public bool done;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine) { return StartCoroutine(mb, routine, null); }
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
        {
            Routine r = new Routine { owner = mb, method = method };
            r.stack.Push(routine);
            Advance(r);
            if (!r.done) routines.Add(r);
            return r;
        }

        internal static void StopCoroutines(MonoBehaviour mb, string method)
        {
            foreach (Routine r in routines.ToArray())
                if (r.owner == (object)mb && (method == null || r.method == method)) { r.done = true; routines.Remove(r); }
        }

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message + " (in coroutine of " + r.owner.GetType().Name + ")\n" + e.StackTrace);
                    more = false;
                    r.stack.Clear();
                    break;
                }
                if (!more) { r.stack.Pop(); continue; }
                object y = r.stack.Peek().Current;
                r.waitFor = null;
                r.until = 0f;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
                else if (y is IWait || y is Routine) r.waitFor = y;
                return;
            }
            r.done = true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.done || r.owner.destroyed) { routines.Remove(r); continue; }
                if (!IsActive(r.owner.gameObject)) continue;
                if (r.until > Time.time) continue;
                if (r.waitFor is IWait wait && !wait.Done) continue;
                if (r.waitFor is Routine inner && !inner.done) continue;
                Advance(r);
                if (r.done) routines.Remove(r);
            }
        }

        // ---------- destroy ----------

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (obj is Transform) { RefuseTransform(obj); return; }
            if (t > 0f) timedDoom.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
            else if (!doomed.Contains(obj)) doomed.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is Transform) { RefuseTransform(obj); return; }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.destroyed = true;
                go.transform.SetParentKeepLocal(null);
                scene.Remove(go);
                return;
            }
            if (obj is Component comp) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); return; }
            obj.destroyed = true;
        }

        // As the engine: a Transform is never destroyed on its own; the caller must give its game object.
        static void RefuseTransform(Object obj)
        {
            Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroying the transform component is not allowed.");
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.awoken)
            {
                if (mb.enabled && IsActive(mb.gameObject)) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
                StopCoroutines(mb, null);
                CancelInvoke(mb, null);
                started.Remove(mb);
            }
            c.EngineDestroy();
            c.destroyed = true;
        }

        // ---------- find ----------

        internal static GameObject Find(string name)
        {
            if (name.Contains("/")) return FindPath(name, false);
            foreach (GameObject go in scene) if (!go.destroyed && go.active && go.name == name) return go;
            return null;
        }

        // "/a/b" from a scene root; "a/b" from a root first, then from any object named a.
        internal static GameObject FindPath(string path, bool includeInactive)
        {
            bool absolute = path.StartsWith("/");
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            string rest = string.Join("/", parts.Skip(1));
            foreach (bool rootsOnly in absolute ? new[] { true } : new[] { true, false })
            {
                foreach (GameObject go in scene)
                {
                    if (go.destroyed || go.name != parts[0] || (rootsOnly && go.transform.parent != null)) continue;
                    Transform t = rest.Length == 0 ? go.transform : go.transform.Find(rest);
                    if (t != null && (includeInactive || t.gameObject.active)) return t.gameObject;
                }
            }
            return null;
        }

        internal static List<Object> FindAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in scene)
            {
                if (!IsActive(go)) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            }
            return found;
        }

        internal static Type TypeByName(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name, false);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        // ---------- scenes ----------

        internal static void RequestLoad(string name, bool additive)
        {
            if (!additive) loads.Clear();
            loads.Add(new KeyValuePair<string, bool>(name, additive));
        }

        // Loads a scene now (the player's first scene: no OnLevelWasLoaded, as in Unity).
        public static void LoadScene(string name) { LoadScene(name, false, false); }

        static void LoadScene(string name, bool additive, bool notify)
        {
            if (!additive)
                foreach (GameObject go in scene.ToArray())
                    if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            BeginBuild();
            bool ok = SceneBuilder != null && SceneBuilder(name);
            EndBuild();
            if (!ok) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
            if (additive) return;
            Application.loadedLevelName = name;
            Application.loadedLevel = SceneIndex == null ? 0 : SceneIndex(name);
            if (!notify) return;
            foreach (GameObject go in scene.ToArray()) Send(go, "OnLevelWasLoaded", Application.loadedLevel, true, SendMessageOptions.DontRequireReceiver);
        }

        internal static void Quit()
        {
            foreach (GameObject go in scene.ToArray()) Send(go, "OnApplicationQuit", null, false, SendMessageOptions.DontRequireReceiver);
            QuitRequested = true;
        }

        // ---------- Instantiate ----------

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (source == null)
            {
                // Outside a hierarchy the copy gets every field of the original, private and
                // non-serialized ones included, because CopyFields is told to copy all. Unity's
                // Instantiate copies only what its serializer keeps.
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map, true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            List<GameObject> made = new List<GameObject>();
            int depth = assetDepth;
            assetDepth = 0;
            GameObject root = CloneObject(source, null, map, pairs, made);
            assetDepth = depth;
            foreach (var p in pairs) { CopyFields(p.Key, p.Value, map, IsEngineType(p.Key.GetType())); Deserialized(p.Value, 0); }
            root.name = source.name + "(Clone)";
            if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
            if (buildDepth == 0) foreach (GameObject go in made) if (IsActive(go)) AwakeObject(go);
            return (Object)map[original];
        }

        static GameObject CloneObject(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, List<GameObject> made)
        {
            GameObject go = new GameObject(src.name);
            made.Add(go);
            map[src] = go;
            map[src.transform] = go.transform;
            go.tag = src.tag;
            go.layer = src.layer;
            go.SetActiveFlag(src.active);
            Transform t = go.transform;
            t.SetParentKeepLocal(parent);
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.transform.children) if (!child.destroyed) CloneObject(child.gameObject, t, map, pairs, made);
            return go;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        // Copies what Unity's serializer would: for the game's classes the public and [SerializeField] fields of
        // serializable types; for the engine's own components all their fields. References into the copied
        // hierarchy point at the copies; [Serializable] plain objects, arrays and lists are copied per clone.
        static void CopyFields(object src, object dst, Dictionary<object, object> map, bool all)
        {
            for (Type type = src.GetType(); type != null && type != typeof(Component) && type != typeof(Object) && type != typeof(object); type = type.BaseType)
            {
                bool engineLevel = all || IsEngineType(type);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engineLevel)
                    {
                        // A public readonly field passes this test and is copied, because only
                        // NotSerialized is checked. Unity's serializer never keeps readonly
                        // fields, even with SerializeField on them.
                        bool serialized = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false);
                        if (!serialized || !Serializable(f.FieldType)) continue;
                    }
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, engineLevel));
                }
            }
        }

        // What Unity's serializer gives a scene or prefab object: a serialized string, array, list or [Serializable]
        // plain object is never null (empty, or a new object with its own fields so).
        static void Deserialized(object o, int depth)
        {
            if (depth > 7) return;
            for (Type type = o.GetType(); type != null && !IsEngineType(type) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type t = f.FieldType;
                    // The same test as in CopyFields, so a null public readonly field of a
                    // serializable type also gets an empty value here, where Unity leaves readonly
                    // fields out of serialization.
                    bool serialized = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.GetValue(o) != null || !Serializable(t) || typeof(Object).IsAssignableFrom(t)) continue;
                    object value;
                    if (t == typeof(string)) value = "";
                    else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsGenericType) value = Activator.CreateInstance(t);
                    else
                    {
                        value = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                            ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
                        Deserialized(value, depth + 1);
                    }
                    f.SetValue(o, value);
                }
            }
        }

        static bool Serializable(Type t)
        {
            // Any struct counts as serializable here, with or without [Serializable]. Unity keeps
            // only its own structs and structs marked [Serializable], so another struct field that
            // Unity would skip is copied by Clone.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            // A jagged array or a list of lists passes, because the element type is tested again
            // on its own. Unity's serializer does not keep nested containers like these.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && !t.IsAbstract && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool engineLevel)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Object) return v;
            if (v is Array arr)
            {
                Array copy = (Array)arr.Clone();
                map[v] = copy;
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, engineLevel), i);
                return copy;
            }
            Type t = v.GetType();
            if (v is IList list && t.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                map[v] = copy;
                foreach (object e in list) copy.Add(CopyValue(e, map, engineLevel));
                return copy;
            }
            if (v is IDictionary dict && t.IsGenericType)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(t);
                map[v] = copy;
                foreach (DictionaryEntry e in dict) copy[e.Key] = CopyValue(e.Value, map, engineLevel);
                return copy;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
                map[v] = copy;
                CopyFields(v, copy, map, engineLevel);
                return copy;
            }
            return v;
        }
    }
}
