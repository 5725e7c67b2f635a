/*
 * Watches this GameObject's transform from a coroutine started in Awake. Whenever position,
 * rotation or scale has moved past its limit since the last recorded value, it records an entry
 * with the time, frame, positions, a filtered call stack, and the first calling type and method
 * outside this class and the other named detector classes. Entries go into a list capped at
 * maxLogEntries, with the oldest dropped first, and can also be echoed to the console. Public
 * setters and context-menu actions toggle monitoring, change the threshold, clear or copy the log,
 * print a summary or force a position check.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Reflection;

/// <summary>
/// Intercepts transform property changes at a lower level
/// Manually added script to monitor transform changes during gameplay
/// </summary>
public class TransformPropertyInterceptor : MonoBehaviour
{
    [Header("Interception Settings")]
    [SerializeField] private bool enableInterception = true;
    /// <summary>
    /// Used for both the position check and the scale check, while rotation has its own fixed
    /// limit.
    /// </summary>
    [SerializeField] private float positionThreshold = 0.001f;
    [SerializeField] private bool logToConsole = true;
    [SerializeField] private int maxLogEntries = 100;
    
    private List<PropertyInterceptionEntry> interceptionLog = new List<PropertyInterceptionEntry>();
    /// <summary>
    /// These baselines are shared by the coroutine and ForceCheckNow, and each one is replaced only
    /// when its own property is logged.
    /// </summary>
    private Vector3 lastPosition;
    private Quaternion lastRotation;
    private Vector3 lastScale;

    [System.Serializable]
    public class PropertyInterceptionEntry
    {
        public float timestamp;
        public int frame;
        public Vector3 oldPosition;
        public Vector3 newPosition;
        public string propertyName;
        public string stackTrace;
        public string callingComponent;
        public string methodName;
        
        public PropertyInterceptionEntry(float time, int frame, Vector3 oldPos, Vector3 newPos, string property, string stack, string component, string method)
        {
            this.timestamp = time;
            this.frame = frame;
            this.oldPosition = oldPos;
            this.newPosition = newPos;
            this.propertyName = property;
            this.stackTrace = stack;
            this.callingComponent = component;
            this.methodName = method;
        }
    }

    void Awake()
    {
        // If interception is off at Awake, no baselines are taken and monitoring never starts for
        // this instance.
        if (!enableInterception)
            return;

        // Store original values
        lastPosition = transform.position;
        lastRotation = transform.rotation;
        lastScale = transform.localScale;
        
        Debug.Log($"🔍 TransformPropertyInterceptor Awake - Initial Position: {lastPosition}");
        
        // Start monitoring
        StartCoroutine(AggressivePropertyMonitoring());
    }

    /// <summary>
    /// Aggressively monitors all transform properties
    /// </summary>
    System.Collections.IEnumerator AggressivePropertyMonitoring()
    {
        // The flag is read again on each pass, so setting it to false ends the loop at the next
        // frame.
        while (enableInterception)
        {
            // Check position changes
            if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
            {
                LogPropertyInterception("position", lastPosition, transform.position);
                lastPosition = transform.position;
            }
            
            // Check rotation changes
            if (Quaternion.Angle(transform.rotation, lastRotation) > 0.1f)
            {
                LogPropertyInterception("rotation", lastPosition, transform.position);
                lastRotation = transform.rotation;
            }
            
            // Check scale changes
            if (Vector3.Distance(transform.localScale, lastScale) > positionThreshold)
            {
                LogPropertyInterception("scale", lastPosition, transform.position);
                lastScale = transform.localScale;
            }
            
            yield return null;
        }
    }

    /// <summary>
    /// Log property interception with comprehensive stack trace
    /// </summary>
    void LogPropertyInterception(string propertyName, Vector3 oldPos, Vector3 newPos)
    {
        // Each helper captures its own StackTrace, so in each one frame 0 is the helper itself and
        // frame 1 is this method.
        string stackTrace = GetComprehensiveStackTrace();
        string callingComponent = GetComprehensiveCallingComponent();
        string methodName = GetCallingMethodName();
        
        PropertyInterceptionEntry entry = new PropertyInterceptionEntry(
            Time.time,
            Time.frameCount,
            oldPos,
            newPos,
            propertyName,
            stackTrace,
            callingComponent,
            methodName
        );
        
        interceptionLog.Add(entry);
        
        // Maintain log size
        if (interceptionLog.Count > maxLogEntries)
        {
            interceptionLog.RemoveAt(0);
        }
        
        if (logToConsole)
        {
            LogToConsole(entry);
        }
    }

    /// <summary>
    /// Get comprehensive stack trace with all relevant frames
    /// </summary>
    string GetComprehensiveStackTrace()
    {
        // Passing true requests file names and line numbers, which stay empty or zero when no
        // symbol information is available.
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        // With two or fewer frames there is nothing beyond this helper and its logging caller, so
        // a placeholder is returned.
        if (frames == null || frames.Length <= 2)
            return "No stack trace available";
        
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("🔍 Comprehensive Property Interception Stack Trace:");
        
        // Show all relevant frames
        for (int i = 1; i < frames.Length && i < 25; i++) // Show up to 25 frames
        {
            StackFrame frame = frames[i];
            MethodBase method = frame.GetMethod();
            
            if (method != null)
            {
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();
                
                // Skip our own interception methods
                if (className != "TransformPropertyInterceptor" && 
                    method.DeclaringType?.DeclaringType != GetType() &&
                    className != "EarlyMovementDetector" &&
                    className != "GameObjectStackTracer" &&
                    className != "TransformMovementDetector")
                {
                    // Reached only for frames outside this class, its nested types and the other
                    // named detector classes.
                    sb.AppendLine($"  at {className}.{methodName}()");
                    
                    // A location line is added only when both a file path and a positive line
                    // number were resolved.
                    if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                    {
                        string shortFileName = System.IO.Path.GetFileName(fileName);
                        sb.AppendLine($"    in {shortFileName}:line {lineNumber}");
                    }
                }
            }
        }
        
        return sb.ToString();
    }

    /// <summary>
    /// Get the most relevant calling component with comprehensive analysis
    /// </summary>
    string GetComprehensiveCallingComponent()
    {
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
            return "Unknown";
        
        // Look for the most relevant calling method
        for (int i = 1; i < frames.Length; i++) // Start from 1 to include our immediate caller
        {
            MethodBase method = frames[i].GetMethod();
            if (method?.DeclaringType != null && 
                method.DeclaringType != GetType() &&
                method.DeclaringType.DeclaringType != GetType() &&
                method.DeclaringType.Name != "EarlyMovementDetector" &&
                method.DeclaringType.Name != "GameObjectStackTracer" &&
                method.DeclaringType.Name != "TransformMovementDetector")
            {
                return method.DeclaringType.Name;
            }
        }
        
        // Reached when every frame belongs to this class, to one of its nested types or to an
        // excluded detector class.
        return "Unknown (possibly Unity internal)";
    }

    /// <summary>
    /// Get the calling method name
    /// </summary>
    string GetCallingMethodName()
    {
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
            return "Unknown";
        
        // Uses the same filter and start index as GetComprehensiveCallingComponent and is called
        // from the same place, so the method returned here belongs to the type that helper
        // reports.
        for (int i = 1; i < frames.Length; i++)
        {
            MethodBase method = frames[i].GetMethod();
            if (method?.DeclaringType != null && 
                method.DeclaringType != GetType() &&
                method.DeclaringType.DeclaringType != GetType() &&
                method.DeclaringType.Name != "EarlyMovementDetector" &&
                method.DeclaringType.Name != "GameObjectStackTracer" &&
                method.DeclaringType.Name != "TransformMovementDetector")
            {
                return method.Name;
            }
        }
        
        return "Unknown";
    }

    /// <summary>
    /// Log to console with comprehensive formatting
    /// </summary>
    void LogToConsole(PropertyInterceptionEntry entry)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine($"🎯 TRANSFORM PROPERTY INTERCEPTED on {gameObject.name}");
        sb.AppendLine($"⏰ Time: {entry.timestamp:F3}s | Frame: {entry.frame}");
        sb.AppendLine($"📍 Position: {entry.oldPosition} → {entry.newPosition}");
        sb.AppendLine($"🔧 Property: {entry.propertyName}");
        sb.AppendLine($"🎯 Calling Component: {entry.callingComponent}");
        sb.AppendLine($"🔧 Calling Method: {entry.methodName}");
        sb.AppendLine(entry.stackTrace);
        
        Debug.Log(sb.ToString());
    }

    /// <summary>
    /// Enable or disable interception
    /// </summary>
    public void SetInterceptionEnabled(bool enabled)
    {
        // Only the flag changes: false ends the running loop at its next pass, and setting it to
        // true later does not restart the loop.
        enableInterception = enabled;
    }

    /// <summary>
    /// Clear the interception log
    /// </summary>
    public void ClearLog()
    {
        // The baselines are kept, so the next entry is still measured from the last recorded
        // values.
        interceptionLog.Clear();
    }

    /// <summary>
    /// Get interception log for analysis
    /// </summary>
    public List<PropertyInterceptionEntry> GetInterceptionLog()
    {
        // The copy is shallow: adding to or removing from the returned list leaves the log
        // unchanged, but the entry objects themselves are shared.
        return new List<PropertyInterceptionEntry>(interceptionLog);
    }

    /// <summary>
    /// Set position threshold
    /// </summary>
    public void SetPositionThreshold(float threshold)
    {
        positionThreshold = threshold;
    }

    /// <summary>
    /// Context menu to print interception summary
    /// </summary>
    [ContextMenu("Print Interception Summary")]
    public void PrintInterceptionSummary()
    {
        Debug.Log($"📊 Transform Property Interception Summary for {gameObject.name}:");
        Debug.Log($"  Total interceptions: {interceptionLog.Count}");
        
        if (interceptionLog.Count > 0)
        {
            // Index 0 is the oldest entry still kept, so after trimming, the first frame shown can
            // be later than the first change ever detected.
            PropertyInterceptionEntry first = interceptionLog[0];
            PropertyInterceptionEntry last = interceptionLog[interceptionLog.Count - 1];
            
            Debug.Log($"  First interception: Frame {first.frame} at {first.timestamp:F3}s");
            Debug.Log($"  Last interception: Frame {last.frame} at {last.timestamp:F3}s");
            
            // Group by component
            Dictionary<string, int> componentCounts = new Dictionary<string, int>();
            foreach (var entry in interceptionLog)
            {
                // Counts entries per calling component name. The print order below follows
                // dictionary enumeration and is not sorted.
                if (componentCounts.ContainsKey(entry.callingComponent))
                    componentCounts[entry.callingComponent]++;
                else
                    componentCounts[entry.callingComponent] = 1;
            }
            
            Debug.Log($"  Interceptions by component:");
            foreach (var kvp in componentCounts)
            {
                Debug.Log($"    {kvp.Key}: {kvp.Value} times");
            }
        }
    }

    /// <summary>
    /// Context menu to force immediate check
    /// </summary>
    [ContextMenu("Force Check Now")]
    public void ForceCheckNow()
    {
        // Checks position only, against the same baseline the coroutine uses, so a change logged
        // here is not logged again by the next frame's check.
        if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
        {
            LogPropertyInterception("position", lastPosition, transform.position);
            lastPosition = transform.position;
        }
    }
} 
