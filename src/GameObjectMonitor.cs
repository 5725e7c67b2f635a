/*
 * Polls one GameObject's activeInHierarchy, or one MonoBehaviour's enabled flag, from a coroutine
 * and records the off-to-on and on-to-off changes it observes, as trackEnable and trackDisable
 * allow, with a filtered stack trace, a timestamp, a counter and optional console and file output.
 * StartMonitoring picks the mode from monitorComponent, resolves the component if needed and
 * starts MonitorTargetObject or MonitorTargetComponent. In component mode it also starts
 * CaptureBackgroundTraces, which refreshes a shared trace every frame that MonitorTargetComponent
 * reuses while it is under 0.1 s old. StopMonitoring ends both coroutines, and restarts and
 * retargeting call it first.
 */
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// Monitors a specific GameObject's active state and logs when/why it becomes enabled.
/// Since SetActive is called from native code, we use polling to detect changes.
/// </summary>
public class GameObjectMonitor : MonoBehaviour
{
    [Header("Target Settings")]
    [SerializeField] private GameObject targetObject;
    /// <summary>
    /// Display-only copy of the target's name; OnValidate and the setters rewrite it, and the
    /// monitoring code never reads it.
    /// </summary>
    [SerializeField] private string targetObjectName = ""; // For inspector display
    
    [Header("Component Monitoring")]
    [SerializeField] private bool monitorComponent = false;
    [SerializeField] private MonoBehaviour targetComponent;
    /// <summary>
    /// Display-only; written by OnValidate and SetTargetComponent and never read by the monitoring
    /// code.
    /// </summary>
    [SerializeField] private string componentTypeName = ""; // For inspector display
    /// <summary>
    /// Consulted by OnValidate and StartMonitoring only while targetComponent is null; the lookup
    /// compares the short type name exactly, without namespace.
    /// </summary>
    [SerializeField] private bool findComponentByType = false; // If true, will find component by type name on target object
    [SerializeField] private string componentTypeToFind = ""; // Component type name to search for
    
    [Header("Monitoring Settings")]
    [SerializeField] private bool trackEnable = true;
    [SerializeField] private bool trackDisable = false;
    [SerializeField] private bool showFullStackTrace = true;
    /// <summary>
    /// Caps how many frames the full trace builders examine, counted before filtering: with 35
    /// frames and the default 20, frames 20 to 34 are never looked at even if the first 20 are all
    /// skipped. The brief mode of GetStackTrace ignores it.
    /// </summary>
    [SerializeField] private int maxStackTraceDepth = 20;
    [SerializeField] private bool logToConsole = true;
    [SerializeField] private bool logToFile = false;
    /// <summary>
    /// Poll period for object mode; component mode polls at Mathf.Min of this and 0.01 s.
    /// </summary>
    [SerializeField] private float checkInterval = 0.1f; // How often to check (seconds)
    
    [Header("Debug Info")]
    [SerializeField, TextArea(3, 5)] private string lastEnableStackTrace = "";
    [SerializeField, TextArea(3, 5)] private string lastDisableStackTrace = "";
    [SerializeField] private string lastEnableTime = "";
    [SerializeField] private string lastDisableTime = "";
    [SerializeField] private int enableCount = 0;
    [SerializeField] private int disableCount = 0;
    /// <summary>
    /// Last polled state; each monitoring coroutine seeds it before its first wait, so a target
    /// already active at start does not count as an enable.
    /// </summary>
    [SerializeField] private bool wasEnabledLastFrame = false;
    /// <summary>
    /// True from a successful StartMonitoring until StopMonitoring or a monitoring loop ends;
    /// CaptureBackgroundTraces also reads it as its loop condition.
    /// </summary>
    [SerializeField] private bool isMonitoring = false;
    
    /// <summary>
    /// Handle for whichever monitoring coroutine is running, kept so StopMonitoring can stop it;
    /// null when none was started.
    /// </summary>
    private Coroutine monitoringCoroutine;
    
