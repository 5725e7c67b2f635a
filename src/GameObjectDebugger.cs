/*
 * Attaches a SetActiveTracker to an inspector-assigned target at Start and subscribes to its
 * OnSetActiveCalled event, which reports an active flag and a caller string. Each report is logged
 * with a local timestamp and appended to a per-target history kept in a static dictionary.
 * Context-menu commands print or clear that history and switch logging for every instance at once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Advanced debugging component that monitors GameObject state changes
/// </summary>
public class GameObjectDebugger : MonoBehaviour
{
    [Header("Target GameObject")]
    [SerializeField] private GameObject targetObject;
    
    [Header("Debug Settings")]
    [SerializeField] private bool logAllSetActiveCalls = true;
    [SerializeField] private bool logComponentEnables = true;
    [SerializeField] private bool logParentChanges = true;
    [SerializeField] private bool logSceneChanges = true;
    
    // Static dictionary to track enable history
    private static Dictionary<GameObject, List<string>> enableHistory = new Dictionary<GameObject, List<string>>();
    /// <summary>
    /// This flag and enableHistory above are static, so every GameObjectDebugger shares them; two
    /// debuggers on one target write to one list, and ToggleLogging silences all of them.
    /// </summary>
    private static bool isLoggingEnabled = true;

    /// <summary>
    /// Monitoring starts only if a target was assigned before Start runs.
    /// </summary>
    void Start()
    {
        if (targetObject != null)
        {
            StartMonitoring();
        }
    }
    
    /// <summary>
    /// Starts monitoring GameObject state changes
    /// </summary>
    private void StartMonitoring()
    {
        if (targetObject == null) return;
        
        // Add our tracking components
        var tracker = targetObject.AddComponent<SetActiveTracker>();
        tracker.OnSetActiveCalled += OnSetActiveCalled;
        
        UnityEngine.Debug.Log($"[GameObjectDebugger] Started monitoring GameObject: {targetObject.name}", this);
    }
    
    /// <summary>
    /// Called when SetActive is called on the target
    /// </summary>
    private void OnSetActiveCalled(bool active, string caller)
    {
        // While logging is off, events are neither logged nor recorded in history.
        if (!isLoggingEnabled) return;
        
        string timestamp = System.DateTime.Now.ToString("HH:mm:ss.fff");
        UnityEngine.Debug.Log($"[GameObjectDebugger] SetActive({active}) called on '{targetObject.name}' by: {caller} at {timestamp}", this);
        
        // Add to history
        if (!enableHistory.ContainsKey(targetObject))
        {
            // A list is created on the first event for this target.
            enableHistory[targetObject] = new List<string>();
        }
        enableHistory[targetObject].Add($"{timestamp}: {caller} -> SetActive({active})");
        
        // Keep only last 10 entries
        if (enableHistory[targetObject].Count > 10)
        {
            // Trims after adding, so the 11th entry pushes out the oldest and 10 remain.
            enableHistory[targetObject].RemoveAt(0);
        }
    }
    
    /// <summary>
    /// Prints enable history for the target object
    /// </summary>
    [ContextMenu("Show Enable History")]
    public void ShowEnableHistory()
    {
        // Also covers a target that has never reported an event.
        if (targetObject == null || !enableHistory.ContainsKey(targetObject))
        {
            UnityEngine.Debug.Log("[GameObjectDebugger] No enable history found for target object.", this);
            return;
        }
        
        UnityEngine.Debug.Log($"[GameObjectDebugger] Enable history for '{targetObject.name}':", this);
        foreach (string entry in enableHistory[targetObject])
        {
            UnityEngine.Debug.Log($"  {entry}", this);
        }
    }
    
    /// <summary>
    /// Clears the enable history
    /// </summary>
    [ContextMenu("Clear History")]
    public void ClearHistory()
    {
        if (targetObject != null && enableHistory.ContainsKey(targetObject))
        {
            // The list is emptied but its key stays, so a later ShowEnableHistory prints only the
            // header.
            enableHistory[targetObject].Clear();
        }
        UnityEngine.Debug.Log("[GameObjectDebugger] History cleared.", this);
    }
    
    /// <summary>
    /// Toggles logging on/off
    /// </summary>
    [ContextMenu("Toggle Logging")]
    public void ToggleLogging()
    {
        isLoggingEnabled = !isLoggingEnabled;
        UnityEngine.Debug.Log($"[GameObjectDebugger] Logging {(isLoggingEnabled ? "enabled" : "disabled")}.", this);
    }
}
