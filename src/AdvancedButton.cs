/*
 * Extends the UI Button so other code can react to selection changes: each override first runs the
 * base Button behaviour, then raises a parameterless serialized event that can be wired in the
 * inspector or through the properties.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine;

public class AdvancedButton : Button
{
    [SerializeField] private ButtonSelectedEvent m_OnSelected = new ButtonSelectedEvent();
    [SerializeField] private ButtonDeselectedEvent m_OnDeselected = new ButtonDeselectedEvent();

    public ButtonSelectedEvent onSelected { get { return m_OnSelected; } set { m_OnSelected = value; } }
    public ButtonDeselectedEvent onDeselected { get { return m_OnDeselected; } set { m_OnDeselected = value; } }

    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);
        // Raised after base.OnSelect, so the button's own selected visuals are already applied
        // when listeners run.
        m_OnSelected.Invoke();
    }

    public override void OnDeselect(BaseEventData eventData)
    {
        base.OnDeselect(eventData);
        m_OnDeselected.Invoke();
    }

    [System.Serializable]
    public class ButtonSelectedEvent : UnityEvent
    {
    }

    [System.Serializable]
    public class ButtonDeselectedEvent : UnityEvent
    {
    }
}