    void Start()
    {
        // Only an inspector-assigned target starts monitoring automatically; SetTarget and
        // SetTargetComponent restart it only when it was already running.
        if (targetObject != null)
        {
            StartMonitoring();
        }
        else
        {
            Debug.LogWarning("[GameObjectMonitor] No target object assigned! Please assign a GameObject to monitor.", this);
        }
    }
    
    /// <summary>
    /// Runs in the editor when serialized values change and keeps the two display strings in step;
    /// it may also write targetComponent, which then persists as if assigned by hand.
    /// </summary>
    void OnValidate()
    {
        if (targetObject != null)
        {
            targetObjectName = targetObject.name;
        }
        else
        {
            targetObjectName = "None";
        }
        
        // An assigned component always wins, so editing componentTypeToFind has no effect until
        // targetComponent is cleared.
        if (targetComponent != null)
        {
            componentTypeName = targetComponent.GetType().Name;
        }
        else if (monitorComponent && targetObject != null && findComponentByType && !string.IsNullOrEmpty(componentTypeToFind))
        {
            // Try to resolve the component from its type name
            MonoBehaviour foundComponent = FindComponentByTypeName(targetObject, componentTypeToFind);
            if (foundComponent != null)
            {
                targetComponent = foundComponent;
                componentTypeName = foundComponent.GetType().Name;
            }
            else
            {
                componentTypeName = "Not Found: " + componentTypeToFind;
            }
        }
        else
        {
            componentTypeName = "None";
        }
    }
    
    /// <summary>
    /// Start monitoring the target object
    /// </summary>
    public void StartMonitoring()
    {
        // Component mode needs both a target object and a component, resolving the component by
        // type name only when it is unassigned and findComponentByType is set; any failure logs an
        // error and returns before StopMonitoring, leaving current monitoring running.
        if (monitorComponent)
        {
            if (targetObject == null)
            {
                Debug.LogError("[GameObjectMonitor] Cannot start monitoring: No target object assigned!", this);
                return;
            }
            
            if (targetComponent == null)
            {
                // Try to find component by type name if specified
                if (findComponentByType && !string.IsNullOrEmpty(componentTypeToFind))
                {
                    targetComponent = FindComponentByTypeName(targetObject, componentTypeToFind);
                }
                
                if (targetComponent == null)
                {
                    Debug.LogError($"[GameObjectMonitor] Cannot start monitoring: No target component assigned or found on '{targetObject.name}'!", this);
                    return;
                }
            }
            
            // Stopping first keeps two pollers from updating the same counters; this also logs a
            // stop message.
            if (isMonitoring)
            {
                StopMonitoring();
            }
            
            // Must be true before CaptureBackgroundTraces starts, because StartCoroutine runs the
            // coroutine up to its first yield at once and its loop condition reads this flag; set
            // later, that loop would exit immediately.
            isMonitoring = true;
            
            // Start background trace capture - this runs independently and captures traces periodically
            backgroundTraceCapture = StartCoroutine(CaptureBackgroundTraces());
            
            monitoringCoroutine = StartCoroutine(MonitorTargetComponent());
            Debug.Log($"[GameObjectMonitor] Started monitoring Component '{targetComponent.GetType().Name}' on GameObject: {targetObject.name}", this);
            return;
        }
        
        // Object mode starts no trace capture coroutine, and the flag is set after StartCoroutine
        // because MonitorTargetObject does not read it.
        if (targetObject == null)
        {
            Debug.LogError("[GameObjectMonitor] Cannot start monitoring: No target object assigned!", this);
            return;
        }

        if (isMonitoring)
        {
            StopMonitoring();
        }

        monitoringCoroutine = StartCoroutine(MonitorTargetObject());
        isMonitoring = true;
        Debug.Log($"[GameObjectMonitor] Started monitoring GameObject: {targetObject.name}", this);
    }
    
