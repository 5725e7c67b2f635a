using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// Triggers multiple UnityEvents when all child GameObjects have been destroyed.
/// </summary>
public class AllChildrenDestroyedTrigger : MonoBehaviour
{
    [Header("Events")]
    [Tooltip("The array of events that will be triggered when all children are destroyed")]
    [SerializeField] private UnityEvent[] events = new UnityEvent[0];

    [Header("Settings")]
    [Tooltip("Check interval in seconds. Lower values = more frequent checks but higher performance cost")]
    [SerializeField] private float checkInterval = 0.1f;
    [Tooltip("Should events only trigger once?")]
    [SerializeField] private bool triggerOnce = true;
    [Tooltip("Should events be triggered immediately if there are no children at Start?")]
    [SerializeField] private bool triggerIfNoChildren = false;
    [Tooltip("Include inactive children in the count?")]
    [SerializeField] private bool includeInactiveChildren = true;

    [Header("Debug")]
    [Tooltip("Show debug logs when checking children")]
    [SerializeField] private bool showDebugLog = false;

    /// <summary>
    /// Children are cached at Start, so children added later are ignored until RefreshChildList is
    /// called.
    /// </summary>
    private float checkTimer = 0f;
    private bool hasTriggered = false;
    private List<Transform> childTransforms = new List<Transform>();

    private void Start()
    {
        // Cache initial child references
        RefreshChildList();

        if (showDebugLog)
        {
            Debug.Log($"[AllChildrenDestroyedTrigger] {gameObject.name} initialized with {childTransforms.Count} child objects");
        }

        // Check if we should trigger immediately
        if (childTransforms.Count == 0 && triggerIfNoChildren)
        {
            TriggerAllEvents();
            hasTriggered = true;
        }
    }

    private void Update()
    {
        // Skip if already triggered and triggerOnce is true
        if (triggerOnce && hasTriggered)
            return;

        // Update timer
        checkTimer += Time.deltaTime;

        // Check for destroyed children at intervals
        if (checkTimer >= checkInterval)
        {
            // The timer resets to zero rather than subtracting the interval, so any overshoot is
            // dropped and checks drift slightly later.
            checkTimer = 0f;
            CheckChildrenDestroyed();
        }
    }

    /// <summary>
    /// Check if all children have been destroyed and trigger all events if so
    /// </summary>
    private void CheckChildrenDestroyed()
    {
        // Remove any null references from our list
        childTransforms.RemoveAll(transform => transform == null);

        // If all children are destroyed, trigger all events once, until ResetTrigger
        if (childTransforms.Count == 0 && !hasTriggered)
        {
            if (showDebugLog)
            {
                Debug.Log($"[AllChildrenDestroyedTrigger] All children destroyed on {gameObject.name}. Triggering events.");
            }

            TriggerAllEvents();
            hasTriggered = true;
        }
    }

    /// <summary>
    /// Refresh the child list in case children are dynamically added/removed
    /// </summary>
    public void RefreshChildList()
    {
        childTransforms.Clear();

        foreach (Transform child in transform)
        {
            // activeSelf is the child's own flag, so a child disabled only through a parent still
            // counts as active.
            if (includeInactiveChildren || child.gameObject.activeSelf)
            {
                childTransforms.Add(child);
            }
        }

        if (showDebugLog)
        {
            Debug.Log($"[AllChildrenDestroyedTrigger] Refreshed child list on {gameObject.name}. Found {childTransforms.Count} children.");
        }
    }

    /// <summary>
    /// Manually trigger all events
    /// </summary>
    public void TriggerAllEvents()
    {
        // Null entries in the array are skipped instead of throwing.
        for (int i = 0; i < events.Length; i++)
        {
            events[i]?.Invoke();
        }
    }

    /// <summary>
    /// Manually trigger a specific event by index
    /// </summary>
    public void TriggerEvent(int eventIndex)
    {
        if (eventIndex >= 0 && eventIndex < events.Length)
        {
            events[eventIndex]?.Invoke();
        }
        else
        {
            Debug.LogWarning($"[AllChildrenDestroyedTrigger] Event index {eventIndex} is out of range on {gameObject.name}");
        }
    }

    /// <summary>
    /// Reset the trigger for reuse (only used when triggerOnce is false)
    /// </summary>
    public void ResetTrigger()
    {
        hasTriggered = false;
        RefreshChildList();
    }

    /// <summary>
    /// Get the number of remaining children
    /// </summary>
    public int GetRemainingChildCount()
    {
        // Ensure we don't count any destroyed objects
        childTransforms.RemoveAll(transform => transform == null);
        return childTransforms.Count;
    }
}
