/*
 * Fires a set of UnityEvents once every object in a tracked list has been destroyed. The tracker
 * puts a DestroyNotifier component on each object. The object's destruction destroys that
 * component, whose OnDestroy calls back OnObjectDestroyed. Each callback raises destroyedCount.
 * When the count reaches totalObjectsToTrack, TriggerAllEvents runs, either at once or after
 * checkDelay. Notifiers are detached by setting their tracker to null before they are destroyed,
 * so removing a notifier is not counted as a destruction. releasedNotifiers lets a
 * re-initialisation in the same frame skip components that are still waiting to be destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class MultiObjectDestroyTracker : MonoBehaviour
{
    [Header("Objects to Track")]
    [Tooltip("List of GameObjects to track. Events will trigger when all objects in this list are destroyed.")]
    [SerializeField]
    private List<GameObject> objectsToTrack = new List<GameObject>();

    [Header("Events")]
    [Tooltip("Array of events that will be triggered when all tracked objects are destroyed")]
    [SerializeField]
    private UnityEvent[] events = new UnityEvent[0];

    [Header("Settings")]
    [Tooltip("If enabled, events will only trigger once even if objects are reassigned")]
    [SerializeField] private bool triggerOnce = true;
    
    [Tooltip("Delay in seconds before checking if objects are destroyed (helps avoid false positives)")]
    [SerializeField] private float checkDelay = 0.1f;
    
    [Header("Debug")]
    [Tooltip("Enable debug logging")]
    [SerializeField]
    private bool showDebugLog = false;

    /// <summary>
    /// Counts callbacks from notifiers, not distinct objects; it is compared against
    /// totalObjectsToTrack.
    /// </summary>
    private int destroyedCount = 0;
    private int totalObjectsToTrack = 0;
    private bool hasTriggered = false;
    private List<DestroyNotifier> notifiers = new List<DestroyNotifier>();
    // Notifiers already handed to Destroy; they stay attached until the end of the frame.
    private readonly HashSet<DestroyNotifier> releasedNotifiers = new HashSet<DestroyNotifier>();

    void Start()
    {
        InitializeTracking();
    }

    /// <summary>
    /// Initialize tracking for all assigned objects in the Inspector
    /// </summary>
    public void InitializeTracking()
    {
        // Old notifiers are detached and destroyed first, so they cannot report into the counts
        // that are reset next.
        CleanupNotifiers();
        destroyedCount = 0;
        hasTriggered = false;
        
        // Remove any null entries from the list
        objectsToTrack.RemoveAll(obj => obj == null);
        
        // The RemoveAll above also drops entries whose objects were already destroyed, so the
        // total covers only live objects.
        totalObjectsToTrack = objectsToTrack.Count;

        if (totalObjectsToTrack == 0)
        {
            if (showDebugLog)
            {
                Debug.LogWarning($"MultiObjectDestroyTracker on {gameObject.name}: No objects assigned to track!");
            }
            return;
        }

        // Set up tracking for each object in the list
        foreach (GameObject obj in objectsToTrack)
        {
            if (obj != null)
            {
                // Reuses a DestroyNotifier already on the object unless it is pending destruction;
                // Initialize then points it at this tracker.
                DestroyNotifier notifier = GetLiveNotifier(obj);
                if (notifier == null)
                {
                    notifier = obj.AddComponent<DestroyNotifier>();
                }
                notifier.Initialize(this);
                notifiers.Add(notifier);
            }
        }
        
        if (showDebugLog)
        {
            Debug.Log($"MultiObjectDestroyTracker on {gameObject.name}: Now tracking {totalObjectsToTrack} objects");
        }
    }

    public void OnObjectDestroyed()
    {
        destroyedCount++;
        
        if (showDebugLog)
        {
            Debug.Log($"MultiObjectDestroyTracker on {gameObject.name}: Object destroyed ({destroyedCount}/{totalObjectsToTrack})");
        }

        if (destroyedCount >= totalObjectsToTrack)
        {
            if (triggerOnce && hasTriggered)
            {
                if (showDebugLog)
                {
                    Debug.Log($"MultiObjectDestroyTracker on {gameObject.name}: Events already triggered (triggerOnce is enabled)");
                }
                return;
            }
            
            // With the delay, hasTriggered is only set when the coroutine finishes, so several
            // destructions inside the delay can each start a coroutine.
            if (checkDelay > 0)
            {
                StartCoroutine(TriggerEventsAfterDelay());
            }
            else
            {
                TriggerAllEvents();
            }
        }
    }

    private IEnumerator TriggerEventsAfterDelay()
    {
        yield return new WaitForSeconds(checkDelay);
        TriggerAllEvents();
    }

    public void TriggerAllEvents()
    {
        // This repeats the triggerOnce guard because of delayed coroutines started before
        // hasTriggered was set.
        if (hasTriggered && triggerOnce) return;
        
        hasTriggered = true;
        
        for (int i = 0; i < events.Length; i++)
        {
            events[i]?.Invoke();
        }
        
        if (showDebugLog)
        {
            Debug.Log($"MultiObjectDestroyTracker on {gameObject.name}: All objects destroyed! Triggered {events.Length} event(s)");
        }
    }

    /// <summary>
    /// Manually add an object to track at runtime
    /// </summary>
    public void AddObjectToTrack(GameObject obj)
    {
        if (obj == null)
        {
            Debug.LogWarning($"MultiObjectDestroyTracker on {gameObject.name}: Cannot add null object to track");
            return;
        }
        
        // A duplicate would get a second notifier entry but the same component, so the object is
        // rejected instead.
        if (objectsToTrack.Contains(obj))
        {
            if (showDebugLog)
            {
                Debug.Log($"MultiObjectDestroyTracker on {gameObject.name}: Object {obj.name} is already being tracked");
            }
            return;
        }
        
        objectsToTrack.Add(obj);
        // Raised in step with the list; a destruction already counted is unaffected.
        totalObjectsToTrack++;
        
        DestroyNotifier notifier = GetLiveNotifier(obj);
        if (notifier == null)
        {
            notifier = obj.AddComponent<DestroyNotifier>();
        }
        notifier.Initialize(this);
        notifiers.Add(notifier);
        
        if (showDebugLog)
        {
            Debug.Log($"MultiObjectDestroyTracker on {gameObject.name}: Added {obj.name} to tracking list");
        }
    }
    
    /// <summary>
    /// Remove an object from tracking (useful if object is destroyed via other means)
    /// </summary>
    public void RemoveObjectFromTrack(GameObject obj)
    {
        // The list and total shrink together, and a removed object's counted destruction leaves with it.
        if (objectsToTrack.Remove(obj))
        {
            totalObjectsToTrack--;
            // A removed object that reads as null is taken to have had its destruction counted, so
            // one count is taken back with it.
            bool wasAlive = obj != null;
            if (!wasAlive && destroyedCount > 0)
            {
                destroyedCount--;
            }
            
            // A destroyed object has lost its components, so there is no notifier to detach.
            DestroyNotifier notifier = wasAlive ? GetLiveNotifier(obj) : null;
            if (notifier != null)
            {
                notifiers.Remove(notifier);
                // Clearing the tracker before Destroy stops this removal from reporting as a
                // destruction.
                notifier.Initialize(null);
                releasedNotifiers.Add(notifier);
                Destroy(notifier);
            }
            
            // Removing a live object can leave only destroyed ones behind.
            if (wasAlive && destroyedCount > 0 && destroyedCount == totalObjectsToTrack)
            {
                // Example: three tracked and two destroyed; removing the live one leaves 2 of 2,
                // so the events fire at once, without checkDelay.
                TriggerAllEvents();
            }
            
            if (showDebugLog)
            {
                // Reading name on a destroyed object throws, so the placeholder text is used
                // instead.
                Debug.Log($"MultiObjectDestroyTracker on {gameObject.name}: Removed {(wasAlive ? obj.name : "a destroyed object")} from tracking list");
            }
        }
    }

    private void CleanupNotifiers()
    {
        // Clean up notifier components from all tracked objects
        releasedNotifiers.RemoveWhere(n => n == null);
        // Each notifier is set to a null tracker before Destroy, so its own OnDestroy reports
        // nothing.
        foreach (DestroyNotifier notifier in notifiers)
        {
            if (notifier != null)
            {
                notifier.Initialize(null);
                releasedNotifiers.Add(notifier);
                Destroy(notifier);
            }
        }
        notifiers.Clear();
    }

    private DestroyNotifier GetLiveNotifier(GameObject obj)
    {
        // Destroy is deferred, so GetComponents can still return notifiers released this frame;
        // those are skipped.
        foreach (DestroyNotifier candidate in obj.GetComponents<DestroyNotifier>())
        {
            if (!releasedNotifiers.Contains(candidate))
            {
                return candidate;
            }
        }
        return null;
    }

    private void OnDestroy()
    {
        // Detaching here stops notifiers from calling into this tracker after it is gone.
        CleanupNotifiers();
    }

    /// <summary>
    /// Get the current count of destroyed tracked objects
    /// </summary>
    public int GetDestroyedCount()
    {
        return destroyedCount;
    }

    /// <summary>
    /// Get the total number of objects being tracked
    /// </summary>
    public int GetTotalTrackedCount()
    {
        return totalObjectsToTrack;
    }

    /// <summary>
    /// Reset the tracker (useful for level restart or cleanup)
    /// </summary>
    public void ResetTracker()
    {
        // objectsToTrack is kept, and nothing is counted until InitializeTracking rebuilds the
        // notifiers and the total from it.
        CleanupNotifiers();
        destroyedCount = 0;
        hasTriggered = false;
        totalObjectsToTrack = 0;
    }
}

/// <summary>
/// Helper component that gets attached to tracked objects to detect when they're destroyed
/// </summary>
internal class DestroyNotifier : MonoBehaviour
{
    /// <summary>
    /// While this is null, the component's own destruction is not reported.
    /// </summary>
    private MultiObjectDestroyTracker tracker;

    public void Initialize(MultiObjectDestroyTracker tracker)
    {
        this.tracker = tracker;
    }

    private void OnDestroy()
    {
        if (tracker != null)
        {
            tracker.OnObjectDestroyed();
        }
    }
}
