// This project's own stand-in for Unity's UI selectables (not Unity's code): Selectable (interactable,
// which parent CanvasGroups can forbid, navigation, selection through the EventSystem), Button (a left
// click or a submit on an active, interactable button invokes onClick) and Toggle/ToggleGroup (isOn
// raises onValueChanged only when it changes; in a group one toggle on turns the others off, and
// without allowSwitchOff the last one on stays on). Transitions are drawing and stay plain. See README.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public partial struct Navigation
    {
        [Flags] public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }

        [SerializeField] Mode m_Mode;
        [SerializeField] Selectable m_SelectOnUp, m_SelectOnDown, m_SelectOnLeft, m_SelectOnRight;

        public Mode mode { get => m_Mode; set => m_Mode = value; }
        public Selectable selectOnUp { get => m_SelectOnUp; set => m_SelectOnUp = value; }
        public Selectable selectOnDown { get => m_SelectOnDown; set => m_SelectOnDown = value; }
        public Selectable selectOnLeft { get => m_SelectOnLeft; set => m_SelectOnLeft = value; }
        public Selectable selectOnRight { get => m_SelectOnRight; set => m_SelectOnRight = value; }
    }

    public partial class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler,
        ISelectHandler, IDeselectHandler
    {
        public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }

        [SerializeField] Navigation m_Navigation = new Navigation { mode = Navigation.Mode.Automatic };
        [SerializeField] Transition m_Transition = Transition.ColorTint;
        [SerializeField] Graphic m_TargetGraphic;
        [SerializeField] bool m_Interactable = true;

        public Navigation navigation { get => m_Navigation; set => m_Navigation = value; }
        public Transition transition { get => m_Transition; set => m_Transition = value; }
        /// <summary>
        /// This stub gives targetGraphic no setter, unlike Unity, where it is a settable property,
        /// so here only the serialized field can set it.
        /// </summary>
        public Graphic targetGraphic { get => m_TargetGraphic; }

        /// <summary>Switching it off while selected clears the selection.</summary>
        public bool interactable
        {
            get => m_Interactable;
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                var es = EventSystem.current;
                if (!value && es != null && es.currentSelectedGameObject == gameObject) es.SetSelectedGameObject(null);
            }
        }

        /// <summary>Its own flag and every enabled CanvasGroup on it and above it.</summary>
        public virtual bool IsInteractable() => m_Interactable && CanvasGroup.AllowInteraction(gameObject);

        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es != null && !es.Selecting) es.SetSelectedGameObject(gameObject);
        }

        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }

        /// <summary>A left press on an interactable selectable that navigation can reach selects it.</summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && m_Navigation.mode != Navigation.Mode.None && EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }

    public partial class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; }

        void Press()
        {
            if (IsActive() && IsInteractable()) m_OnClick.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) Press();
        }
        public virtual void OnSubmit(BaseEventData eventData) => Press();
    }

    public partial class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] ToggleGroup m_Group;
        [SerializeField] bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn { get => m_IsOn; set => Set(value, true); }

        public ToggleGroup group
        {
            get => m_Group;
            set { m_Group?.Unregister(this); m_Group = value; Join(); }
        }

        bool InActiveGroup => m_Group != null && m_Group.IsActive() && IsActive();

        void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            if (!value && InActiveGroup && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this)) return;
            m_IsOn = value;
            if (value && InActiveGroup) m_Group.TurnOthersOff(this, notify);
            if (notify) onValueChanged.Invoke(m_IsOn);
        }
        internal void SetSilently(bool value) => Set(value, false);

        void Join()
        {
            if (m_Group == null || !IsActive()) return;
            m_Group.Register(this);
            if (m_IsOn && m_Group.IsActive()) m_Group.TurnOthersOff(this, true);
        }

        protected override void OnEnable() { base.OnEnable(); Join(); }
        protected override void OnDisable() { m_Group?.Unregister(this); base.OnDisable(); }

        void Flip()
        {
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) Flip();
        }
        public virtual void OnSubmit(BaseEventData eventData) => Flip();
    }

    public partial class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        [NonSerialized] readonly List<Toggle> toggles = new List<Toggle>();

        public bool allowSwitchOff { get => m_AllowSwitchOff; set => m_AllowSwitchOff = value; }

        internal void Register(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        internal void Unregister(Toggle t) => toggles.Remove(t);
        internal bool AnyOtherOn(Toggle t) => toggles.Any(o => o != t && o.isOn);

        /// <summary>
        /// This stub accepts any toggle here, even one never registered with the group, unlike
        /// Unity, whose NotifyToggleOn throws an ArgumentException for a toggle that is not in the
        /// group.
        /// </summary>
        internal void TurnOthersOff(Toggle on, bool notify)
        {
            foreach (var t in toggles.ToArray())
                if (t != on && t.isOn) { if (notify) t.isOn = false; else t.SetSilently(false); }
        }

        /// <summary>Without allowSwitchOff a group with toggles has one on: the first, if none is.</summary>
        void EnsureOneOn()
        {
            var on = toggles.FirstOrDefault(t => t.isOn);
            if (on != null) TurnOthersOff(on, true);
            else if (!m_AllowSwitchOff && toggles.Count > 0) toggles[0].isOn = true;
        }

        protected override void OnEnable() { base.OnEnable(); EnsureOneOn(); }
        protected override void Start() { base.Start(); EnsureOneOn(); }
    }
}
