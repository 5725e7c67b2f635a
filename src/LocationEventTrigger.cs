using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

[System.Serializable]
public class ObjectEvent
{
    public GameObject targetObject; // Specific object for this event
    public UnityEvent events;      // Event to trigger for this object
}

/// <summary>
/// Runs the UnityEvent tied to a specific object when that object enters or leaves this object's 2D
/// trigger collider.
/// </summary>
public class LocationEventTrigger : MonoBehaviour
{
    [SerializeField]
    private List<ObjectEvent> objectEvents = new List<ObjectEvent>(); // List of object-event pairs

    [SerializeField]
    private List<ObjectEvent> exitObjectEvents = new List<ObjectEvent>(); // List of object-exit event pairs

    [SerializeField]
    private bool triggerOnce = false; // If true, the trigger will only activate once

    private bool hasTriggered = false; // Tracks whether the trigger has already been activated

    void Start()
    {
        Debug.Log($"LocationEventTrigger initialized on {gameObject.name}. Number of object events: {objectEvents.Count}");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("Trigger entered by " + other.gameObject.name);

        // Only enter events are gated by triggerOnce. Exit events fire on every matching exit.
        if (triggerOnce && hasTriggered)
        {
            Debug.Log("Trigger has already been activated and is set to trigger only once.");
            return;
        }

        foreach (var objectEvent in objectEvents)
        {
            if (other.gameObject == objectEvent.targetObject)
            {
                Debug.Log("Match found! Invoking events for " + objectEvent.targetObject.name);
                objectEvent.events.Invoke(); // Trigger the event associated with the target object
                hasTriggered = true; // Mark as triggered
                // Only the first matching entry fires, so duplicates of the same target in the
                // list are ignored.
                break; // Exit after finding a match
            }
        }

        // hasTriggered stays true after an earlier match, so this message is skipped on later
        // non-matching entries too.
        if (!hasTriggered)
        {
            Debug.Log("No matching target object found in the objectEvents list.");
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        Debug.Log("Trigger exited by " + other.gameObject.name);

        foreach (var objectEvent in exitObjectEvents)
        {
            if (other.gameObject == objectEvent.targetObject)
            {
                Debug.Log("Match found! Invoking exit events for " + objectEvent.targetObject.name);
                objectEvent.events.Invoke(); // Trigger the exit event associated with the target object
                return; // Exit after finding a match
            }
        }
    }
    /// <summary>
    /// Clears the once-only state so enter events can fire again.
    /// </summary>
    public void ResetTrigger()
    {
        hasTriggered = false;
        Debug.Log("Trigger reset.");
    }
}
