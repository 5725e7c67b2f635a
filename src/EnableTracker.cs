/*
 * Records when its GameObject turns on or off, keeping counts and the last enable stack trace in
 * inspector-visible fields and optionally writing to the Unity console and a log file. Two paths
 * feed the same counters: the OnEnable and OnDisable callbacks, and a coroutine started in Awake
 * that polls activeInHierarchy every checkInterval seconds. Both share wasEnabledLastFrame to tell
 * a change from a steady state. GetStackTrace formats the call stack for each logged event, and
 * LogToFile appends entries to one file under persistentDataPath, which the context-menu commands
 * clear or open.
 */
using UnityEngine;
using System.Diagnostics;
using System.IO;
using System.Text;

/// <summary>
/// Component that tracks and logs when a GameObject is enabled and by whom
/// Add this to any GameObject to monitor its enable/disable calls
/// </summary>
public class EnableTracker : MonoBehaviour
{
    [Header("Enable Tracking Settings")]
    [SerializeField] private bool trackEnable = true;  // Always track enable since we're using passive monitoring
    [SerializeField] private bool trackDisable = false;  // Only log enable by default
    [SerializeField] private bool showFullStackTrace = true;
    /// <summary>
    /// Upper bound on frames printed in full mode; it is ignored when showFullStackTrace is false.
    /// </summary>
    [SerializeField] private int maxStackTraceDepth = 20;
    [SerializeField] private bool logToConsole = true;
    [SerializeField] private bool logToFile = false;
    /// <summary>
    /// Seconds between polls of activeInHierarchy; WaitForSeconds counts scaled time, so a
    /// timeScale of 0 pauses polling.
    /// </summary>
    [SerializeField] private float checkInterval = 0.1f;
    
    /// <summary>
    /// Runtime state shown in the inspector; lastEnableStackTrace holds only the trace of the most
    /// recent enable and is never set on a disable.
    /// </summary>
    [Header("Debug Info")]
    [SerializeField]
    [TextArea(3, 5)]
    private string lastEnableStackTrace = "";
    [SerializeField] private int enableCount = 0;
    [SerializeField] private int disableCount = 0;
    /// <summary>
    /// Shared by OnEnable, OnDisable and the polling coroutine; it is the previous state the
    /// coroutine compares against.
    /// </summary>
    [SerializeField] private bool wasEnabledLastFrame = false;

    /// <summary>
    /// Handle of the running poll, so StartMonitoring can replace it and StopMonitoring can end it.
    /// </summary>
    private Coroutine monitoringCoroutine;
    private bool isMonitoring = false;

    void Awake()
    {
        // Start monitoring immediately in Awake to catch early state changes
        StartMonitoring();
    }

    void Start()
    {
        // Ensure monitoring is started even if Awake didn't run
        if (!isMonitoring)
        {
            StartMonitoring();
        }
    }

    /// <summary>
    /// Counts and logs an enable when trackEnable is set, then marks the object enabled whether or
    /// not it was logged, so the coroutine's next comparison sees no change for this transition.
    /// </summary>
    private void OnEnable()
    {
        if (trackEnable)
        {
            enableCount++;
            string stackTrace = GetStackTrace();
            lastEnableStackTrace = stackTrace;
            
            if (logToConsole)
            {
                UnityEngine.Debug.Log($"[EnableTracker] GameObject '{gameObject.name}' was ENABLED by:\n{stackTrace}", this);
            }
            
            if (logToFile)
            {
                LogToFile("ENABLE", stackTrace);
            }
        }
        wasEnabledLastFrame = true;
    }

    /// <summary>
    /// Mirror of OnEnable for disables, gated by trackDisable; it does not touch
    /// lastEnableStackTrace.
    /// </summary>
    private void OnDisable()
    {
        if (trackDisable)
        {
            disableCount++;
            string stackTrace = GetStackTrace();
            
            if (logToConsole)
            {
                UnityEngine.Debug.Log($"[EnableTracker] GameObject '{gameObject.name}' was DISABLED by:\n{stackTrace}", this);
            }
            
            if (logToFile)
            {
                LogToFile("DISABLE", stackTrace);
            }
        }
        wasEnabledLastFrame = false;
    }

    /// <summary>
    /// Start passive monitoring of GameObject state changes
    /// </summary>
    private void StartMonitoring()
    {
        // Stops any earlier poll first, so repeated calls leave at most one coroutine from this
        // method running.
        if (monitoringCoroutine != null)
        {
            StopCoroutine(monitoringCoroutine);
        }
        
        monitoringCoroutine = StartCoroutine(MonitorGameObjectState());
        isMonitoring = true;
    }

    /// <summary>
    /// Stop monitoring GameObject state changes
    /// </summary>
    private void StopMonitoring()
    {
        if (monitoringCoroutine != null)
        {
            StopCoroutine(monitoringCoroutine);
            monitoringCoroutine = null;
        }
        isMonitoring = false;
    }

