using UnityEngine;
using Debug = UnityEngine.Debug;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Reflection;

/// <summary>
/// Detects any movement on the same GameObject and logs the exact call stack
/// Manually added script to monitor transform changes during gameplay
/// </summary>
public class TransformMovementDetector : MonoBehaviour
{
    [Header("Detection Settings")]
    [SerializeField] private bool enableDetection = true;
    /// <summary>
    /// Distance in world units; a move at or below this between two checks is not logged, and it
    /// does not add up across checks.
    /// </summary>
    [SerializeField] private float positionThreshold = 0.001f;
    [SerializeField] private bool logToConsole = true;
    /// <summary>
    /// Caps the in-memory log; once it is full, the oldest entry is dropped for each new one.
    /// </summary>
    [SerializeField] private int maxLogEntries = 50;
    
    private List<MovementDetectionEntry> detectionLog = new List<MovementDetectionEntry>();
    private Vector3 lastPosition;
    private Quaternion lastRotation;
    private Vector3 lastScale;
    private Transform targetTransform;

    [System.Serializable]
    public class MovementDetectionEntry
    {
        public float timestamp;
        public int frame;
        public Vector3 oldPosition;
        public Vector3 newPosition;
        public string detectionMethod;
        public string stackTrace;
        public string callingComponent;
        
        public MovementDetectionEntry(float time, int frame, Vector3 oldPos, Vector3 newPos, string method, string stack, string component)
        {
            this.timestamp = time;
            this.frame = frame;
            this.oldPosition = oldPos;
            this.newPosition = newPos;
            this.detectionMethod = method;
            this.stackTrace = stack;
            this.callingComponent = component;
        }
    }

    /// <summary>
    /// Baseline is taken in Awake, so the first check compares against the pose the object had when
    /// it was created.
    /// </summary>
    void Awake()
    {
        targetTransform = transform;
        lastPosition = targetTransform.position;
        lastRotation = targetTransform.rotation;
        lastScale = targetTransform.localScale;
    }

    void Start()
    {
        if (enableDetection)
        {
            // Monitoring starts only if enabled at Start. Turning detection on later through
            // SetDetectionEnabled does not start it again.
            StartCoroutine(AggressivePositionMonitoring());
        }
    }

    /// <summary>
    /// Aggressively monitors position changes using multiple detection methods
    /// </summary>
    System.Collections.IEnumerator AggressivePositionMonitoring()
    {
        // Clearing enableDetection ends this coroutine for good. Nothing here restarts it.
        while (enableDetection)
        {
            // Check after the next frame's updates
            yield return null; // Wait for the next frame

            // Runs after this frame's Update and coroutine step, so it catches moves made in
            // Update.
            if (HasPositionChanged())
            {
                LogMovementDetection("FrameCheck");
                UpdateLastValues();
            }
            
            // Alternative: Check even later in the frame
            yield return new WaitForEndOfFrame();
            
            // A second check at end of frame catches moves made later, after the first check ran,
            // such as in LateUpdate or by animation.
            if (HasPositionChanged())
            {
                LogMovementDetection("EndOfFrameCheck");
                UpdateLastValues();
            }
        }
    }

    /// <summary>
    /// Check if position has changed beyond threshold
    /// </summary>
    public bool HasPositionChanged()
    {
        // Only position is compared. Rotation and scale are stored but never trigger a log entry.
        return Vector3.Distance(targetTransform.position, lastPosition) > positionThreshold;
    }

    /// <summary>
    /// Update last recorded values
    /// </summary>
    void UpdateLastValues()
    {
        lastPosition = targetTransform.position;
        lastRotation = targetTransform.rotation;
        lastScale = targetTransform.localScale;
    }

