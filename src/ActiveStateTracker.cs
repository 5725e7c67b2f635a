/*
 * Logs a GameObject's active-state changes to the Unity console, with an optional trimmed call
 * stack for each entry. Awake stores the starting activeSelf and logs it. Start turns tracking on.
 * After that, OnEnable, OnDisable and Update each log a transition and write the shared
 * previousActiveState field. Because Unity calls OnEnable before Start on first activation, that
 * first OnEnable is not logged. OnDisable also reports the direct parent's state, to show when a
 * parent deactivation caused the change.
 */
using System.Diagnostics;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Tracks changes to the GameObject's active state and logs when SetActive is called.
/// Attach this to a TilemapRenderer (or any GameObject) to debug when/why its active state changes.
/// </summary>
public class ActiveStateTracker : MonoBehaviour
{
    [Header("Debug Settings")]
    [Tooltip("Log when the object is enabled")]
    [SerializeField] private bool logOnEnable = true;
    
    [Tooltip("Log when the object is disabled")]
    [SerializeField] private bool logOnDisable = true;
    
    [Tooltip("Log when SetActive is called (requires hook)")]
    [SerializeField] private bool logSetActiveCalls = true;
    
    [Tooltip("Show full stack trace (can be verbose)")]
    [SerializeField] private bool showFullStackTrace = true;

    /// <summary>
    /// Last known activeSelf. Awake, OnEnable, OnDisable and Update write it, and every log prints
    /// it as "Previous State".
    /// </summary>
    private bool previousActiveState;
    /// <summary>
    /// While false, OnEnable, OnDisable and Update log nothing. It stays false until Start runs,
    /// and StopTracking sets it back to false.
    /// </summary>
    private bool isTracking;

    void Awake()
    {
        // Store initial state
        previousActiveState = gameObject.activeSelf;
        // Ignores isTracking and the log toggles. previousActiveState was just set, so this entry
        // shows the same value for Previous and New State.
        LogStateChange("Awake", gameObject.activeSelf);
    }

    void Start()
    {
        // Enabled here rather than in Awake, so the OnEnable that runs between Awake and Start
        // stays silent.
        isTracking = true;
        LogStateChange("Start", gameObject.activeSelf);
    }

    void OnEnable()
    {
        if (logOnEnable && isTracking)
        {
            LogStateChange("OnEnable", true);
        }
        // Assigned after logging, so the message above shows the state from before enabling. It is
        // updated even when logging is skipped.
        previousActiveState = true;
    }

    void OnDisable()
    {
        if (logOnDisable && isTracking)
        {
            // When OnDisable is called, the parent might already be disabled
            // Check parent state first to see if it's cascading
            bool isParentDisabled = false;
            string parentInfo = "None";
            // A root object has no parent, so Parent stays "None" and the warning line is never
            // added.
            if (transform.parent != null)
            {
                // Only the direct parent's own activeSelf is checked. If a grandparent is disabled
                // and the parent is not, this prints Parent Disabled: False.
                isParentDisabled = !transform.parent.gameObject.activeSelf;
                parentInfo = $"{transform.parent.name} (Active: {transform.parent.gameObject.activeSelf})";
            }
            
            // Build detailed log with more context
            System.Text.StringBuilder logMessage = new System.Text.StringBuilder();
            logMessage.AppendLine($"🔍 [{gameObject.name}] Active State Changed!");
            logMessage.AppendLine($"   Event: OnDisable");
            logMessage.AppendLine($"   New State: DISABLED");
            logMessage.AppendLine($"   Previous State: {(previousActiveState ? "ENABLED" : "DISABLED")}");
            logMessage.AppendLine($"   Parent: {parentInfo}");
            logMessage.AppendLine($"   Parent Disabled: {isParentDisabled}");
            
            if (isParentDisabled)
            {
                logMessage.AppendLine($"   ⚠️ WARNING: Parent is disabled! This is likely why this object was disabled.");
            }
            
            if (showFullStackTrace)
            {
                logMessage.AppendLine($"   Stack Trace:");
                // Passing true asks for file and line data. A frame with no file name is printed
                // without the "(file:line)" suffix.
                StackTrace stackTrace = new StackTrace(true);
                StackFrame[] frames = stackTrace.GetFrames();
                
                // Skip the first 3 frames
                int skipFrames = 3;
                // Frames 0 to 2, starting with OnDisable itself, are dropped, and at most 15
                // frames are printed. For example, a 10-frame stack prints indices 3 to 9, which
                // is 7 frames.
                for (int i = skipFrames; i < frames.Length && i < skipFrames + 15; i++)
                {
                    StackFrame frame = frames[i];
                    if (frame != null)
                    {
                        MethodBase method = frame.GetMethod();
                        string fileName = frame.GetFileName();
                        int lineNumber = frame.GetFileLineNumber();
                        
                        if (method != null)
                        {
                            string className = method.DeclaringType != null ? method.DeclaringType.Name : "Unknown";
                            string methodName = method.Name;
                            string fileInfo = !string.IsNullOrEmpty(fileName) ? $" ({System.IO.Path.GetFileName(fileName)}:{lineNumber})" : "";
                            logMessage.AppendLine($"      → {className}.{methodName}{fileInfo}");
                        }
                    }
                }
            }
            
            // Passing this as the context means that clicking the console entry highlights this
            // object.
            UnityEngine.Debug.Log(logMessage.ToString(), this);
        }
        // Written even when logging is skipped, so the next entry's Previous State stays accurate.
        previousActiveState = false;
    }

