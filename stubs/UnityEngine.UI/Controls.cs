// This project's own stand-in for Unity's UI controls (not Unity's code): a Slider keeps its value in
// its range (whole numbers when asked) and raises onValueChanged only when the value changes, also when
// a new range moves it; an InputField is focused while selected; ScrollRect and Dropdown keep the
// values set on them (scrolling and the drop-down list are drawing). See README.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Slider : Selectable
    {
        public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] Direction m_Direction;
        [SerializeField] float m_MinValue, m_MaxValue = 1f, m_Value;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public Direction direction { get => m_Direction; }
        public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value, true); } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value, true); } }
        public bool wholeNumbers { get => m_WholeNumbers; }
        public float value { get => m_Value; set => Set(value, true); }
        public SliderEvent onValueChanged { get => m_OnValueChanged; }

        void Set(float input, bool notify)
        {
            float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (v == m_Value) return;
            m_Value = v;
            if (notify) m_OnValueChanged.Invoke(v);
        }
    }

    public partial class InputField : Selectable
    {
        [SerializeField] string m_Text = "";
        bool focused;

        public string text { get => m_Text; set => m_Text = value ?? ""; }
        public bool isFocused => focused;
        public void DeactivateInputField() => focused = false;

        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); focused = IsInteractable(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
    }

    public partial class Dropdown : Selectable
    {
        public int value { get; set; }
        /// <summary>Closes the list; the list is drawing, so nothing is shown either way.</summary>
        public void Hide() { }
    }

    public partial class ScrollRect : UIBehaviour
    {
        [SerializeField] RectTransform m_Content, m_Viewport;
        [SerializeField] bool m_Vertical = true;

        public RectTransform content { get => m_Content; }
        public RectTransform viewport { get => m_Viewport; }
        public bool vertical { get => m_Vertical; }
        public Vector2 velocity { get; set; }
        public Vector2 normalizedPosition { get; set; }
        public float verticalNormalizedPosition
        {
            get => normalizedPosition.y;
            set => normalizedPosition = new Vector2(normalizedPosition.x, value);
        }
    }
}