    /// <summary>
    /// Stop monitoring the target object
    /// </summary>
    public void StopMonitoring()
    {
        // Each handle is null-checked and cleared, so calling this when nothing runs, or twice,
        // only resets the flag and logs.
        if (monitoringCoroutine != null)
        {
            StopCoroutine(monitoringCoroutine);
            monitoringCoroutine = null;
        }
        
        if (backgroundTraceCapture != null)
        {
            StopCoroutine(backgroundTraceCapture);
            backgroundTraceCapture = null;
        }
        
        isMonitoring = false;
        // The message follows the mode; with neither a component in component mode nor a target
        // object, nothing is logged.
        if (monitorComponent && targetComponent != null)
        {
            Debug.Log($"[GameObjectMonitor] Stopped monitoring Component '{targetComponent.GetType().Name}' on GameObject: {targetObject?.name}", this);
        }
        else if (targetObject != null)
        {
            Debug.Log($"[GameObjectMonitor] Stopped monitoring GameObject: {targetObject.name}", this);
        }
    }
    
    /// <summary>
    /// Set a new target object to monitor
    /// </summary>
    public void SetTarget(GameObject newTarget)
    {
        // Monitoring resumes below only when it was running and the new target is not null.
        bool wasMonitoring = isMonitoring;
        
        if (wasMonitoring)
        {
            StopMonitoring();
        }
        
        targetObject = newTarget;
        targetObjectName = newTarget != null ? newTarget.name : "None";
        // A component on another object is replaced by the new target's component of the same
        // type, or null when it has none or newTarget is null; StartMonitoring in component mode
        // must then resolve it by name or it fails with an error.
        if (targetComponent != null && targetComponent.gameObject != newTarget)
        {
            targetComponent = newTarget != null ? newTarget.GetComponent(targetComponent.GetType()) as MonoBehaviour : null;
        }
        
        if (wasMonitoring && newTarget != null)
        {
            StartMonitoring();
        }
    }
    
    /// <summary>
    /// Polls activeInHierarchy, so deactivating a parent counts as a disable of the target. A
    /// change that reverts within one interval is not seen: with checkInterval 0.1, inactive at one
    /// poll, active for 50 ms, inactive again at the next poll gives no event.
    /// </summary>
    private IEnumerator MonitorTargetObject()
    {
        if (targetObject == null)
        {
            Debug.LogError("[GameObjectMonitor] Cannot monitor: Target object is null!", this);
            yield break;
        }

        // Initialize the state
        wasEnabledLastFrame = targetObject.activeInHierarchy;
        
        // Unity's == reports a destroyed object as null, so the loop ends when the target is
        // destroyed, logging a warning and clearing isMonitoring on the way out.
        while (targetObject != null)
        {
            yield return new WaitForSeconds(checkInterval);
            
            if (targetObject == null)
            {
                Debug.LogWarning("[GameObjectMonitor] Target object was destroyed, stopping monitoring.", this);
                break;
            }
            
            bool isCurrentlyEnabled = targetObject.activeInHierarchy;
            
            // Check for enable event
            if (!wasEnabledLastFrame && isCurrentlyEnabled && trackEnable)
            {
                enableCount++;
                
                // Try to get stack trace immediately before the value might change
                // Since we're in a coroutine, we capture it at the earliest possible moment
                string stackTrace = GetStackTrace();
                lastEnableStackTrace = stackTrace;
                lastEnableTime = System.DateTime.Now.ToString("HH:mm:ss.fff");
                
                if (logToConsole)
                {
                    Debug.Log($"[GameObjectMonitor] GameObject '{targetObject.name}' was ENABLED at {lastEnableTime} by:\n{stackTrace}", this);
                    // Enables also log the MonoBehaviour type names on the target; disables do
                    // not.
                    Debug.Log($"[GameObjectMonitor] Target GameObject components: {GetTargetComponentsInfo()}", this);
                }
                
                if (logToFile)
                {
                    LogToFile("ENABLE", stackTrace);
                }
            }
            // Check for disable event
            else if (wasEnabledLastFrame && !isCurrentlyEnabled && trackDisable)
            {
                disableCount++;
                string stackTrace = GetStackTrace();
                lastDisableStackTrace = stackTrace;
                lastDisableTime = System.DateTime.Now.ToString("HH:mm:ss.fff");
                
                if (logToConsole)
                {
                    Debug.Log($"[GameObjectMonitor] GameObject '{targetObject.name}' was DISABLED at {lastDisableTime} by:\n{stackTrace}", this);
                }
                
                if (logToFile)
                {
                    LogToFile("DISABLE", stackTrace);
                }
            }
            
            // Updated on every poll, including polls where tracking for that direction is off.
            wasEnabledLastFrame = isCurrentlyEnabled;
        }
        
        isMonitoring = false;
    }
    
