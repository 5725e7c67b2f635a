/*
 * Attaches a SetActiveTracker to the target object and subscribes to its callback, so each enable
 * or disable of the tracker, which follows the object's activation, is logged as Unity delivers
 * it, together with the caller the tracker reports. Entries go to a bounded history list, and a
 * static dictionary maps each watched object to the watcher that last started on it.
 */
using UnityEngine;

/// <summary>
/// Alternative approach: Monitor specific GameObjects that are likely being toggled.
/// This approach attaches a tracker to the target object
/// to catch SetActive calls immediately.
/// </summary>
public class GameObjectWatcher : MonoBehaviour
{
    [Header("Target Settings")]
    [SerializeField] private GameObject targetObject;
    /// <summary>
    /// When false, nothing is watched until StartWatching is called.
    /// </summary>
    [SerializeField] private bool watchImmediately = true;
    
    [Header("Debug Info")]
    [SerializeField] private System.Collections.Generic.List<string> enableHistory = new System.Collections.Generic.List<string>();
    [SerializeField] private int maxHistoryEntries = 20;
    
    // Static dictionary to track all watchers
    private static System.Collections.Generic.Dictionary<GameObject, GameObjectWatcher> watchers = 
        new System.Collections.Generic.Dictionary<GameObject, GameObjectWatcher>();
    
    void Start()
    {
        if (targetObject != null && watchImmediately)
        {
            StartWatching();
        }
    }
    
    public void StartWatching()
    {
        if (targetObject == null)
        {
            Debug.LogError("[GameObjectWatcher] No target object assigned!", this);
            return;
        }
        
        // Add a component to intercept SetActive calls
        var tracker = targetObject.GetComponent<SetActiveTracker>();
        // An existing tracker is reused, so several watchers share one; AddComponent on an active
        // object runs its OnEnable before the handler below is attached, so adding the tracker is
        // not itself recorded.
        if (tracker == null)
        {
            tracker = targetObject.AddComponent<SetActiveTracker>();
        }
        
        // Each call adds another subscription, so calling StartWatching twice without StopWatching
        // records each change twice; the dictionary entry is overwritten by the latest watcher.
        tracker.OnSetActiveCalled += OnSetActiveCalled;
        watchers[targetObject] = this;
        
        Debug.Log($"[GameObjectWatcher] Started watching GameObject: {targetObject.name}", this);
    }
    
    public void StopWatching()
    {
        if (targetObject != null)
        {
            var tracker = targetObject.GetComponent<SetActiveTracker>();
            if (tracker != null)
            {
                // The tracker component stays on the object after unsubscribing.
                tracker.OnSetActiveCalled -= OnSetActiveCalled;
            }
            
            if (watchers.ContainsKey(targetObject))
            {
                watchers.Remove(targetObject);
            }
        }
    }
    
    private void OnSetActiveCalled(bool active, string caller)
    {
        string timestamp = System.DateTime.Now.ToString("HH:mm:ss.fff");
        
        Debug.Log($"[GameObjectWatcher] SetActive({active}) called on '{targetObject.name}' " +
                  $"by: {caller} at {timestamp}", this);
        
        // Add to history
        string historyEntry = $"{timestamp}: {caller} -> SetActive({active})";
        enableHistory.Add(historyEntry);
        
        // Keep history size manageable
        if (enableHistory.Count > maxHistoryEntries)
        {
            // Drops one oldest entry per add: with a limit of 20, the 21st add removes the first;
            // lowering the limit at runtime shrinks the list by only one per event.
            enableHistory.RemoveAt(0);
        }
    }
    
    [ContextMenu("Show History")]
    public void ShowHistory()
    {
        if (enableHistory.Count == 0)
        {
            Debug.Log("[GameObjectWatcher] No history entries found.", this);
            return;
        }
        
        Debug.Log($"[GameObjectWatcher] History for '{targetObject.name}':", this);
        foreach (var entry in enableHistory)
        {
            Debug.Log($"  {entry}", this);
        }
    }
    
    [ContextMenu("Clear History")]
    public void ClearHistory()
    {
        enableHistory.Clear();
        Debug.Log("[GameObjectWatcher] History cleared.", this);
    }
    
    void OnDestroy()
    {
        StopWatching();
    }
}
