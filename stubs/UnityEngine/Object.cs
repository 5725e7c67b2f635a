// This project's own stand-in for UnityEngine.Object (not Unity's code): object identity, the
// null comparison of destroyed objects, Destroy at the end of the frame, Instantiate and the Find
// calls over live objects. Written from the game's callers; see README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum FindObjectsSortMode { None = 0, InstanceID = 1 }

    public partial class Object
    {
        static int nextInstanceId = 1;
        /// <summary>
        /// Unity gives objects created at run time negative instance IDs. Here every object, assets
        /// included, counts up from 1 in order of creation.
        /// </summary>
        [NonSerialized] readonly int instanceId = nextInstanceId++;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = "";

        public string name { get => objectName; set => objectName = value ?? ""; }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => instanceId;
        public override string ToString() => $"{name} ({GetType().FullName})";
        public override int GetHashCode() => instanceId;
        public override bool Equals(object other) => other is Object o ? this == o : (other == null && !IsAlive(this));

        internal static bool IsAlive(Object o) => (object)o != null && !o.destroyed;
        public static implicit operator bool(Object o) => IsAlive(o);
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !IsAlive(a), bNull = !IsAlive(b);
            if ((object)a == null || (object)b == null) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        // ---- destruction ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj)) return;
            EngineHost.QueueDestroy(obj, Time.time + Mathf.Max(0f, t));
        }
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored here. Unity refuses to destroy an asset unless it
            // is true.
            if (IsAlive(obj)) EngineHost.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.MoveToScene(SceneManagement.SceneManager.DontDestroyScene);
        }

        // ---- instantiation ----
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);
        public static Object Instantiate(Object original) => EngineHost.Clone(original, null, false, null, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => EngineHost.Clone(original, parent, instantiateInWorldSpace, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => EngineHost.Clone(original, null, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => EngineHost.Clone(original, parent, true, position, rotation);

        // ---- finding ----
        static IEnumerable<Object> Live(Type type, bool includeInactive)
        {
            foreach (var o in EngineHost.LiveObjects())
            {
                if (!type.IsInstanceOfType(o)) continue;
                if (o is GameObject g) { if (g.IsAsset || (!includeInactive && !g.activeInHierarchy)) continue; }
                else if (o is Component c) { if (c.gameObject.IsAsset || (!includeInactive && !c.gameObject.activeInHierarchy)) continue; }
                else if (o is ScriptableObject s && s.IsAsset && !includeInactive) continue;
                yield return o;
            }
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T), false);
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => (T)FindObjectOfType(typeof(T), includeInactive);
        public static Object FindObjectOfType(Type type, bool includeInactive) => Live(type, includeInactive).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Live(typeof(T), false).Cast<T>().ToArray();
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => Live(typeof(T), includeInactive).Cast<T>().ToArray();
        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object => Sorted(FindObjectsOfType<T>(), sortMode);
        static T[] Sorted<T>(T[] found, FindObjectsSortMode mode) where T : Object
            => mode == FindObjectsSortMode.InstanceID ? found.OrderBy(o => o.GetInstanceID()).ToArray() : found;
    }
}