    // Pre-captured stack trace for better accuracy
    private string lastCapturedTrace = "";
    /// <summary>
    /// The trace and its capture time are written together under traceLock by
    /// CaptureBackgroundTraces and read together by MonitorTargetComponent, which uses the trace
    /// only while this time is under 0.1 s old.
    /// </summary>
    private System.DateTime lastTraceCaptureTime = System.DateTime.MinValue;
    private readonly object traceLock = new object();
    /// <summary>
    /// Started only in component mode; StopMonitoring stops it.
    /// </summary>
    private Coroutine backgroundTraceCapture;
    
    /// <summary>
    /// Refreshes lastCapturedTrace once per frame and stops by itself once isMonitoring goes false
    /// or the object or component is destroyed. An empty capture leaves the previous trace and time
    /// in place, so that trace ages past the 0.1 s limit and is then ignored.
    /// </summary>
    private IEnumerator CaptureBackgroundTraces()
    {
        while (isMonitoring && targetObject != null && targetComponent != null)
        {
            // Yields first, so the earliest capture happens one frame after StartMonitoring.
            yield return null; // Wait one frame
            
            // Try to capture stack trace at the most recent frame possible
            string capturedTrace = CaptureValidStackTrace();
            if (!string.IsNullOrEmpty(capturedTrace))
            {
                lock (traceLock)
                {
                    lastCapturedTrace = capturedTrace;
                    lastTraceCaptureTime = System.DateTime.Now;
                }
            }
        }
    }
    
    /// <summary>
    /// Attempts to capture a valid stack trace, keeping trying until we find one with actual caller info
    /// </summary>
    private string CaptureValidStackTrace()
    {
        // Same walk as GetComponentStackTrace, but returns an empty string when every examined
        // frame is filtered out, which CaptureBackgroundTraces treats as nothing to store.
        var stackTrace = new System.Diagnostics.StackTrace(true);
        var sb = new System.Text.StringBuilder();
        
        int maxDepth = Mathf.Min(stackTrace.FrameCount, maxStackTraceDepth);
        int skippedFrames = 0;
        bool foundValidFrame = false;
        
        for (int i = 0; i < maxDepth; i++)
        {
            var frame = stackTrace.GetFrame(i);
            if (frame == null) continue;
            
            var method = frame.GetMethod();
            if (method == null) continue;
            
            string className = method.DeclaringType?.Name ?? "Unknown";
            string methodName = method.Name;
            string fullTypeName = method.DeclaringType?.FullName ?? "Unknown";
            
            // Skip our monitoring methods and coroutine machinery
            if (className == "GameObjectMonitor" || 
                className.Contains("MonitorTargetComponent") ||
                className.Contains("MonitorTargetObject") ||
                className.Contains("CaptureBackgroundTraces") ||
                className.Contains("SetupCoroutine") ||
                className.Contains("InvokeMoveNext") ||
                className.Contains("MoveNext") ||
                fullTypeName.Contains("System.Collections") ||
                fullTypeName.Contains("UnityEngine.MonoBehaviour") && methodName != "enabled" ||
                fullTypeName.Contains("UnityEngine.Coroutine") ||
                (fullTypeName.StartsWith("UnityEngine.") && !fullTypeName.Contains("Debug")))
            {
                // The last clause drops every type whose full name starts with UnityEngine. and
                // does not contain Debug, alongside this class, System.Collections types and the
                // named coroutine frames.
                skippedFrames++;
                continue;
            }
            
            foundValidFrame = true;
            string fileName = frame.GetFileName();
            int lineNumber = frame.GetFileLineNumber();
            
            // Numbers count kept frames: if frames 0 to 2 are skipped and frame 3 is kept, it
            // prints as 0. Frames dropped for a null frame or method are not counted, so they
            // leave a gap in later numbers.
            int frameNumber = i - skippedFrames;
            sb.AppendLine($"  {frameNumber}: {className}.{methodName}()");
            
            // File and line appear only when the stack frame provides both; otherwise only
            // Class.Method() is printed.
            if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
            {
                string fileNameOnly = System.IO.Path.GetFileName(fileName);
                sb.AppendLine($"     at {fileNameOnly}:{lineNumber}");
            }
        }
        
        // Only return if we found actual caller information
        return foundValidFrame ? sb.ToString() : "";
    }
    