    void Update()
    {
        // Check for active state changes that might not trigger OnEnable/OnDisable
        bool currentState = gameObject.activeSelf;
        // Logs only when the polled activeSelf differs from the value that OnEnable and OnDisable
        // last stored.
        if (currentState != previousActiveState && isTracking)
        {
            LogStateChange("SetActive (detected in Update)", currentState);
            previousActiveState = currentState;
        }
    }

    /// <summary>
    /// Builds the same header as OnDisable but without the parent lines. It reads
    /// previousActiveState and does not change it, so callers update it themselves.
    /// </summary>
    private void LogStateChange(string eventName, bool newState)
    {
        // Build detailed log with more context
        System.Text.StringBuilder logMessage = new System.Text.StringBuilder();
        logMessage.AppendLine($"🔍 [{gameObject.name}] Active State Changed!");
        logMessage.AppendLine($"   Event: {eventName}");
        logMessage.AppendLine($"   New State: {(newState ? "ENABLED" : "DISABLED")}");
        logMessage.AppendLine($"   Previous State: {(previousActiveState ? "ENABLED" : "DISABLED")}");
        
        if (showFullStackTrace)
        {
            logMessage.AppendLine($"   Stack Trace:");
            // Get stack trace manually
            StackTrace stackTrace = new StackTrace(true);
            StackFrame[] frames = stackTrace.GetFrames();
            
            // Skip the first 3 frames
            int skipFrames = 3;
            // Capped at 10 frames. The frames dropped here begin with this method and the callback
            // that called it.
            for (int i = skipFrames; i < frames.Length && i < skipFrames + 10; i++)
            {
                StackFrame frame = frames[i];
                if (frame != null)
                {
                    MethodBase method = frame.GetMethod();
                    string fileName = frame.GetFileName();
                    int lineNumber = frame.GetFileLineNumber();
                    
                    if (method != null)
                    {
                        string className = method.DeclaringType != null ? method.DeclaringType.Name : "Unknown";
                        string methodName = method.Name;
                        string fileInfo = !string.IsNullOrEmpty(fileName) ? $" ({System.IO.Path.GetFileName(fileName)}:{lineNumber})" : "";
                        logMessage.AppendLine($"      → {className}.{methodName}{fileInfo}");
                    }
                }
            }
        }
        
        UnityEngine.Debug.Log(logMessage.ToString(), this);
    }

    /// <summary>
    /// Manually log the current state (useful for debugging)
    /// </summary>
    [ContextMenu("Log Current State")]
    public void LogCurrentState()
    {
        // Runs whatever isTracking is and leaves previousActiveState unchanged.
        LogStateChange("Manual Check", gameObject.activeSelf);
    }

    /// <summary>
    /// Stop tracking (call this if you want to disable the tracker)
    /// </summary>
    public void StopTracking()
    {
        isTracking = false;
    }

    /// <summary>
    /// Resume tracking
    /// </summary>
    public void StartTracking()
    {
        // OnEnable and OnDisable keep previousActiveState current even while tracking is paused,
        // so resuming does not replay the transitions that happened in between.
        isTracking = true;
    }
}
