/*
 * Records changes to this GameObject's transform from Awake onward, and keeps a filtered call
 * stack and a calling type name with each change. Awake takes a snapshot of position, rotation and
 * scale, then starts a coroutine that compares the transform with the last recorded values once
 * per frame. Start and ForceCheckNow run the same position comparison a single time. Every
 * detection goes through LogEarlyMovement, which appends to a bounded list and can print a report.
 * The last-seen fields are updated after each log, so one change is reported only once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Debug = UnityEngine.Debug;

public class EarlyMovementDetector : MonoBehaviour
{
    [Header("Early Detection Settings")]
    [SerializeField] private bool enableEarlyDetection = true;
    /// <summary>
    /// Used as a strict "greater than" limit for both position distance and local scale distance.
    /// </summary>
    [SerializeField] private float positionThreshold = 0.001f;
    [SerializeField] private bool logToConsole = true;
    /// <summary>
    /// Once the list grows past this count, the oldest entry is dropped. With 50, the 51st add
    /// removes index 0.
    /// </summary>
    [SerializeField] private int maxLogEntries = 50;
    [SerializeField] private bool trackInitialization = true;

    private List<EarlyMovementEntry> earlyLog = new List<EarlyMovementEntry>();
    
    // Track initial state
    private Vector3 initialPosition;
    private Vector3 lastPosition;
    private Quaternion initialRotation;
    private Quaternion lastRotation;
    private Vector3 initialScale;
    private Vector3 lastScale;
    private bool isInitialized = false;
    /// <summary>
    /// Counts coroutine iterations, not Time.frameCount, and only the coroutine increments it.
    /// </summary>
    private int frameCount = 0;

    [System.Serializable]
    public class EarlyMovementEntry
    {
        public float timestamp;
        public int frame;
        public Vector3 oldPosition;
        public Vector3 newPosition;
        public string detectionPhase;
        public string stackTrace;
        public string callingComponent;
        public string methodName;

        /// <summary>
        /// Rotation and scale detections also store lastPosition and the current position, so for
        /// them both values can be equal.
        /// </summary>
        public EarlyMovementEntry(float time, int frame, Vector3 oldPos, Vector3 newPos, string phase, 
                                 string stack, string component, string method)
        {
            timestamp = time;
            this.frame = frame;
            oldPosition = oldPos;
            newPosition = newPos;
            detectionPhase = phase;
            stackTrace = stack;
            callingComponent = component;
            methodName = method;
        }
    }

    void Awake()
    {
        // If detection is off when Awake runs, the coroutine never starts. Turning it on later
        // with SetEarlyDetectionEnabled does not start monitoring.
        if (!enableEarlyDetection) return;

        // Store the absolute initial position when Awake is called
        initialPosition = transform.position;
        initialRotation = transform.rotation;
        initialScale = transform.localScale;
        lastPosition = initialPosition;
        lastRotation = initialRotation;
        lastScale = initialScale;

        Debug.Log($"🔍 EarlyMovementDetector Awake - Initial Position: {initialPosition}");
        
        // Start monitoring immediately
        StartCoroutine(ImmediateMonitoring());
    }

    void Start()
    {
        if (!enableEarlyDetection) return;

        Debug.Log($"🔍 EarlyMovementDetector Start - Current Position: {transform.position}");
        
        // Check if the object has moved since Awake
        if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
        {
            // Catches movement between Awake and Start, measured from the Awake snapshot. The
            // entry carries whatever frameCount the coroutine has reached.
            LogEarlyMovement("Start", "Start", GetDetailedStackTrace(), GetDetailedCallingComponent());
            lastPosition = transform.position;
        }

        isInitialized = true;
    }

    private System.Collections.IEnumerator ImmediateMonitoring()
    {
        while (enableEarlyDetection)
        {
            // StartCoroutine runs the body up to the first yield straight away, so the first check
            // happens inside Awake with frameCount 1.
            frameCount++;

            // Check position
            if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
            {
                // Iterations 1 to 5 are labelled "Frame1" to "Frame5" and later ones "Update". For
                // example, frameCount 3 gives "Frame3" and 6 gives "Update".
                string phase = frameCount <= 5 ? $"Frame{frameCount}" : "Update";
                LogEarlyMovement(phase, "ImmediateMonitoring", GetDetailedStackTrace(), GetDetailedCallingComponent());
                lastPosition = transform.position;
            }

            // Check rotation
            if (Quaternion.Angle(transform.rotation, lastRotation) > 0.1f)
            {
                string phase = frameCount <= 5 ? $"Frame{frameCount}" : "Update";
                LogEarlyMovement(phase, "ImmediateMonitoring", GetDetailedStackTrace(), GetDetailedCallingComponent());
                lastRotation = transform.rotation;
            }

            // Check scale
            if (Vector3.Distance(transform.localScale, lastScale) > positionThreshold)
            {
                string phase = frameCount <= 5 ? $"Frame{frameCount}" : "Update";
                LogEarlyMovement(phase, "ImmediateMonitoring", GetDetailedStackTrace(), GetDetailedCallingComponent());
                lastScale = transform.localScale;
            }

            // Stack traces are taken here at detection time, so they show the path into this
            // check, not the code that changed the transform.
            yield return null; // Check every frame
        }
    }

    private void LogEarlyMovement(string phase, string method, string stackTrace, string component)
    {
        EarlyMovementEntry entry = new EarlyMovementEntry(
            Time.time, 
            frameCount, 
            lastPosition, 
            transform.position, 
            phase, 
            stackTrace, 
            component, 
            method
        );
        
        earlyLog.Add(entry);
        
        // Runs after each single add, so at most one entry needs removing.
        if (earlyLog.Count > maxLogEntries)
        {
            earlyLog.RemoveAt(0);
        }

        if (logToConsole)
        {
            LogToConsole(entry);
        }
    }

    private string GetDetailedStackTrace()
    {
        // Passing true asks for file and line data, which are present only when debug symbols are
        // available.
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        // With two or fewer frames, a fixed message is returned instead of a trace.
        if (frames == null || frames.Length <= 2)
            return "No stack trace available";

        StringBuilder trace = new StringBuilder();
        trace.AppendLine("🔍 Early Movement Stack Trace:");
        
        // Skip the first frame (this method) and limit the depth
        for (int i = 1; i < frames.Length && i < 20; i++)
        {
            StackFrame frame = frames[i];
            System.Reflection.MethodBase method = frame.GetMethod();
            
            if (method != null)
            {
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();
                
                // Skip the movement tracking components themselves
                if (className == "EarlyMovementDetector" || className == "GameObjectStackTracer" || 
                    className == "TransformMovementDetector")
                    continue;
                
                trace.AppendLine($"  at {className}.{methodName}()");
                
                // Frames without a known file or a positive line number print only the class and
                // method.
                if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                {
                    string fileNameOnly = System.IO.Path.GetFileName(fileName);
                    trace.AppendLine($"    in {fileNameOnly}:line {lineNumber}");
                }
            }
        }
        
        return trace.ToString();
    }

    private string GetDetailedCallingComponent()
    {
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
            return "Unknown";

        // Look for the first user component in the stack
        for (int i = 1; i < frames.Length; i++)
        {
            StackFrame frame = frames[i];
            System.Reflection.MethodBase method = frame.GetMethod();
            
            // Returns the first frame above this method whose declaring type is neither this
            // component's runtime type nor one of the two named trackers.
            if (method?.DeclaringType != null && 
                method.DeclaringType != this.GetType() &&
                method.DeclaringType.Name != "GameObjectStackTracer" &&
                method.DeclaringType.Name != "TransformMovementDetector")
            {
                return method.DeclaringType.Name;
            }
        }
        
        // Reached when every examined frame belongs to excluded types or has no declaring type.
        return "Unknown (possibly Unity internal)";
    }

    private void LogToConsole(EarlyMovementEntry entry)
    {
        StringBuilder log = new StringBuilder();
        log.AppendLine($"🚨 EARLY MOVEMENT DETECTED on {gameObject.name}");
        // F3 prints the time with three decimals, for example 1.234s.
        log.AppendLine($"⏰ Time: {entry.timestamp:F3}s | Frame: {entry.frame}");
        log.AppendLine($"📍 Position: {entry.oldPosition} → {entry.newPosition}");
        log.AppendLine($"🎯 Phase: {entry.detectionPhase} | Method: {entry.methodName}");
        log.AppendLine($"🔧 Calling Component: {entry.callingComponent}");
        log.AppendLine(entry.stackTrace);

        Debug.Log(log.ToString());
    }

    #region Public API Methods

    /// <summary>
    /// Enables or disables early movement detection
    /// </summary>
    public void SetEarlyDetectionEnabled(bool enabled)
    {
        enableEarlyDetection = enabled;
    }

    /// <summary>
    /// Clears the early movement log
    /// </summary>
    public void ClearLog()
    {
        earlyLog.Clear();
    }

    /// <summary>
    /// Gets all early movement entries
    /// </summary>
    public List<EarlyMovementEntry> GetEarlyLog()
    {
        // Returns a new list, so callers can add or remove items without touching the internal
        // log. The entry objects themselves are shared.
        return new List<EarlyMovementEntry>(earlyLog);
    }

    /// <summary>
    /// Sets the position threshold for early detection
    /// </summary>
    public void SetPositionThreshold(float threshold)
    {
        // No validation is done. A negative value makes every distance, even 0, count, so each
        // check would log.
        positionThreshold = threshold;
    }

    [ContextMenu("Print Early Movement Summary")]
    public void PrintEarlyMovementSummary()
    {
        Debug.Log($"📊 Early Movement Summary for {gameObject.name}:");
        Debug.Log($"  Total early movements: {earlyLog.Count}");
        Debug.Log($"  Initial position: {initialPosition}");
        Debug.Log($"  Current position: {transform.position}");
        // Measured from the Awake snapshot. If detection was off at Awake, initialPosition is
        // still Vector3.zero.
        Debug.Log($"  Position delta: {transform.position - initialPosition}");
        
        if (earlyLog.Count > 0)
        {
            // After trimming, these are the oldest and newest retained entries, not necessarily
            // the first movement ever seen.
            var firstMovement = earlyLog[0];
            var lastMovement = earlyLog[earlyLog.Count - 1];
            
            Debug.Log($"  First movement: Frame {firstMovement.frame} at {firstMovement.timestamp:F3}s");
            Debug.Log($"  Last movement: Frame {lastMovement.frame} at {lastMovement.timestamp:F3}s");
        }
    }

    [ContextMenu("Force Check Now")]
    public void ForceCheckNow()
    {
        // Manually trigger a movement check
        if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
        {
            // Runs whether or not enableEarlyDetection is set, and checks position only.
            LogEarlyMovement("Manual", "ForceCheck", GetDetailedStackTrace(), GetDetailedCallingComponent());
            lastPosition = transform.position;
        }
    }

    #endregion
}