    /// <summary>
    /// Coroutine that passively monitors GameObject state changes
    /// </summary>
    private System.Collections.IEnumerator MonitorGameObjectState()
    {
        // Initialize with current state
        wasEnabledLastFrame = gameObject.activeInHierarchy;
        
        // Runs until stopped; each pass compares the current activeInHierarchy with the previous
        // value, e.g. false then true counts one enable, while true then true does nothing.
        while (true)
        {
            yield return new WaitForSeconds(checkInterval);
            
            bool currentlyEnabled = gameObject.activeInHierarchy;
            
            // Check if enable state changed
            if (!wasEnabledLastFrame && currentlyEnabled)
            {
                // GameObject became enabled
                if (trackEnable)
                {
                    enableCount++;
                    // This trace is taken inside the coroutine, so its frames show the polling
                    // path rather than the code that changed the object's state.
                    string stackTrace = GetStackTrace();
                    lastEnableStackTrace = stackTrace;
                    
                    if (logToConsole)
                    {
                        UnityEngine.Debug.Log($"[EnableTracker] GameObject '{gameObject.name}' was ENABLED by:\n{stackTrace}", this);
                    }
                    
                    if (logToFile)
                    {
                        LogToFile("ENABLE", stackTrace);
                    }
                }
            }
            else if (wasEnabledLastFrame && !currentlyEnabled)
            {
                // GameObject became disabled
                if (trackDisable)
                {
                    disableCount++;
                    string stackTrace = GetStackTrace();
                    
                    if (logToConsole)
                    {
                        UnityEngine.Debug.Log($"[EnableTracker] GameObject '{gameObject.name}' was DISABLED by:\n{stackTrace}", this);
                    }
                    
                    if (logToFile)
                    {
                        LogToFile("DISABLE", stackTrace);
                    }
                }
            }
            
            // Stored after every poll, changed or not, so each transition is reported at most once
            // by this loop.
            wasEnabledLastFrame = currentlyEnabled;
        }
    }

    /// <summary>
    /// Called when this component is destroyed
    /// </summary>
    private void OnDestroy()
    {
        // Ends the poll so it does not outlive the component.
        StopMonitoring();
    }

    /// <summary>
    /// Gets a stack trace, but filters it to only show the relevant caller
    /// </summary>
    private string GetStackTrace()
    {
        if (showFullStackTrace)
        {
            // Passing true requests file names and line numbers, which are present only when debug
            // symbols are available.
            StackTrace st = new StackTrace(true);
            StringBuilder sb = new StringBuilder();
            
            // Frame 0 is GetStackTrace itself; with 35 frames and a depth of 20, frames 0 to 19
            // are printed.
            int frameCount = Mathf.Min(st.FrameCount, maxStackTraceDepth);
            for (int i = 0; i < frameCount; i++)
            {
                StackFrame frame = st.GetFrame(i);
                if (frame != null)
                {
                    var method = frame.GetMethod();
                    if (method != null)
                    {
                        string className = method.DeclaringType?.Name ?? "Unknown";
                        string methodName = method.Name;
                        
                        // Get file info if available
                        string fileName = frame.GetFileName();
                        int lineNumber = frame.GetFileLineNumber();
                        
                        sb.AppendLine($"  {i}: {className}.{methodName}()");
                        // The location line is added only when the frame carries a non-empty file
                        // name and a positive line number.
                        if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                        {
                            // Keeps only the file name, dropping its directory.
                            string shortFileName = System.IO.Path.GetFileName(fileName);
                            sb.AppendLine($"     at {shortFileName}:{lineNumber}");
                        }
                    }
                }
            }
            
            return sb.ToString();
        }
        else
        {
            // Get just the immediate caller
            StackTrace st = new StackTrace(true);
            // Index 2 skips GetStackTrace and its direct caller, giving the method one level above
            // that; a null frame or method yields Unknown caller.
            StackFrame frame = st.GetFrame(2); // Skip OnEnable/OnDisable and GetStackTrace
            
            if (frame != null)
            {
                var method = frame.GetMethod();
                if (method != null)
                {
                    string className = method.DeclaringType?.Name ?? "Unknown";
                    string methodName = method.Name;
                    string fileName = frame.GetFileName();
                    int lineNumber = frame.GetFileLineNumber();
                    
                    string result = $"{className}.{methodName}()";
                    if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                    {
                        string shortFileName = System.IO.Path.GetFileName(fileName);
                        result += $" at {shortFileName}:{lineNumber}";
                    }
                    return result;
                }
            }
            
            return "Unknown caller";
        }
    }

    /// <summary>
    /// Logs the enable event to a file
    /// </summary>
    private void LogToFile(string action, string stackTrace)
    {
        // Every call reopens the same file under persistentDataPath and appends to it;
        // File.AppendAllText creates it when absent.
        string logPath = Path.Combine(Application.persistentDataPath, "EnableTracker.log");
        // Local time to the millisecond.
        string timestamp = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        // Each entry is a header line with action and object name, then the trace, then a blank
        // separating line.
        string logEntry = $"[{timestamp}] {action} - {gameObject.name}\n{stackTrace}\n\n";
        
        File.AppendAllText(logPath, logEntry);
    }

    /// <summary>
    /// Resets the enable/disable counters
    /// </summary>
    [ContextMenu("Reset Counters")]
    public void ResetCounters()
    {
        // Only the inspector counters and stored trace are reset; the log file and
        // wasEnabledLastFrame are left as they are.
        enableCount = 0;
        disableCount = 0;
        lastEnableStackTrace = "";

    }

    /// <summary>
    /// Clears the log file
    /// </summary>
    [ContextMenu("Clear Log File")]
    public void ClearLogFile()
    {
        string logPath = Path.Combine(Application.persistentDataPath, "EnableTracker.log");
        // Nothing is logged when no file exists.
        if (File.Exists(logPath))
        {
            File.Delete(logPath);
            UnityEngine.Debug.Log($"[EnableTracker] Log file cleared: {logPath}");
        }
    }

    /// <summary>
    /// Opens the log file location in file explorer
    /// </summary>
    [ContextMenu("Open Log File")]
    public void OpenLogFile()
    {
        string logPath = Path.Combine(Application.persistentDataPath, "EnableTracker.log");
        if (File.Exists(logPath))
        {
            // Hands the full file path to OpenURL; a missing file only produces a warning.
            Application.OpenURL(logPath);
        }
        else
        {
            UnityEngine.Debug.LogWarning("[EnableTracker] Log file does not exist yet.");
        }
    }
}