    /// <summary>
    /// Polls the component's enabled flag, which is separate from GameObject activation:
    /// deactivating the GameObject leaves enabled true, so no event is logged for that.
    /// </summary>
    private IEnumerator MonitorTargetComponent()
    {
        if (targetObject == null || targetComponent == null)
        {
            Debug.LogError("[GameObjectMonitor] Cannot monitor: Target object or component is null!", this);
            yield break;
        }
        
        // Check more frequently for component changes to catch the change at the earliest moment
        float componentCheckInterval = Mathf.Min(checkInterval, 0.01f);
        
        // Initialize the state
        wasEnabledLastFrame = targetComponent.enabled;
        
        // Poll period is Mathf.Min(checkInterval, 0.01f): the default 0.1 gives 0.01 s and 0.005
        // stays 0.005; WaitForSeconds resumes on a frame, so at 60 fps this polls about once per
        // frame.
        while (targetObject != null && targetComponent != null)
        {
            yield return new WaitForSeconds(componentCheckInterval);
            
            if (targetObject == null || targetComponent == null)
            {
                Debug.LogWarning("[GameObjectMonitor] Target object or component was destroyed, stopping monitoring.", this);
                break;
            }
            
            bool isCurrentlyEnabled = targetComponent.enabled;
            
            // Check for component enable event
            if (!wasEnabledLastFrame && isCurrentlyEnabled && trackEnable)
            {
                enableCount++;
                
                // Use only the background-captured trace
                string stackTrace = "";
                // The background trace is reused only if captured under 0.1 s ago: one taken 40 ms
                // earlier is used, one from 150 ms earlier is dropped and GetComponentStackTrace
                // runs instead.
                lock (traceLock)
                {
                    if (!string.IsNullOrEmpty(lastCapturedTrace))
                    {
                        // Check if the trace is recent (within last 100ms)
                        if ((System.DateTime.Now - lastTraceCaptureTime).TotalSeconds < 0.1f)
                        {
                            stackTrace = lastCapturedTrace;
                        }
                    }
                }
                
                // If no background trace available, fall back to on-demand capture
                if (string.IsNullOrEmpty(stackTrace))
                {
                    // The fallback never returns empty; when all frames are filtered it returns an
                    // explanatory message.
                    stackTrace = GetComponentStackTrace();
                }
                
                lastEnableStackTrace = stackTrace;
                lastEnableTime = System.DateTime.Now.ToString("HH:mm:ss.fff");
                
                if (logToConsole)
                {
                    Debug.Log($"[GameObjectMonitor] Component '{targetComponent.GetType().Name}' on GameObject '{targetObject.name}' was ENABLED at {lastEnableTime} by:\n{stackTrace}", this);
                }
                
                if (logToFile)
                {
                    LogToFile("COMPONENT_ENABLE", stackTrace);
                }
            }
            // Check for component disable event
            else if (wasEnabledLastFrame && !isCurrentlyEnabled && trackDisable)
            {
                disableCount++;
                
                // Use only the background-captured trace
                string stackTrace = "";
                lock (traceLock)
                {
                    if (!string.IsNullOrEmpty(lastCapturedTrace))
                    {
                        // Check if the trace is recent (within last 100ms)
                        if ((System.DateTime.Now - lastTraceCaptureTime).TotalSeconds < 0.1f)
                        {
                            stackTrace = lastCapturedTrace;
                        }
                    }
                }
                
                // If no background trace available, fall back to on-demand capture
                if (string.IsNullOrEmpty(stackTrace))
                {
                    stackTrace = GetComponentStackTrace();
                }
                // Mirrors the enable branch but writes the separate disable fields.
                lastDisableStackTrace = stackTrace;
                lastDisableTime = System.DateTime.Now.ToString("HH:mm:ss.fff");
                
                if (logToConsole)
                {
                    Debug.Log($"[GameObjectMonitor] Component '{targetComponent.GetType().Name}' on GameObject '{targetObject.name}' was DISABLED at {lastDisableTime} by:\n{stackTrace}", this);
                }
                
                if (logToFile)
                {
                    LogToFile("COMPONENT_DISABLE", stackTrace);
                }
            }
            
            wasEnabledLastFrame = isCurrentlyEnabled;
        }
        
        // Reached only when the object or component was destroyed; the background coroutine exits
        // on its next check as well, since it tests both references and this flag.
        isMonitoring = false;
    }
    