    /// <summary>
    /// Log movement detection with detailed stack trace analysis
    /// </summary>
    public void LogMovementDetection(string method)
    {
        string stackTrace = GetDetailedStackTrace();
        string callingComponent = GetDetailedCallingComponent();
        
        MovementDetectionEntry entry = new MovementDetectionEntry(
            Time.time,
            Time.frameCount,
            lastPosition,
            targetTransform.position,
            method,
            stackTrace,
            callingComponent
        );
        
        detectionLog.Add(entry);
        
        // Maintain log size
        if (detectionLog.Count > maxLogEntries)
        {
            // Only one entry is added per call, so removing one keeps the count at maxLogEntries.
            detectionLog.RemoveAt(0);
        }
        
        if (logToConsole)
        {
            LogToConsole(entry);
        }
    }

    /// <summary>
    /// Get detailed stack trace with better analysis
    /// </summary>
    string GetDetailedStackTrace()
    {
        // Passing true asks for file and line info; these show only when debug symbols are
        // available.
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
            return "No stack trace available";
        
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("🔍 Transform Movement Detection Stack Trace:");
        
        // Show all relevant frames, not just user code
        for (int i = 2; i < frames.Length && i < 15; i++) // Show up to 15 frames
        {
            StackFrame frame = frames[i];
            MethodBase method = frame.GetMethod();
            
            if (method != null)
            {
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();
                
                // Skip our own detection methods
                if (className != "TransformMovementDetector" && 
                    className != "GameObjectStackTracer" &&
                    !className.StartsWith("UnityEngine.") &&
                    !className.StartsWith("UnityEditor.") &&
                    !className.Contains("MonoBehaviour") &&
                    !className.Contains("Component"))
                {
                    sb.AppendLine($"  at {className}.{methodName}()");
                    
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
    /// Get the most relevant calling component
    /// </summary>
    string GetDetailedCallingComponent()
    {
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
            return "Unknown";
        
        // Look for the most relevant calling method
        for (int i = 2; i < frames.Length; i++) // Skip this method and LogMovementDetection frames
        {
            MethodBase method = frames[i].GetMethod();
            if (method?.DeclaringType != null && 
                method.DeclaringType != GetType() &&
                method.DeclaringType.Name != "GameObjectStackTracer" &&
                !method.DeclaringType.Name.StartsWith("UnityEngine.") &&
                !method.DeclaringType.Name.StartsWith("UnityEditor.") &&
                !method.DeclaringType.Name.Contains("MonoBehaviour") && // Skip base classes
                !method.DeclaringType.Name.Contains("Component")) // Skip base classes
            {
                return method.DeclaringType.Name;
            }
        }
        
        return "Unknown (possibly Unity internal or coroutine)";
    }

    /// <summary>
    /// Log detection to console with detailed formatting
    /// </summary>
    void LogToConsole(MovementDetectionEntry entry)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine($"🎯 TRANSFORM MOVEMENT DETECTED on {gameObject.name}");
        sb.AppendLine($"⏰ Time: {entry.timestamp:F3}s | Frame: {entry.frame}");
        sb.AppendLine($"📍 Position: {entry.oldPosition} → {entry.newPosition}");
        sb.AppendLine($"🎯 Detection Method: {entry.detectionMethod}");
        sb.AppendLine($"🔧 Calling Component: {entry.callingComponent}");
        sb.AppendLine(entry.stackTrace);
        
        Debug.Log(sb.ToString());
    }

    /// <summary>
    /// Enable or disable detection
    /// </summary>
    public void SetDetectionEnabled(bool enabled)
    {
        enableDetection = enabled;
    }

    /// <summary>
    /// Clear the detection log
    /// </summary>
    public void ClearLog()
    {
        detectionLog.Clear();
    }

    /// <summary>
    /// Get detection log for analysis
    /// </summary>
    public List<MovementDetectionEntry> GetDetectionLog()
    {
        // Returns a copy of the list, so callers can't add or remove entries here. The entry
        // objects themselves are shared.
        return new List<MovementDetectionEntry>(detectionLog);
    }

    /// <summary>
    /// Set position threshold
    /// </summary>
    public void SetPositionThreshold(float threshold)
    {
        positionThreshold = threshold;
    }
}
