using UnityEngine;
using UnityEngine.Events;

public class CustomEventTrigger : MonoBehaviour
{
    [Header("Events")]
    [Tooltip("The array of events that will be triggered")]
    [SerializeField] private UnityEvent[] events = new UnityEvent[0];

    [Header("Settings")]
    [Tooltip("Should events be triggered on Start?")]
    [SerializeField] private bool triggerOnStart = false;

    [Tooltip("Delay before triggering events (in seconds)")]
    [SerializeField] private float triggerDelay = 0f;

    private void Start()
    {
        if (triggerOnStart)
        {
            if (triggerDelay > 0)
                Invoke("TriggerAllEvents", triggerDelay);
            else
                TriggerAllEvents();
        }
    }

    /// <summary>
    /// Triggers all events in the array
    /// </summary>
    public void TriggerAllEvents()
    {
        for (int i = 0; i < events.Length; i++)
        {
            // Serialized arrays can hold null entries; those are skipped.
            events[i]?.Invoke();
        }
    }

    /// <summary>
    /// Triggers a specific event by index
    /// </summary>
    /// <param name="eventIndex">The index of the event to trigger</param>
    public void TriggerEvent(int eventIndex)
    {
        // An out-of-range index logs a warning and triggers nothing.
        if (eventIndex >= 0 && eventIndex < events.Length)
        {
            events[eventIndex]?.Invoke();
        }
        else
        {
            Debug.LogWarning($"Event index {eventIndex} is out of range on {gameObject.name}");
        }
    }

    /// <summary>
    /// Triggers a specific event with a delay
    /// </summary>
    /// <param name="eventIndex">The index of the event to trigger</param>
    /// <param name="delay">Delay in seconds</param>
    public void TriggerEventWithDelay(int eventIndex, float delay)
    {
        // The coroutine belongs to this component and is lost if its object is disabled or
        // destroyed before the delay ends.
        StartCoroutine(TriggerEventAfterDelay(eventIndex, delay));
    }

    private System.Collections.IEnumerator TriggerEventAfterDelay(int eventIndex, float delay)
    {
        yield return new WaitForSeconds(delay);
        TriggerEvent(eventIndex);
    }

    /// <summary>
    /// Gets the event at the specified index
    /// </summary>
    /// <param name="eventIndex">The index of the event</param>
    /// <returns>The UnityEvent at the specified index</returns>
    public UnityEvent GetEvent(int eventIndex)
    {
        if (eventIndex >= 0 && eventIndex < events.Length)
        {
            return events[eventIndex];
        }
        // Out-of-range indices return null instead of throwing.
        return null;
    }

    /// <summary>
    /// Adds a listener to a specific event by index
    /// </summary>
    /// <param name="eventIndex">The index of the event</param>
    /// <param name="action">The action to add as a listener</param>
    public void AddListener(int eventIndex, UnityAction action)
    {
        // Out-of-range indices are ignored without a warning, unlike TriggerEvent.
        if (eventIndex >= 0 && eventIndex < events.Length)
        {
            events[eventIndex].AddListener(action);
        }
    }
}