    /// <summary>
    /// Builds a numbered, filtered trace like CaptureValidStackTrace, except that every
    /// UnityEngine.MonoBehaviour frame is skipped and, when nothing survives, it returns a message
    /// with the count of filtered frames.
    /// </summary>
    private string GetComponentStackTrace()
    {
        var stackTrace = new System.Diagnostics.StackTrace(true);
        var sb = new System.Text.StringBuilder();
        
        int maxDepth = Mathf.Min(stackTrace.FrameCount, maxStackTraceDepth);
        int skippedFrames = 0;
        bool foundValidFrame = false;
        
        for (int i = 0; i < maxDepth; i++)
        {
            var frame = stackTrace.GetFrame(i);
            if (frame == null) continue;
            
            var method = frame.GetMethod();
            if (method == null) continue;
            
            string className = method.DeclaringType?.Name ?? "Unknown";
            string methodName = method.Name;
            string fullTypeName = method.DeclaringType?.FullName ?? "Unknown";
            
            // Skip our monitoring methods and coroutine machinery
            if (className == "GameObjectMonitor" || 
                className.Contains("MonitorTargetComponent") ||
                className.Contains("MonitorTargetObject") ||
                className.Contains("SetupCoroutine") ||
                className.Contains("InvokeMoveNext") ||
                className.Contains("MoveNext") ||
                fullTypeName.Contains("System.Collections") ||
                fullTypeName.Contains("UnityEngine.MonoBehaviour") ||
                fullTypeName.Contains("UnityEngine.Coroutine") ||
                (fullTypeName.StartsWith("UnityEngine.") && !fullTypeName.Contains("Debug")))
            {
                skippedFrames++;
                continue;
            }
            
            // Found some meaningful caller info
            foundValidFrame = true;
            string fileName = frame.GetFileName();
            int lineNumber = frame.GetFileLineNumber();
            
            int frameNumber = i - skippedFrames;
            sb.AppendLine($"  {frameNumber}: {className}.{methodName}()");
            
            if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
            {
                string fileNameOnly = System.IO.Path.GetFileName(fileName);
                sb.AppendLine($"     at {fileNameOnly}:{lineNumber}");
            }
        }
        
        string result = sb.ToString();
        
        // If we couldn't find meaningful caller info, provide a generic message
        if (string.IsNullOrEmpty(result.Trim()) || !foundValidFrame)
        {
            // skippedFrames counts only filtered frames within the first maxStackTraceDepth
            // frames.
            return "Unable to determine caller - the component was likely enabled/disabled from native code or during initialization.\n" +
                   $"Note: Stack trace captured {skippedFrames} frames deep in coroutine infrastructure.";
        }
        
        return result;
    }
    
