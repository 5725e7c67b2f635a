using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// Invokes its UnityEvents when every GameObject in the tracked list is active.
/// Use it when multiple units appear at once (e.g. "all 3 units are out").
/// Works with both inspector-assigned lists and dynamically registered objects.
/// </summary>
public class AllObjectsActiveTrigger : MonoBehaviour
{
    [Header("Objects to Track")]
    [Tooltip("When every object in this list is active (activeInHierarchy), the events will fire.")]
    [SerializeField] private List<GameObject> objectsToTrack = new List<GameObject>();

    [Header("Events")]
    [Tooltip("Events invoked when all tracked objects are active.")]
    [SerializeField] private UnityEvent[] onAllActiveEvents = new UnityEvent[0];

    [Header("Settings")]
    [Tooltip("If true, events fire only once. If false, they can fire again if objects are deactivated and then all become active again.")]
    [SerializeField] private bool triggerOnce = true;
    [Tooltip("How often to check (seconds). 0 = every frame.")]
    [SerializeField] private float checkInterval = 0f;

    [Header("Debug")]
    [SerializeField] private bool showDebugLog = false;

    private bool hasTriggered = false;
    private float nextCheckTime = 0f;

    /// <summary>
    /// With checkInterval 0 the condition is tested every frame; otherwise, for example with 0.5,
    /// it is tested at most every half second of scaled time.
    /// </summary>
    private void Update()
    {
        if (triggerOnce && hasTriggered)
            return;

        if (checkInterval > 0f && Time.time < nextCheckTime)
            return;
        if (checkInterval > 0f)
            nextCheckTime = Time.time + checkInterval;

        if (!AreAllObjectsActive())
            return;

        // Duplicates the guard at the top of Update and never changes the outcome there.
        if (triggerOnce && hasTriggered)
            return;

        // Set before invoking, so a listener that calls ResetTrigger can re-arm the trigger.
        hasTriggered = true;
        InvokeAllActiveEvents();

        if (showDebugLog)
        {
            Debug.Log($"{name}: All {GetActiveTrackedCount()}/{objectsToTrack.Count} objects are active — events triggered.");
        }
    }

    private bool AreAllObjectsActive()
    {
        // An empty list never counts as all active, so the events cannot fire with nothing
        // tracked.
        if (objectsToTrack == null || objectsToTrack.Count == 0)
            return false;

        foreach (GameObject go in objectsToTrack)
        {
            // One missing or destroyed entry blocks the trigger until it is removed from the list.
            if (go == null)
                return false;
            // activeInHierarchy is false when any parent is inactive, not only when the object
            // itself is disabled.
            if (!go.activeInHierarchy)
                return false;
        }
        return true;
    }

    private void InvokeAllActiveEvents()
    {
        if (onAllActiveEvents == null)
            return;

        for (int i = 0; i < onAllActiveEvents.Length; i++)
        {
            onAllActiveEvents[i]?.Invoke();
        }
    }

    public int GetActiveTrackedCount()
    {
        if (objectsToTrack == null)
            return 0;
        int count = 0;
        foreach (GameObject go in objectsToTrack)
        {
            if (go != null && go.activeInHierarchy)
                count++;
        }
        return count;
    }

    public int GetTotalTrackedCount()
    {
        return objectsToTrack != null ? objectsToTrack.Count : 0;
    }

    /// <summary>True if the "all active" condition has been met at least once (and triggerOnce is true).</summary>
    public bool HasTriggered()
    {
        return hasTriggered;
    }

    /// <summary>Reset so events can fire again when the condition is met (e.g. reset when units die so next wave can trigger).</summary>
    public void ResetTrigger()
    {
        hasTriggered = false;
    }

    /// <summary>Add a GameObject to the list to track. Useful when units are instantiated at runtime.</summary>
    public void AddObjectToTrack(GameObject obj)
    {
        if (obj == null)
        {
            Debug.LogWarning(name + ": Cannot add null object to track.");
            return;
        }
        // Duplicates are rejected, so each object counts once toward the totals.
        if (!objectsToTrack.Contains(obj))
        {
            objectsToTrack.Add(obj);
            if (showDebugLog)
                Debug.Log(name + ": Now tracking " + obj.name + ".");
        }
        else if (showDebugLog)
        {
            Debug.Log(name + ": " + obj.name + " is already tracked.");
        }
    }

    /// <summary>Remove a GameObject from the tracked list. No-op if not in list.</summary>
    public void RemoveObjectToTrack(GameObject obj)
    {
        if (objectsToTrack.Remove(obj) && showDebugLog)
            Debug.Log(name + ": Stopped tracking " + obj.name + ".");
    }
}
