// This project's own stand-in for Unity's UnityEngine.EventSystems (not Unity's code): the current
// EventSystem and its selection, which sends the deselect and select handlers; ExecuteEvents calls a
// handler interface on the enabled components of an object; EventTrigger calls its entries. Input
// modules read no device here: the host's part clicks and submits through the handler interfaces
// (ExecuteEvents.Execute with ExecuteEvents.pointerClickHandler or submitHandler). See README.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    public partial class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        /// <summary>Enabled and active, from its OnEnable on (not yet in Awake).</summary>
        public virtual bool IsActive() => enabledCalled && isActiveAndEnabled;
    }

    public partial class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped, so the data keeps no link to it. Unity's
        /// BaseEventData stores the event system it was made for.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public partial class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public InputButton button { get; set; }
        public Vector2 position { get; set; }
    }

    public partial struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public static partial class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerClickHandler> pointerClickHandler => (h, d) => h.OnPointerClick(Pointer(d));
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler => (h, d) => h.OnPointerEnter(Pointer(d));
        public static EventFunction<ISelectHandler> selectHandler => (h, d) => h.OnSelect(d);
        public static EventFunction<IDeselectHandler> deselectHandler => (h, d) => h.OnDeselect(d);
        public static EventFunction<ISubmitHandler> submitHandler => (h, d) => h.OnSubmit(d);

        static PointerEventData Pointer(BaseEventData d) => d as PointerEventData ?? throw new ArgumentException("A pointer event needs PointerEventData.");

        /// <summary>Calls the handler on every enabled component of an active object that has it; true if one had it.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            var handlers = target.GetComponents<Component>().Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToArray();
            foreach (var h in handlers)
            {
                try { functor((T)(object)h, eventData); }
                catch (Exception e) { Debug.LogException(e, h); }
            }
            return handlers.Length > 0;
        }
    }

    public partial class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();
        GameObject selected;
        bool selecting;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Install() => EngineHost.Resetting += () => systems.Clear();

        /// <summary>The first enabled EventSystem; setting it moves that one first.</summary>
        public static EventSystem current
        {
            get => systems.Count > 0 ? systems[0] : null;
            set { if (systems.Remove(value)) systems.Insert(0, value); }
        }

        public GameObject currentSelectedGameObject => selected;
        public bool sendNavigationEvents { get; set; } = true;
        internal bool Selecting => selecting;

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (selecting)
            {
                Debug.LogError($"Attempting to select {selected} while already selecting an object.");
                return;
            }
            if (selected == this.selected) return;
            selecting = true;
            try
            {
                ExecuteEvents.Execute(this.selected, pointer, ExecuteEvents.deselectHandler);
                this.selected = selected;
                ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
            }
            finally { selecting = false; }
        }

        /// <summary>The raycast targets under the pointer, the last drawn first (overlay canvases: screen and world are one).</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            // Every Graphic with raycastTarget under some GraphicRaycaster is tested against its
            // own rect without a camera. The hits are ordered by their canvas's sortingOrder, then
            // by sibling-index path in descending order, so a later sibling or a child comes
            // before what it is drawn over. Unity instead asks each active raycaster module and
            // sorts hits by more keys, such as sorting layer and depth.
            var hits = FindObjectsOfType<Graphic>().Where(g => g.raycastTarget && g.GetComponentInParent<GraphicRaycaster>() != null
                && RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, null));
            foreach (var g in hits.OrderByDescending(g => g.GetComponentInParent<Canvas>()?.sortingOrder ?? 0).ThenByDescending(DrawOrder, StringComparer.Ordinal))
                raycastResults.Add(new RaycastResult { gameObject = g.gameObject });
        }

        static string DrawOrder(Graphic g)
        {
            var path = "";
            for (var t = g.transform; t != null; t = t.parent) path = t.GetSiblingIndex().ToString("D6") + "/" + path;
            return path;
        }

        protected override void OnEnable() { base.OnEnable(); systems.Add(this); }
        protected override void OnDisable() { systems.Remove(this); base.OnDisable(); }

        /// <summary>The current EventSystem lets its first active input module process the frame.</summary>
        protected virtual void Update()
        {
            if (current != this) return;
            GetComponents<BaseInputModule>().FirstOrDefault(m => m.IsActive())?.Process();
        }
    }

    public abstract partial class BaseInputModule : UIBehaviour
    {
        /// <summary>Reads the devices and sends the events; no device is read here.</summary>
        public virtual void Process() { }
    }

    public partial class StandaloneInputModule : BaseInputModule
    {
        public float inputActionsPerSecond { get; set; } = 10f;
        public float repeatDelay { get; set; } = 0.5f;
    }

    /// <summary>
    /// These are only eight of Unity's trigger types, kept under the numbers Unity gives them.
    /// Drag, drop, scroll, move, cancel and the rest are missing, and EventTrigger below handles
    /// only these eight.
    /// </summary>
    public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Select = 9, Deselect = 10, Submit = 15 }

    public partial class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, ISelectHandler, IDeselectHandler, ISubmitHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] List<Entry> m_Delegates = new List<Entry>();
        public List<Entry> triggers { get => m_Delegates; }

        void Run(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var e in m_Delegates.ToArray())
                if (e.eventID == id) e.callback?.Invoke(eventData);
        }

        public virtual void OnPointerEnter(PointerEventData eventData) => Run(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Run(EventTriggerType.PointerExit, eventData);
        public virtual void OnPointerDown(PointerEventData eventData) => Run(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Run(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Run(EventTriggerType.PointerClick, eventData);
        public virtual void OnSelect(BaseEventData eventData) => Run(EventTriggerType.Select, eventData);
        public virtual void OnDeselect(BaseEventData eventData) => Run(EventTriggerType.Deselect, eventData);
        public virtual void OnSubmit(BaseEventData eventData) => Run(EventTriggerType.Submit, eventData);
    }
}
