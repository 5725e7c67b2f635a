/*
 * Watches this GameObject's world position from Awake onward and records a log entry with a stack
 * trace and a calling type whenever the position has moved more than a threshold away from the
 * last recorded position. Awake starts two coroutines that run the same per-frame comparison
 * against the shared lastPosition. Whichever sees a change first in a frame logs it and updates
 * lastPosition, so the other usually finds nothing. Both loops run while isMonitoring and the
 * enable flag stay true, and they are started only from Awake. Entries go to a capped list,
 * optionally printed to the console, and can be summarised, copied or cleared.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Text;

/// <summary>
/// Ultra-early movement detector that starts watching the transform from Awake
/// Uses two per-frame monitors and logs stack traces when the position changes
/// </summary>
public class UltraEarlyMovementDetector : MonoBehaviour
{
    /// <summary>
    /// Record of one detected move; the old position is the last recorded position, not necessarily
    /// the position one frame earlier.
    /// </summary>
    [System.Serializable]
    public class UltraEarlyMovementEntry
    {
        public float timestamp;
        public int frame;
        public Vector3 oldPosition;
        public Vector3 newPosition;
        public string detectionPhase;
        public string stackTrace;
        public string callingComponent;
        public string methodName;
        public string additionalInfo;
        
        public UltraEarlyMovementEntry(float time, int frame, Vector3 oldPos, Vector3 newPos, string phase, string stack, string component, string method, string info = "")
        {
            this.timestamp = time;
            this.frame = frame;
            this.oldPosition = oldPos;
            this.newPosition = newPos;
            this.detectionPhase = phase;
            this.stackTrace = stack;
            this.callingComponent = component;
            this.methodName = method;
            this.additionalInfo = info;
        }
    }
    
    [Header("Ultra-Early Detection")]
    [SerializeField] private bool enableUltraEarlyDetection = true;
    /// <summary>
    /// Compared with a strict greater-than, so a move of exactly this distance is not logged.
    /// </summary>
    [SerializeField] private float positionThreshold = 0.001f;
    [SerializeField] private bool logToConsole = true;
    /// <summary>
    /// Once the log holds more than this many entries the oldest is removed; with 0 or less every
    /// new entry is removed right after it is added.
    /// </summary>
    [SerializeField] private int maxLogEntries = 100;
    
    private Vector3 initialPosition;
    /// <summary>
    /// Updated only when a move is logged, so small moves add up: with threshold 0.001 and 0.0004
    /// per frame, the distance reaches 0.0012 on the third frame and that frame logs the whole
    /// step.
    /// </summary>
    private Vector3 lastPosition;
    /// <summary>
    /// Set to true only inside UltraEarlyMonitoring; StartCoroutine runs that coroutine up to its
    /// first yield before returning, so the flag is already true when PropertyHooking starts its
    /// loop.
    /// </summary>
    private bool isMonitoring = false;
    private List<UltraEarlyMovementEntry> ultraLog = new List<UltraEarlyMovementEntry>();
    
    private void Awake()
    {
        // When disabled in the inspector, Awake returns before capturing initialPosition or
        // starting any monitor, and nothing later starts them.
        if (!enableUltraEarlyDetection) return;
        
        initialPosition = transform.position;
        lastPosition = initialPosition;
        
        Debug.Log($"🚨 ULTRA-EARLY DETECTOR Awake - Initial Position: {initialPosition}");
        
        // Start monitoring immediately
        StartCoroutine(UltraEarlyMonitoring());
        
        // Start a second per-frame monitor
        HookIntoTransformChanges();
    }
    
    IEnumerator UltraEarlyMonitoring()
    {
        isMonitoring = true;
        int frameCount = 0;
        
        while (isMonitoring && enableUltraEarlyDetection)
        {
            // Counts loop passes, the first being the one run during Awake; passes 1 to 3 are
            // labelled UltraEarly1 to UltraEarly3 and later ones Continuous.
            frameCount++;
            
            // Check for movement every frame
            if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
            {
                string phaseName = frameCount <= 3 ? $"UltraEarly{frameCount}" : "Continuous";
                LogUltraEarlyMovement(phaseName, "UltraEarlyMonitoring", GetUltraDetailedStackTrace(), GetUltraDetailedCallingComponent(), $"Frame {frameCount}");
                // Updated after logging because LogUltraEarlyMovement reads lastPosition as the
                // entry's old position.
                lastPosition = transform.position;
            }
            
            yield return null;
        }
    }
    
    void HookIntoTransformChanges()
    {
        // Start a per-frame monitor from the very first frame
        StartCoroutine(PropertyHooking());
    }
    
    IEnumerator PropertyHooking()
    {
        // Monitor every frame
        while (isMonitoring && enableUltraEarlyDetection)
        {
            // Same test as the other monitor against the same lastPosition, so a move already
            // recorded by that monitor this frame is not logged twice unless the position changed
            // again in between.
            if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
            {
                LogUltraEarlyMovement("PropertyHook", "PropertyHooking", GetUltraDetailedStackTrace(), GetUltraDetailedCallingComponent(), "Property change detected");
                lastPosition = transform.position;
            }
            
            yield return null;
        }
    }
    
    void LogUltraEarlyMovement(string phase, string method, string stackTrace, string component, string additionalInfo)
    {
        var entry = new UltraEarlyMovementEntry(
            Time.time,
            Time.frameCount,
            lastPosition,
            transform.position,
            phase,
            stackTrace,
            component,
            method,
            additionalInfo
        );
        
        // For example with maxLogEntries 100, adding the 101st entry removes entry 0, so the list
        // keeps the 100 newest.
        ultraLog.Add(entry);
        
        // Limit log size to prevent memory issues
        if (ultraLog.Count > maxLogEntries)
        {
            ultraLog.RemoveAt(0);
        }
        
        if (logToConsole)
        {
            LogToConsole(entry);
        }
    }
    
    /// <summary>
    /// Gets the most detailed stack trace possible at the moment of detection
    /// </summary>
    string GetUltraDetailedStackTrace()
    {
        // Passing true asks for file and line information, which is printed below only when both a
        // file name and a positive line number are available.
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
        {
            return "No stack trace available";
        }
        
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("🚨 ULTRA-DETAILED STACK TRACE:");
        
        // At most the 30 innermost frames are examined; printed indices keep their position in the
        // full trace, so skipped frames leave gaps in the numbering.
        for (int i = 0; i < frames.Length && i < 30; i++)
        {
            StackFrame frame = frames[i];
            MethodBase method = frame.GetMethod();
            
            if (method != null)
            {
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();
                
                // Skip this detector's own methods
                if (className == "UltraEarlyMovementDetector")
                    continue;
                
                sb.AppendLine($"  [{i}] at {className}.{methodName}()");
                
                if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                {
                    string shortFileName = System.IO.Path.GetFileName(fileName);
                    sb.AppendLine($"      in {shortFileName}:line {lineNumber}");
                }
            }
        }
        
        return sb.ToString();
    }
    
    /// <summary>
    /// Gets the name of the first type on the call stack that is not this detector
    /// </summary>
    string GetUltraDetailedCallingComponent()
    {
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
        {
            return "Unknown";
        }
        
        // Find the first method that's NOT from this detector
        for (int i = 1; i < frames.Length; i++)
        {
            StackFrame frame = frames[i];
            MethodBase method = frame.GetMethod();
            
            // Frame 0 is this method itself and is skipped by starting at 1; the check compares
            // against the runtime type of this instance, so the first frame from any other type is
            // returned by its short name.
            if (method?.DeclaringType != null && method.DeclaringType != this.GetType())
            {
                return method.DeclaringType.Name;
            }
        }
        
        // Reached when every remaining frame belongs to this type or has no declaring type.
        return "Unknown (possibly Unity internal)";
    }
    
    void LogToConsole(UltraEarlyMovementEntry entry)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine($"🚨 ULTRA-EARLY MOVEMENT DETECTED on {gameObject.name}");
        sb.AppendLine($"⏰ Time: {entry.timestamp:F3}s | Frame: {entry.frame}");
        sb.AppendLine($"📍 Position: {entry.oldPosition} → {entry.newPosition}");
        sb.AppendLine($"🎯 Phase: {entry.detectionPhase} | Method: {entry.methodName}");
        sb.AppendLine($"🔧 Calling Component: {entry.callingComponent}");
        if (!string.IsNullOrEmpty(entry.additionalInfo))
        {
            sb.AppendLine($"ℹ️ Additional Info: {entry.additionalInfo}");
        }
        sb.AppendLine(entry.stackTrace);
        
        Debug.Log(sb.ToString());
    }
    
    /// <summary>
    /// Sets whether ultra-early detection is enabled
    /// </summary>
    /// <param name="enabled">True to enable, false to disable</param>
    public void SetUltraEarlyDetectionEnabled(bool enabled)
    {
        enableUltraEarlyDetection = enabled;
        // Setting false ends both monitor loops at their next pass; setting true again changes
        // only the flags, since the loops are started only from Awake.
        isMonitoring = enabled;
    }
    
    /// <summary>
    /// Clears the log of ultra-early movements
    /// </summary>
    public void ClearLog()
    {
        ultraLog.Clear();
    }
    
    /// <summary>
    /// Gets the log of ultra-early movements
    /// </summary>
    /// <returns>List of ultra-early movement entries</returns>
    public List<UltraEarlyMovementEntry> GetUltraLog()
    {
        // Returns a new list holding the same entry objects, so callers can add or remove items
        // without touching the internal log, but changes to an entry's fields are shared.
        return new List<UltraEarlyMovementEntry>(ultraLog);
    }
    
    /// <summary>
    /// Sets the minimum distance required to trigger position change detection
    /// </summary>
    /// <param name="threshold">Minimum distance to trigger detection</param>
    public void SetPositionThreshold(float threshold)
    {
        positionThreshold = threshold;
    }
    
    [ContextMenu("Print Ultra-Early Summary")]
    public void PrintUltraEarlySummary()
    {
        Debug.Log($"📊 Ultra-Early Movement Summary for {gameObject.name}:");
        Debug.Log($"  Total ultra-early movements: {ultraLog.Count}");
        // initialPosition stays at the zero vector if Awake returned early because detection was
        // disabled.
        Debug.Log($"  Initial position: {initialPosition}");
        Debug.Log($"  Current position: {transform.position}");
        Debug.Log($"  Position delta: {transform.position - initialPosition}");
        
        if (ultraLog.Count > 0)
        {
            var firstMovement = ultraLog[0];
            var lastMovement = ultraLog[ultraLog.Count - 1];
            
            Debug.Log($"  First movement: Frame {firstMovement.frame} at {firstMovement.timestamp:F3}s");
            Debug.Log($"  Last movement: Frame {lastMovement.frame} at {lastMovement.timestamp:F3}s");
            
            // Group by calling component
            var byComponent = new Dictionary<string, int>();
            // Counts entries per callingComponent value; only entries still in the capped log are
            // counted.
            foreach (var entry in ultraLog)
            {
                if (byComponent.ContainsKey(entry.callingComponent))
                    byComponent[entry.callingComponent]++;
                else
                    byComponent[entry.callingComponent] = 1;
            }
            
            Debug.Log($"  Movements by component:");
            foreach (var kvp in byComponent)
            {
                Debug.Log($"    {kvp.Key}: {kvp.Value} times");
            }
        }
    }
    
    [ContextMenu("Force Ultra-Early Check")]
    public void ForceUltraEarlyCheck()
    {
        // Logs only if the position moved past the threshold since the last recorded position; the
        // stack and calling type then reflect whoever called this method.
        if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
        {
            LogUltraEarlyMovement("Manual", "ForceCheck", GetUltraDetailedStackTrace(), GetUltraDetailedCallingComponent(), "Manual check triggered");
            lastPosition = transform.position;
        }
    }
    
    private void OnDestroy()
    {
        // Clears the flag both loops test; Unity also stops the coroutines of a destroyed
        // component.
        isMonitoring = false;
    }
}
