// This project's own stand-in for UnityEngine.GameObject, Component, Behaviour, MonoBehaviour and
// ScriptableObject (not Unity's code): components, activation with its Awake/OnEnable/OnDisable
// messages, tags and layers, coroutines and Invoke. Written from the game's callers; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed partial class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal SceneData sceneData;
        [NonSerialized] internal bool assetRoot;
        bool active = true;
        string objectTag = "Untagged";
        int objectLayer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Array.Empty<Type>()) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            sceneData = SceneManager.ActiveSceneData;
            EngineHost.Register(this);
            AttachComponent(new Transform());
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool bare)
        {
            this.name = name;
            sceneData = SceneManager.ActiveSceneData;
            EngineHost.Register(this);
        }

        public Transform transform => components.Count > 0 ? components[0] as Transform : null;
        /// <summary>
        /// Any string is accepted here, and null becomes "Untagged", unlike Unity, which rejects a
        /// tag that is not defined in the project.
        /// </summary>
        public string tag { get => objectTag; set => objectTag = value ?? "Untagged"; }
        /// <summary>
        /// Any int is stored, unlike Unity, which only allows layers 0 to 31 and logs an error for
        /// any other value.
        /// </summary>
        public int layer { get => objectLayer; set => objectLayer = value; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform?.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Scene scene => new Scene(transform.root.gameObject.sceneData);
        internal bool IsAsset => transform != null && transform.root.gameObject.assetRoot;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            EngineHost.SyncHierarchy(this);
        }

        /// <summary>
        /// Plain string comparison, so an undefined tag just gives false, unlike Unity, which
        /// reports that the tag is not defined.
        /// </summary>
        public bool CompareTag(string tag) => objectTag == tag;
        internal void SetActiveSilently(bool value) => active = value;

        internal void MoveToScene(SceneData scene)
        {
            sceneData = scene;
        }

        internal void AttachComponent(Component c)
        {
            c.attachedTo = this;
            components.Add(c);
            EngineHost.Register(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                // A RectTransform takes the place of the plain Transform, as a UI object's does.
                var old = transform;
                if (old != null && old.GetType() == type) return old;
                var replacement = (Transform)Activator.CreateInstance(type, true);
                replacement.attachedTo = this;
                if (old != null) { replacement.TakeOver(old); components[0] = replacement; old.destroyed = true; }
                else components.Insert(0, replacement);
                EngineHost.Register(replacement);
                return replacement;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null && !req.m_Type0.IsAbstract) AddComponent(req.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            AttachComponent(c);
            EngineHost.SyncComponent(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive)
            => SelfAndDescendants(includeInactive).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type type, bool includeInactive)
            => SelfAndAncestors().Where(g => includeInactive || g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.SelfAndDescendants(includeInactive)) yield return g;
        }
        IEnumerable<GameObject> SelfAndAncestors()
        {
            for (var t = transform; t != null; t = t.parent) yield return t.gameObject;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = EngineHost.SendMessage(this, methodName, value, false);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        // ---- finding ----
        static IEnumerable<GameObject> Live() => EngineHost.LiveObjects().OfType<GameObject>().Where(g => !g.IsAsset && g.activeInHierarchy);
        public static GameObject Find(string name)
        {
            if (name != null && name.Contains('/'))
            {
                var parts = name.Trim('/').Split('/');
                foreach (var root in Live().Where(g => g.transform.parent == null && g.name == parts[0]))
                {
                    var t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Live().FirstOrDefault(g => g.name == name);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => Live().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live().Where(g => g.tag == tag).ToArray();
        /// <summary>
        /// Only names the object after the primitive and gives it a Transform, unlike Unity, which
        /// also adds a mesh filter, a mesh renderer and a collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) => new GameObject(type.ToString());
    }

    public partial class Component : Object
    {
        [NonSerialized] internal GameObject attachedTo;
        public GameObject gameObject => attachedTo;
        public Transform transform => attachedTo?.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public new string name { get => attachedTo != null ? attachedTo.name : base.name; set { if (attachedTo != null) attachedTo.name = value; else base.name = value; } }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        /// <summary>Called by the host when the component's object is activated, deactivated, enabled or destroyed.</summary>
        internal virtual void HostStateChanged() { }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => gameObject.GetComponentsInChildren(includeInactive, results);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
    }

    public partial class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; EngineHost.SyncComponent(this); }
        }
        public bool isActiveAndEnabled => isEnabled && gameObject != null && gameObject.activeInHierarchy && !destroyed && (!(this is MonoBehaviour mb) || mb.enabledCalled);
    }

    public partial class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, enabledCalled, started;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        [NonSerialized] internal readonly List<EngineHost.InvokeEntry> invokes = new List<EngineHost.InvokeEntry>();


        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (destroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToArray()) co.Stop();
        }

        public void Invoke(string methodName, float time) => AddInvoke(methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => AddInvoke(methodName, time, repeatRate);
        void AddInvoke(string methodName, float time, float repeatRate)
        {
            var m = EngineHost.FindMethod(GetType(), methodName, 0);
            if (m == null) { Debug.LogError($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called."); return; }
            invokes.Add(new EngineHost.InvokeEntry { method = m, name = methodName, due = Time.time + Mathf.Max(0f, time), repeat = repeatRate });
            EngineHost.TrackInvoker(this);
        }
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.name == methodName);
    }

    public partial class ScriptableObject : Object
    {
        [NonSerialized] internal bool assetMark;
        internal bool IsAsset => assetMark;
        public ScriptableObject() { EngineHost.Register(this); }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            EngineHost.CallMessage(so, "Awake");
            EngineHost.CallMessage(so, "OnEnable");
            return so;
        }
    }
}