    /// <summary>
    /// Used only by object mode. showFullStackTrace picks a numbered multi-line trace of at most
    /// maxStackTraceDepth frames, or a single Class.Method() line for the first frame that passes
    /// the filter, searched over the whole stack.
    /// </summary>
    private string GetStackTrace()
    {
        if (showFullStackTrace)
        {
            var stackTrace = new System.Diagnostics.StackTrace(true);
            var sb = new System.Text.StringBuilder();
            
            // Skip the first frames (our monitoring methods) and get meaningful caller info
            int maxDepth = Mathf.Min(stackTrace.FrameCount, maxStackTraceDepth);
            int skippedFrames = 0;
            
            for (int i = 0; i < maxDepth; i++)
            {
                var frame = stackTrace.GetFrame(i);
                if (frame == null) continue;
                
                var method = frame.GetMethod();
                if (method == null) continue;
                
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                
                // Skip our own monitoring methods and coroutine infrastructure
                if (className == "GameObjectMonitor" || 
                    className.Contains("MonitorTargetObject") ||
                    className.Contains("SetupCoroutine") ||
                    className.Contains("InvokeMoveNext"))
                {
                    // This filter is shorter than the component versions, so UnityEngine frames
                    // stay in the output. skippedFrames is set to i + 1 rather than incremented,
                    // so numbering restarts after each skipped frame: frames 0 and 1 skipped and
                    // frame 2 kept prints 0; if frame 4 is then skipped, frame 5 prints 0 again.
                    skippedFrames = i + 1; // Track how many frames we skipped
                    continue;
                }
                
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();
                
                int frameNumber = i - skippedFrames;
                sb.AppendLine($"  {frameNumber}: {className}.{methodName}()");
                
                if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                {
                    string fileNameOnly = System.IO.Path.GetFileName(fileName);
                    sb.AppendLine($"     at {fileNameOnly}:{lineNumber}");
                }
            }
            
            // If we still don't have meaningful info, provide a generic message
            string result = sb.ToString();
            // Empty only when every examined frame was filtered or unreadable.
            if (string.IsNullOrEmpty(result.Trim()))
            {
                return "Unable to determine caller - stack trace captured from coroutine context";
            }
            
            return result;
        }
        else
        {
            // Get just the immediate caller
            var stackTrace = new System.Diagnostics.StackTrace(true);
            
            // Skip our own methods to find the actual caller
            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                var frame = stackTrace.GetFrame(i);
                if (frame == null) continue;
                
                var method = frame.GetMethod();
                if (method == null) continue;
                
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                
                // Skip our own monitoring methods
                if (className == "GameObjectMonitor" || 
                    className.Contains("MonitorTargetObject") ||
                    className.Contains("SetupCoroutine") ||
                    className.Contains("InvokeMoveNext"))
                {
                    continue;
                }
                
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();
                
                string callerInfo = className + "." + methodName + "()";
                
                if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                {
                    string fileNameOnly = System.IO.Path.GetFileName(fileName);
                    callerInfo += string.Format(" at {0}:{1}", fileNameOnly, lineNumber);
                }
                
                // Returns on the first unfiltered frame, without any depth limit.
                return callerInfo;
            }
            
            return "Unable to determine caller - stack trace captured from coroutine context";
        }
    }
    
    /// <summary>
    /// Appends one entry to GameObjectMonitor.log under Application.persistentDataPath, creating
    /// the file if needed: a bracketed timestamp with date and milliseconds, the action tag, the
    /// object name, the component type in component mode, then the trace and a blank line.
    /// ClearLogFile and OpenLogFile build the same path.
    /// </summary>
    private void LogToFile(string action, string stackTrace)
    {
        string logPath = System.IO.Path.Combine(Application.persistentDataPath, "GameObjectMonitor.log");
        string timestamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        string objectName = targetObject != null ? targetObject.name : "Unknown";
        string componentInfo = (monitorComponent && targetComponent != null) 
            ? $" - Component: {targetComponent.GetType().Name}" 
            : "";
        
        string logEntry = $"[{timestamp}] {action} - {objectName}{componentInfo}\n{stackTrace}\n\n";
        
        System.IO.File.AppendAllText(logPath, logEntry);
    }
    
    /// <summary>
    /// Returns the first MonoBehaviour on obj whose short type name equals typeName exactly and
    /// case-sensitively, in GetComponents order; namespaces are ignored, so same-named types from
    /// different namespaces resolve to whichever comes first. Null entries are skipped, and a null
    /// obj or empty name gives null.
    /// </summary>
    private MonoBehaviour FindComponentByTypeName(GameObject obj, string typeName)
    {
        if (obj == null || string.IsNullOrEmpty(typeName)) return null;
        
        MonoBehaviour[] components = obj.GetComponents<MonoBehaviour>();
        foreach (var component in components)
        {
            if (component != null && component.GetType().Name == typeName)
            {
                return component;
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Set a specific component to monitor on the current target object
    /// </summary>
    public void SetTargetComponent(MonoBehaviour component)
    {
        // Passing null clears targetComponent and turns off component mode but keeps targetObject;
        // monitoring is then not restarted even if it was running.
        bool wasMonitoring = isMonitoring;
        
        if (wasMonitoring)
        {
            StopMonitoring();
        }
        
        targetComponent = component;
        monitorComponent = component != null;
        
        // Update targetObject to match the component's GameObject
        if (component != null)
        {
            // A component switches the target object to its own GameObject, so the two match after
            // this call.
            targetObject = component.gameObject;
            componentTypeName = component.GetType().Name;
            targetObjectName = targetObject.name;
        }
        
        if (wasMonitoring && component != null)
        {
            StartMonitoring();
        }
    }
    
    /// <summary>
    /// Set component to monitor by component type name
    /// </summary>
    public void SetTargetComponentByType(string typeName)
    {
        if (targetObject == null)
        {
            Debug.LogError("[GameObjectMonitor] Cannot set component by type: No target object assigned!", this);
            return;
        }
        
        // Searches only the current targetObject; on failure nothing changes and a warning is
        // logged.
        MonoBehaviour component = FindComponentByTypeName(targetObject, typeName);
        if (component != null)
        {
            SetTargetComponent(component);
            // Set after SetTargetComponent has already restarted monitoring, so these only affect
            // later resolution in OnValidate and StartMonitoring.
            componentTypeToFind = typeName;
            findComponentByType = true;
        }
        else
        {
            Debug.LogWarning($"[GameObjectMonitor] Component of type '{typeName}' not found on '{targetObject.name}'!", this);
        }
    }
    
    /// <summary>
    /// Reset the enable/disable counters and stored stack traces
    /// </summary>
    [ContextMenu("Reset Counters")]
    public void ResetCounters()
    {
        // Last enable and disable times are left as they are.
        enableCount = 0;
        disableCount = 0;
        lastEnableStackTrace = "";
        lastDisableStackTrace = "";
    }
    
    [ContextMenu("Clear Log File")]
    public void ClearLogFile()
    {
        // Deletes rather than truncates; the next LogToFile call recreates the file.
        string logPath = System.IO.Path.Combine(Application.persistentDataPath, "GameObjectMonitor.log");
        if (System.IO.File.Exists(logPath))
        {
            System.IO.File.Delete(logPath);
            Debug.Log($"[GameObjectMonitor] Log file cleared: {logPath}");
        }
    }
    
    [ContextMenu("Open Log File")]
    public void OpenLogFile()
    {
        string logPath = System.IO.Path.Combine(Application.persistentDataPath, "GameObjectMonitor.log");
        if (System.IO.File.Exists(logPath))
        {
            Application.OpenURL(logPath);
        }
        else
        {
            Debug.LogWarning("[GameObjectMonitor] Log file does not exist yet.");
        }
    }
    
    /// <summary>
    /// Get information about all MonoBehaviour components on the target object
    /// </summary>
    private string GetTargetComponentsInfo()
    {
        // Returns a comma-separated list of MonoBehaviour type names, or an empty string when the
        // object has none.
        if (targetObject == null) return "Target is null";
        
        MonoBehaviour[] components = targetObject.GetComponents<MonoBehaviour>();
        var componentNames = new System.Collections.Generic.List<string>();
        
        foreach (var component in components)
        {
            if (component != null)
            {
                componentNames.Add(component.GetType().Name);
            }
        }
        
        return string.Join(", ", componentNames);
    }
    
    void OnDestroy()
    {
        // Stops both coroutines when this monitor is destroyed.
        StopMonitoring();
    }
}
