// This project's own host for the engine stand-in (not Unity's code). Unity has no such class: it
// does the engine's part for the start (play/) and the tests. It keeps the live objects, sends the
// message calls in their order, steps the frame loop, resets the world, runs the
// [RuntimeInitializeOnLoadMethod] methods, marks prefab assets and registers assets for
// Resources.Load. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The main thread's synchronization context, as the engine installs one: work posted to it (an
    /// await's continuation, an async void method's exception) runs on the frame loop, and an
    /// exception there is logged.
    /// </summary>
    sealed class FrameLoopContext : System.Threading.SynchronizationContext
    {
        readonly Queue<(System.Threading.SendOrPostCallback, object)> queue = new Queue<(System.Threading.SendOrPostCallback, object)>();
        public override void Post(System.Threading.SendOrPostCallback d, object state) { lock (queue) queue.Enqueue((d, state)); }
        /// <summary>
        /// Runs the callback at once on the calling thread, whichever thread that is; Unity's
        /// context does that only on the main thread, and from other threads it queues the work and
        /// blocks until the frame loop has run it.
        /// </summary>
        public override void Send(System.Threading.SendOrPostCallback d, object state) => d(state);
        public void Run()
        {
            int n;
            lock (queue) n = queue.Count;
            for (int i = 0; i < n; i++)
            {
                (System.Threading.SendOrPostCallback d, object state) work;
                lock (queue) work = queue.Dequeue();
                try { work.d(work.state); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
        public void Clear() { lock (queue) queue.Clear(); }
    }

    public static partial class EngineHost
    {
        static readonly FrameLoopContext mainThreadContext = new FrameLoopContext();

        internal enum Phase { Fixed, Update, EndOfFrame }

        internal sealed class InvokeEntry
        {
            public MethodInfo method;
            public string name;
            public float due;
            public float repeat;
        }

        /// <summary>Game time of one frame stepped by <see cref="Step"/>.</summary>
        public static float FrameDeltaTime = 1f / 60f;

        static readonly List<Object> objects = new List<Object>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> invokers = new HashSet<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> sceneContents = new Dictionary<string, Action>();
        static int deferDepth;
        static readonly List<GameObject> deferred = new List<GameObject>();
        static bool quitDone;

        // Other parts of the stand-in hook into the frame here (input, physics, tweens, audio, ...).
        internal static event Action FrameStarting, FixedStepped, Updated, LateUpdated, Resetting;

        public static bool QuitRequested { get; private set; }

        // ---------------- the world ----------------

        internal static void Register(Object o)
        {
            objects.Add(o);
            if (o is MonoBehaviour mb)
            {
                int order = ExecutionOrder(mb.GetType());
                int i = behaviours.Count;
                while (i > 0 && ExecutionOrder(behaviours[i - 1].GetType()) > order) i--;
                behaviours.Insert(i, mb);
            }
        }

        static readonly Dictionary<Type, int> orderCache = new Dictionary<Type, int>();
        static int ExecutionOrder(Type t)
        {
            if (!orderCache.TryGetValue(t, out int order))
                orderCache[t] = order = t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
            return order;
        }

        internal static IEnumerable<Object> LiveObjects() => objects.Where(o => !o.destroyed).ToArray();

        /// <summary>Marks a GameObject as a prefab asset: it and its children get no messages and are not found.</summary>
        public static GameObject MarkPrefab(GameObject go)
        {
            go.assetRoot = true;
            return go;
        }

        /// <summary>Registers an asset for Resources.Load under its path (a GameObject becomes a prefab asset).</summary>
        public static void RegisterResource(string path, Object asset)
        {
            if (asset is GameObject go) MarkPrefab(go);
            if (asset is ScriptableObject so) so.assetMark = true;
            Resources.Register(path, asset);
        }

        /// <summary>Adds a listener as the inspector does (a public method of the target, by name): counted by GetPersistentEventCount, called before the run-time listeners, copied by Instantiate.</summary>
        public static void AddPersistentListener(Events.UnityEventBase unityEvent, Object target, string methodName)
        {
            var type = unityEvent.GetType();
            while (type.BaseType != typeof(Events.UnityEventBase)) type = type.BaseType;
            if (target == null || Events.PersistentCall.Find(target, methodName, type.GetGenericArguments().Length) == null)
                throw new ArgumentException($"{target?.GetType().Name} has no public method {methodName} that this event can call.");
            unityEvent.persistentCalls.Add(new Events.PersistentCall { target = target, methodName = methodName });
        }

        /// <summary>The display modes Screen.resolutions lists (reset to the one default mode on each new start).</summary>
        public static void SetDisplayModes(params Resolution[] modes) => Screen.SetModes(modes);

        /// <summary>The scenes in the build settings, in build order.</summary>
        public static void SetBuildScenes(params string[] names) => SceneManager.SetBuildScenes(names);

        /// <summary>What a scene holds: run (as a scene load, messages after the block) whenever that scene loads.</summary>
        public static void SetSceneContent(string sceneName, Action build) => sceneContents[sceneName] = build;
        internal static Action SceneContent(string sceneName) => sceneContents.TryGetValue(sceneName, out var a) ? a : null;

        /// <summary>A layer name as the project's tag manager defines it.</summary>
        public static void DefineLayer(int index, string name) => LayerMask.Define(index, name);

        /// <summary>Creates objects as a scene load does: Awake and OnEnable come after the block, once the fields are set.</summary>
        public static void Load(Action build)
        {
            deferDepth++;
            try { build?.Invoke(); }
            finally
            {
                if (--deferDepth == 0)
                {
                    var roots = deferred.ToArray();
                    deferred.Clear();
                    foreach (var g in roots) if (!g.destroyed) SyncHierarchy(g);
                }
            }
        }

        /// <summary>Starts the game as the engine does: reset, the load-time methods, the first scene, then AfterSceneLoad.</summary>
        public static void Boot(Assembly game, Action buildScene = null, string sceneName = null)
        {
            Reset();
            System.Threading.SynchronizationContext.SetSynchronizationContext(mainThreadContext);
            RunInitializeOnLoadMethods(game, RuntimeInitializeLoadType.SubsystemRegistration, RuntimeInitializeLoadType.AfterAssembliesLoaded,
                RuntimeInitializeLoadType.BeforeSplashScreen);
            var first = SceneManager.OpenFirstScene(sceneName);
            RunInitializeOnLoadMethods(game, RuntimeInitializeLoadType.BeforeSceneLoad);
            Load(() => { SceneContent(first.name)?.Invoke(); buildScene?.Invoke(); });
            SceneManager.RaiseLoaded(first, LoadSceneMode.Single);
            RunInitializeOnLoadMethods(game, RuntimeInitializeLoadType.AfterSceneLoad);
        }

        public static void RunInitializeOnLoadMethods(Assembly assembly, params RuntimeInitializeLoadType[] loadTypes)
        {
            foreach (var type in assembly.GetTypes())
                foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var attr = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                    if (attr == null || !loadTypes.Contains(attr.loadType) || m.GetParameters().Length != 0 || m.ContainsGenericParameters) continue;
                    try { m.Invoke(null, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                }
        }

        /// <summary>Ends the running game (as a quit does) and clears the engine's state for a new start.</summary>
        public static void Reset()
        {
            RunQuit();
            // What the game creates while its objects end (a lazy singleton, say) ends too.
            for (int pass = 0; pass < 10; pass++)
            {
                var live = objects.Where(o => !o.destroyed && (o is GameObject g ? g.transform == null || g.transform.parent == null : !(o is Component))).ToArray();
                if (live.Length == 0) break;
                foreach (var o in live) if (!o.destroyed) DestroyNow(o);
            }
            objects.Clear(); behaviours.Clear(); invokers.Clear(); pendingDestroy.Clear(); deferred.Clear();
            sceneContents.Clear();
            deferDepth = 0; quitDone = false; QuitRequested = false;
            mainThreadContext.Clear();
            Time.ResetClock();
            SceneManager.ResetScenes();
            Resources.Clear();
            LayerMask.ResetNames();
            PlayerPrefs.Unload();
            Screen.ResetDisplay();
            Resetting?.Invoke();
        }

        internal static void RequestQuit()
        {
            QuitRequested = true;
            RunQuit();
        }

        static void RunQuit()
        {
            if (quitDone || objects.Count == 0) return;
            quitDone = true;
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && !mb.gameObject.IsAsset && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnApplicationQuit");
            Application.RaiseQuitting();
        }

        // ---------------- activation and messages ----------------

        internal static void SyncComponent(Component c)
        {
            if (deferDepth > 0) { Defer(c.gameObject); return; }
            if (c is MonoBehaviour mb) SyncBehaviour(mb);
            else if (!c.destroyed) c.HostStateChanged();
        }

        internal static void SyncHierarchy(GameObject go)
        {
            if (deferDepth > 0) { Defer(go); return; }
            foreach (var g in go.SelfAndDescendants(true).ToArray())
                foreach (var c in g.components.ToArray())
                {
                    if (g.destroyed) break;
                    if (c is MonoBehaviour mb) SyncBehaviour(mb); else if (!c.destroyed) c.HostStateChanged();
                }
        }

        static void Defer(GameObject go)
        {
            if (go != null && !deferred.Contains(go)) deferred.Add(go);
        }

        static void SyncBehaviour(MonoBehaviour mb)
        {
            if (mb.destroyed || mb.gameObject == null || mb.gameObject.IsAsset) return;
            if (mb.gameObject.activeInHierarchy && !mb.awoken)
            {
                mb.awoken = true;
                CallMessage(mb, "Awake");
                if (mb.destroyed) return;
            }
            bool active = mb.gameObject.activeInHierarchy;
            bool shouldEnable = active && mb.enabled;
            if (shouldEnable && !mb.enabledCalled) { mb.enabledCalled = true; CallMessage(mb, "OnEnable"); }
            else if (!shouldEnable && mb.enabledCalled) { mb.enabledCalled = false; CallMessage(mb, "OnDisable"); }
            if (!mb.gameObject.activeInHierarchy) mb.StopAllCoroutines();
        }

        static readonly Dictionary<(Type, string), MethodInfo[]> messageCache = new Dictionary<(Type, string), MethodInfo[]>();
        static MethodInfo[] Messages(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1).ToArray();
                if (ms.Length > 0) { list.AddRange(ms); break; }
            }
            return messageCache[(type, name)] = list.ToArray();
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameterCount && !x.IsGenericMethodDefinition);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Calls a message method (public or not) on one object; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool CallMessage(Object target, string name, object arg = null, bool hasArg = false)
        {
            var ms = Messages(target.GetType(), name);
            if (ms.Length == 0) return false;
            var m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
            var ps = m.GetParameters();
            if (ps.Length == 1 && arg != null && !ps[0].ParameterType.IsInstanceOfType(arg)) return false;
            try
            {
                var result = m.Invoke(target, ps.Length == 1 ? new[] { arg } : null);
                // Any message method that returns an IEnumerator is started as a coroutine here,
                // Awake and Update included; Unity does this only for some messages, such as
                // Start, and reports an error for the others, such as Awake or Update.
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException, target); }
            return true;
        }

        /// <summary>Sends a message to every MonoBehaviour of an active GameObject (disabled ones too, as Unity's physics messages).</summary>
        internal static bool SendMessage(GameObject go, string name, object arg, bool enabledOnly)
        {
            if (go == null || go.destroyed || !go.activeInHierarchy || go.IsAsset) return false;
            bool received = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && (!enabledOnly || mb.enabled))
                    received |= CallMessage(mb, name, arg, arg != null);
            return received;
        }

        internal static void TrackInvoker(MonoBehaviour mb) => invokers.Add(mb);

        // ---------------- destruction ----------------

        internal static void QueueDestroy(Object obj, float due)
        {
            if (pendingDestroy.Any(p => ReferenceEquals(p.Key, obj))) return;
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, due));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            switch (obj)
            {
                case GameObject go:
                    var all = go.SelfAndDescendants(true).ToArray();
                    foreach (var g in all)
                        foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                            if (mb.enabledCalled && !mb.destroyed) { mb.enabledCalled = false; CallMessage(mb, "OnDisable"); }
                    foreach (var g in all)
                        foreach (var c in g.components.ToArray())
                            if (!c.destroyed) DestroyComponent(c, false);
                    var parent = go.transform?.parent;
                    if (parent != null) parent.children.Remove(go.transform);
                    foreach (var g in all) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
                    break;
                case Transform t:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                case Component c:
                    DestroyComponent(c, true);
                    break;
                case ScriptableObject so:
                    so.destroyed = true;
                    CallMessage(so, "OnDisable");
                    CallMessage(so, "OnDestroy");
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        static void DestroyComponent(Component c, bool detach)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.enabledCalled) { mb.enabledCalled = false; CallMessage(mb, "OnDisable"); }
                mb.StopAllCoroutines();
                mb.invokes.Clear();
                if (mb.awoken) CallMessage(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            if (!(c is MonoBehaviour)) c.HostStateChanged();
            if (detach) c.gameObject.components.Remove(c);
        }

        // ---------------- instantiation ----------------

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject || original is Component)
            {
                var source = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>();
                var copy = CloneHierarchy(source, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map);
                copy.name = source.name + "(Clone)";
                copy.sceneData = parent != null ? parent.root.gameObject.sceneData : SceneManager.ActiveSceneData;
                var t = copy.transform;
                if (parent != null)
                {
                    parent.children.Add(t);
                    t.parentTransform = parent;
                    if (worldSpace && !position.HasValue)
                    {
                        t.position = source.transform.position;
                        t.rotation = source.transform.rotation;
                    }
                }
                if (position.HasValue) t.position = position.Value;
                if (rotation.HasValue) t.rotation = rotation.Value;
                SyncHierarchy(copy);
                return map[original];
            }
            var clone = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, clone, new Dictionary<Object, Object>());
            clone.name = original.name + "(Clone)";
            if (clone is ScriptableObject so)
            {
                CallMessage(so, "Awake");
                CallMessage(so, "OnEnable");
            }
            return clone;
        }

        static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, true) { tag = source.tag, layer = source.layer };
            map[source] = copy;
            if (!source.activeSelf) copy.SetActiveSilently(false);
            foreach (var c in source.components)
            {
                if (c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.attachedTo = copy;
                copy.components.Add(nc);
                Register(nc);
                map[c] = nc;
                if (c is Transform st)
                {
                    var t = (Transform)nc;
                    t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
                    if (st.GetType() != typeof(Transform)) CopyFields(st, t, map);
                }
            }
            foreach (var child in source.transform.children)
            {
                var cc = CloneHierarchy(child.gameObject, map);
                cc.transform.parentTransform = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        static readonly Assembly stubAssembly = typeof(EngineHost).Assembly;
        static readonly object Skip = new object();

        static IEnumerable<FieldInfo> InstanceFields(Type type)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsNotSerialized || f.IsLiteral || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            if (f.DeclaringType.Assembly == stubAssembly) return true;
            if (f.IsInitOnly) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var f in InstanceFields(source.GetType()))
            {
                if (!Serialized(f)) continue;
                var v = CloneValue(f.GetValue(source), map, depth);
                if (!ReferenceEquals(v, Skip)) f.SetValue(target, v);
            }
        }

        static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum || v is string || v is decimal) return v;
            if (depth > 10) return Skip;
            // Arrays and lists nested inside one another (T[][], List<List<T>>) are deep-copied
            // here as well; Unity does not serialize such nested containers, so its Instantiate
            // does not carry them over.
            if (v is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) { var e = CloneValue(array.GetValue(i), map, depth + 1); copy.SetValue(ReferenceEquals(e, Skip) ? null : e, i); }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) { var c = CloneValue(e, map, depth + 1); list.Add(ReferenceEquals(c, Skip) ? null : c); }
                return list;
            }
            if (type.IsValueType)
            {
                if (type.Assembly == stubAssembly) return v;
                object boxed = Activator.CreateInstance(type);
                CopyFields(v, boxed, map, depth + 1);
                return boxed;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type)
                && !(type.IsGenericType && type.Namespace == "System.Collections.Generic"))
            {
                object copy;
                try { copy = Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { copy = RuntimeHelpers.GetUninitializedObject(type); }
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            return Skip;
        }

        // ---------------- the frame loop ----------------

        /// <summary>Steps the frame loop: each frame is <see cref="FrameDeltaTime"/> of game time.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) StepOne();
        }

        static void StepOne()
        {
            // Game time advances by exactly FrameDeltaTime each frame, however much real time
            // passes; in Unity, deltaTime follows how long the previous frame actually took.
            Time.BeginFrame(FrameDeltaTime);
            SceneManager.ProcessPending();
            FrameStarting?.Invoke();
            RunStarts();
            while (Time.NextFixedStepDue())
            {
                Time.inFixedTimeStep = true;
                foreach (var mb in behaviours.ToArray())
                    if (mb.started && mb.isActiveAndEnabled && !mb.gameObject.IsAsset) CallMessage(mb, "FixedUpdate");
                FixedStepped?.Invoke();
                ResumeCoroutines(Phase.Fixed);
                Time.inFixedTimeStep = false;
            }
            RunStarts();
            foreach (var mb in behaviours.ToArray())
                if (mb.started && mb.isActiveAndEnabled && !mb.gameObject.IsAsset) CallMessage(mb, "Update");
            ResumeCoroutines(Phase.Update);
            mainThreadContext.Run();
            RunInvokes();
            Updated?.Invoke();
            foreach (var mb in behaviours.ToArray())
                if (mb.started && mb.isActiveAndEnabled && !mb.gameObject.IsAsset) CallMessage(mb, "LateUpdate");
            LateUpdated?.Invoke();
            Application.BeforeRender();
            foreach (var mb in behaviours.ToArray())
                if (mb.started && mb.isActiveAndEnabled && !mb.gameObject.IsAsset) CallMessage(mb, "OnGUI");
            ResumeCoroutines(Phase.EndOfFrame);
            // Objects passed to Destroy end only here, after OnGUI and the end-of-frame coroutines
            // have already run on them; Unity ends them after the Update loop and before
            // rendering, so there they are gone before those steps.
            ProcessDestroyQueue();
        }

        static void RunStarts()
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.gameObject.IsAsset)
                {
                    mb.started = true;
                    CallMessage(mb, "Start");
                }
        }

        static void ResumeCoroutines(Phase phase)
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (mb.coroutines.Count == 0) continue;
                foreach (var co in mb.coroutines.ToArray())
                {
                    if (co.finished || mb.destroyed) continue;
                    if (phase == Phase.Update && co.advancedFrame == Time.frameCount && !(co.waitingOn is WaitForFixedUpdate)) continue;
                    if (co.Ready(phase)) co.Advance();
                }
            }
        }

        static void RunInvokes()
        {
            foreach (var mb in invokers.ToArray())
            {
                if (mb.destroyed) { invokers.Remove(mb); continue; }
                foreach (var entry in mb.invokes.ToArray())
                {
                    if (Time.time < entry.due || !mb.invokes.Contains(entry)) continue;
                    if (entry.repeat > 0f) entry.due += entry.repeat; else mb.invokes.Remove(entry);
                    try { entry.method.Invoke(mb, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException, mb); }
                    if (mb.destroyed) break;
                }
                if (mb.invokes.Count == 0) invokers.Remove(mb);
            }
        }

        static void ProcessDestroyQueue()
        {
            var due = pendingDestroy.Where(p => p.Value <= Time.time).ToArray();
            foreach (var p in due)
            {
                pendingDestroy.Remove(p);
                if (!p.Key.destroyed) DestroyNow(p.Key);
            }
            if (due.Length > 0) objects.RemoveAll(o => o.destroyed);
        }
    }
}
