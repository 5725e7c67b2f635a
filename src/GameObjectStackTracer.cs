/*
 * Watches this GameObject's transform and records each change of position, and optionally rotation
 * and scale, with a stack trace and the name of the calling type. Checks run from the update
 * loops, physics and render callbacks, the root-motion callback and an end-of-frame coroutine.
 * Each compares the transform against the shared baseline in lastPosition, lastRotation and
 * lastScale; once a change passes the threshold, it logs it and moves the baseline, so a movement
 * is logged by the first check that sees it. Entries go into a bounded list, to the console, and
 * optionally to an on-screen list.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// Advanced GameObject movement tracer that captures stack traces when position changes occur.
/// Helps identify exactly what script/caller is causing unwanted GameObject movements.
/// </summary>
public class GameObjectStackTracer : MonoBehaviour
{
    #region Settings

    [Header("Tracing Settings")]
    [SerializeField] private bool enableTracing = true;
    [SerializeField] private bool logToConsole = true;
    [SerializeField] private bool logToFile = false;
    /// <summary>
    /// Distance in world units that position must exceed from the baseline; CheckForChanges also
    /// uses it for scale, and OnAnimatorMove for root motion.
    /// </summary>
    [SerializeField] private float positionThreshold = 0.001f;
    /// <summary>
    /// Cap on movementLog; each add beyond it removes the oldest entry.
    /// </summary>
    [SerializeField] private int maxLogEntries = 100;
    
    [Header("Filtering Options")]
    [SerializeField] private bool trackPosition = true;
    [SerializeField] private bool trackRotation = false;
    [SerializeField] private bool trackScale = false;
    [SerializeField] private bool trackAnimatorMoves = true;
    [SerializeField] private bool trackScriptMoves = true;
    [SerializeField] private bool trackPhysicsMoves = true;
    
    [Header("Advanced Settings")]
    [SerializeField] private bool includeStackTrace = true;
    [SerializeField] private bool includeFrameInfo = true;
    [SerializeField] private bool includeComponentInfo = true;
    /// <summary>
    /// Number of stack frames examined per trace, counted after the skipped tracer frames.
    /// </summary>
    [SerializeField] private int stackTraceDepth = 10;
    [SerializeField] private int maxUIEntries = 20;
    
    [Header("Debug Display")]
    [SerializeField] private bool showDebugUI = false;

    #endregion

    #region Private Variables

    private List<MovementLogEntry> movementLog = new List<MovementLogEntry>();
    private Vector3 lastPosition;
    private Quaternion lastRotation;
    private Vector3 lastScale;
    /// <summary>
    /// Counts Update calls since the last InitializeTracking, not engine frames, and is stored in
    /// each entry.
    /// </summary>
    private int frameCount = 0;
    private GUIStyle debugStyle;
    private Vector2 scrollPosition;
    /// <summary>
    /// Shared by every LogToConsole call so no new builder is made per entry.
    /// </summary>
    private StringBuilder logBuilder = new StringBuilder();

    #endregion

    #region Monovehaviour Methods

    /// <summary>
    /// Takes the baseline in Awake, so movement made in other scripts' Start already counts as a
    /// change.
    /// </summary>
    private void Awake()
    {
        InitializeTracking();
    }

    private void Start()
    {
        // The coroutine starts only if tracing is on at Start; its loop ends once tracing is
        // turned off, and SetTracingEnabled does not start it again.
        if (enableTracing)
        {
            Debug.Log($"🔍 GameObjectStackTracer initialized on {gameObject.name}");
            
            // Start continuous position monitoring
            StartCoroutine(ContinuousPositionMonitoring());
        }
    }
    
    /// <summary>
    /// Continuously monitors position changes even when no lifecycle methods are called.
    /// This catches movements from any source, even external ones.
    /// </summary>
    private System.Collections.IEnumerator ContinuousPositionMonitoring()
    {
        // The flag is re-read after each end-of-frame check, so turning tracing off ends the loop
        // after at most one more check.
        while (enableTracing)
        {
            // Resumes after all scripts, animation and rendering of the frame, so it catches moves
            // that the callbacks missed; only position is tested here.
            yield return new WaitForEndOfFrame();
            
            if (trackPosition)
            {
                Vector3 currentWorldPosition = transform.position;
                float distance = Vector3.Distance(currentWorldPosition, lastPosition);
                
                if (distance > positionThreshold)
                {
                    string stackTrace = GetDetailedStackTrace();
                    string callingComponent = GetDetailedCallingComponent();
                    
                    LogMovement("EndOfFrame", "Script", "EndOfFrame", 
                               lastPosition, currentWorldPosition, 
                               lastRotation, transform.rotation,
                               lastScale, transform.localScale,
                               stackTrace, callingComponent);
                    
                    lastPosition = currentWorldPosition;
                    lastRotation = transform.rotation;
                    lastScale = transform.localScale;
                }
            }
        }
    }

    /// <summary>
    /// Captures the current transform as the baseline and resets the Update counter; called from
    /// Awake and whenever tracing is switched on.
    /// </summary>
    private void InitializeTracking()
    {
        lastPosition = transform.position;
        lastRotation = transform.rotation;
        lastScale = transform.localScale;
        frameCount = 0;
        
        if (debugStyle == null)
        {
            debugStyle = new GUIStyle();
            debugStyle.fontSize = 12;
            debugStyle.normal.textColor = Color.white;
        }
    }

    /// <summary>
    /// Update method that checks for position changes.
    /// </summary>
    private void Update()
    {
        if (!enableTracing) return;
        
        // Incremented before the check, so a change found in this Update carries the new count.
        frameCount++;
        CheckForChanges(nameof(Update));
    }

    /// <summary>
    /// LateUpdate method that checks for position changes.
    /// </summary>
    private void LateUpdate()
    {
        if (!enableTracing) return;
        
        // Runs after every Update, so a change first seen here came from a later-running Update or
        // from animation applied in between.
        CheckForChanges(nameof(LateUpdate));
    }

    /// <summary>
    /// FixedUpdate method that checks for position changes.
    /// </summary>
    private void FixedUpdate()
    {
        if (!enableTracing) return;
        
        // FixedUpdate may run zero or several times per frame, so moves made in physics steps are
        // checked at the step rate.
        CheckForChanges(nameof(FixedUpdate));
    }
    
    /// <summary>
    /// Detects movements that happen during rendering phases.
    /// </summary>
    private void OnWillRenderObject()
    {
        if (!enableTracing) return;
        
        CheckForChanges(nameof(OnWillRenderObject));
    }
    
    /// <summary>
    /// Detects movements when object becomes visible.
    /// </summary>
    private void OnBecameVisible()
    {
        if (!enableTracing) return;
        
        CheckForChanges(nameof(OnBecameVisible));
    }
    
    /// <summary>
    /// Detects movements when object becomes invisible.
    /// </summary>
    private void OnBecameInvisible()
    {
        if (!enableTracing) return;
        
        CheckForChanges(nameof(OnBecameInvisible));
    }

    /// <summary>
    /// Detects animation-based movements.
    /// </summary>
    private void OnAnimatorMove()
    {
        // Defining this callback hands root motion to the script, so apply it here.
        Animator rootMotionAnimator = GetComponent<Animator>();
        // Runs even with tracing off, because handing root motion back to the animator must not
        // depend on the tracer's flags.
        if (rootMotionAnimator != null && rootMotionAnimator.applyRootMotion) rootMotionAnimator.ApplyBuiltinRootMotion();

        if (!enableTracing || !trackAnimatorMoves) return;
        
        // Use the root motion position, or the transform position when there is no animator
        Animator animator = GetComponent<Animator>();
        // Compares the animator's root position, not the transform. Only positions are passed, so
        // LogMovement fills scale from the baseline and current transform and takes the stack
        // trace itself.
        Vector3 rootPosition = animator != null ? animator.rootPosition : transform.position;
        if (Vector3.Distance(rootPosition, lastPosition) > positionThreshold)
        {
            LogMovement("OnAnimatorMove", "Animator", "rootPosition", 
                       lastPosition, rootPosition);
            
            // Only the position baseline moves here; rotation and scale keep their old values for
            // the next check.
            lastPosition = rootPosition;
        }
    }

    /// <summary>
    /// Detects collision-based movements.
    /// </summary>
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Only this physics callback obeys trackPhysicsMoves; the trigger and collision callbacks
        // below check whenever tracing is on.
        if (!enableTracing || !trackPhysicsMoves) return;
        
        CheckForChanges("OnControllerColliderHit");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!enableTracing) return;
        
        CheckForChanges("OnTriggerEnter");
    }

    private void OnTriggerExit(Collider other)
    {
        if (!enableTracing) return;
        
        CheckForChanges("OnTriggerExit");
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (!enableTracing) return;
        
        CheckForChanges("OnCollisionEnter");
    }

    private void OnCollisionExit(Collision collision)
    {
        if (!enableTracing) return;
        
        CheckForChanges("OnCollisionExit");
    }

    private void CheckForChanges(string methodName)
    {
        // Each change needs its track flag; rotation uses a fixed 0.1 degree, and scale reuses
        // positionThreshold.
        bool positionChanged = trackPosition && Vector3.Distance(transform.position, lastPosition) > positionThreshold;
        bool rotationChanged = trackRotation && Quaternion.Angle(transform.rotation, lastRotation) > 0.1f;
        bool scaleChanged = trackScale && Vector3.Distance(transform.localScale, lastScale) > positionThreshold;

        // Any one change logs the full transform, and all three baselines move afterwards.
        if (positionChanged || rotationChanged || scaleChanged)
        {
            string stackTrace = GetDetailedStackTrace();
            string callingComponent = GetDetailedCallingComponent();
            
            LogMovement(
                methodName,
                "Script",
                methodName,
                lastPosition,
                transform.position,
                lastRotation,
                transform.rotation,
                lastScale,
                transform.localScale,
                stackTrace,
                callingComponent
            );

            // The baseline moves only after a log, so slow drift adds up: with threshold 0.001 and
            // 0.0004 per frame, the third frame sees 0.0012 and logs it as one movement.
            lastPosition = transform.position;
            lastRotation = transform.rotation;
            lastScale = transform.localScale;
        }
    }

    /// <summary>
    /// Fills omitted arguments, builds the entry, stores it and prints it. Callers passing their
    /// own stack and component strings skip the capture here. With includeStackTrace off, the trace
    /// is empty and the console omits it; with includeComponentInfo off, the component reads
    /// "Unknown".
    /// </summary>
    private void LogMovement(string methodName, string source, string specificMethod, Vector3 oldPos, Vector3 newPos, Quaternion oldRot = default, Quaternion newRot = default, Vector3 oldScale = default, Vector3 newScale = default, string customStackTrace = null, string customComponent = null)
    {
        // Use default values if not provided
        if (oldRot == default) oldRot = lastRotation;
        if (newRot == default) newRot = transform.rotation;
        // Scale arguments left at the zero default are replaced by the baseline and current scale,
        // which is how OnAnimatorMove's position-only call still records scale.
        if (oldScale == default) oldScale = lastScale;
        if (newScale == default) newScale = transform.localScale;

        string stackTrace = includeStackTrace ? (customStackTrace ?? GetStackTrace()) : "";
        string componentName = includeComponentInfo ? (customComponent ?? GetCallingComponent()) : "Unknown";

        // Time.time is scaled game time, so it stops advancing with Time.timeScale zero, while
        // frame is this tracer's own Update count.
        MovementLogEntry entry = new MovementLogEntry(
            Time.time,
            frameCount,
            oldPos,
            newPos,
            oldRot,
            newRot,
            oldScale,
            newScale,
            $"{source}.{specificMethod}",
            stackTrace,
            componentName,
            methodName
        );

        movementLog.Add(entry);

        // Maintain log size limit
        if (movementLog.Count > maxLogEntries)
        {
            // One removal per add keeps the count at the cap: with a cap of 100, the 101st entry
            // drops the first.
            movementLog.RemoveAt(0);
        }

        // Log to console if enabled
        if (logToConsole)
        {
            LogToConsole(entry);
        }

        // Log to file if enabled
        if (logToFile)
        {
            LogToFile(entry);
        }
    }

    /// <summary>
    /// Builds a trace of up to stackTraceDepth frames starting at LogMovement's caller; used only
    /// when no trace is passed in, as from OnAnimatorMove.
    /// </summary>
    private string GetStackTrace()
    {
        StackTrace unityStackTrace = new StackTrace(true);
        StackFrame[] frames = unityStackTrace.GetFrames();
        
        // Two frames or fewer means only this method and LogMovement, leaving nothing to show.
        if (frames == null || frames.Length <= 2)
            return "No stack trace available";

        // Skip the first two frames (GetStackTrace and LogMovement)
        StackFrame[] relevantFrames = frames.Skip(2).Take(stackTraceDepth).ToArray();
        
        StringBuilder stackBuilder = new StringBuilder();
        
        foreach (StackFrame frame in relevantFrames)
        {
            MethodBase method = frame.GetMethod();
            if (method != null)
            {
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();
                
                stackBuilder.AppendLine($"  at {className}.{methodName}()");
                
                // File and line appear only when the frame carries them; GetFileLineNumber gives 0
                // when they are missing.
                if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                {
                    stackBuilder.AppendLine($"    in {System.IO.Path.GetFileName(fileName)}:line {lineNumber}");
                }
            }
        }
        
        return stackBuilder.ToString();
    }

    /// <summary>
    /// Returns the name of the first type up the stack, after this method and LogMovement, that is
    /// not this tracer, or "Unknown".
    /// </summary>
    private string GetCallingComponent()
    {
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
            return "Unknown";

        // Look for the first frame that's not this script
        for (int i = 2; i < frames.Length; i++)
        {
            MethodBase method = frames[i].GetMethod();
            if (method?.DeclaringType != null && method.DeclaringType != GetType())
            {
                return method.DeclaringType.Name;
            }
        }

        return "Unknown";
    }
    
    /// <summary>
    /// Gets a comprehensive stack trace excluding Unity internal methods.
    /// </summary>
    private string GetDetailedStackTrace()
    {
        StackTrace unityStackTrace = new StackTrace(true);
        StackFrame[] frames = unityStackTrace.GetFrames();
        
        // The guard allows three frames while the loop starts at index 3, so a three-frame stack
        // returns just the heading line.
        if (frames == null || frames.Length <= 2)
            return "No detailed stack trace available";
        
        StringBuilder stackBuilder = new StringBuilder();
        stackBuilder.AppendLine("🔍 Detailed Stack Trace (excluding tracer methods):");
        
        // Skip the first 3 frames
        for (int i = 3; i < frames.Length && i < stackTraceDepth + 3; i++)
        {
            // At most stackTraceDepth frames are examined: with depth 10, indices 3 to 12. Frames
            // filtered out below still count toward that limit.
            StackFrame frame = frames[i];
            MethodBase method = frame.GetMethod();
            
            if (method != null)
            {
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();
                
                // Skip tracer methods
                if (className != nameof(GameObjectStackTracer) && 
                    !className.StartsWith("UnityEngine.") && 
                    !className.StartsWith("UnityEditor."))
                {
                    stackBuilder.AppendLine($"  at {className}.{methodName}()");
                    
                    if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                    {
                        string shortFileName = System.IO.Path.GetFileName(fileName);
                        stackBuilder.AppendLine($"    in {shortFileName}:line {lineNumber}");
                    }
                }
            }
        }
        
        return stackBuilder.ToString();
    }
    
    /// <summary>
    /// Gets a more detailed calling component analysis.
    /// </summary>
    private string GetDetailedCallingComponent()
    {
        // Same search as GetCallingComponent, but it starts one frame later to pass this method,
        // CheckForChanges and its caller; with no match it returns a distinct text.
        StackTrace stackTrace = new StackTrace(true);
        StackFrame[] frames = stackTrace.GetFrames();
        
        if (frames == null || frames.Length <= 2)
            return "Unknown";

        // Look for the first frame that's not this script or Unity internals
        for (int i = 3; i < frames.Length; i++)
        {
            MethodBase method = frames[i].GetMethod();
            if (method?.DeclaringType != null && 
                method.DeclaringType != GetType() &&
                !method.DeclaringType.Name.StartsWith("UnityEngine.") &&
                !method.DeclaringType.Name.StartsWith("UnityEditor."))
            {
                return method.DeclaringType.Name;
            }
        }

        return "Unknown (possibly Unity internal)";
    }

    private void LogToConsole(MovementLogEntry entry)
    {
        // Cleared first because the builder is shared; otherwise each message would carry the
        // earlier ones.
        logBuilder.Clear();
        logBuilder.AppendLine($"🔍 MOVEMENT DETECTED on {gameObject.name}");
        logBuilder.AppendLine($"⏰ Time: {entry.timestamp:F3}s | Frame: {entry.frame}");
        logBuilder.AppendLine($"📍 Position: {entry.oldPosition} → {entry.newPosition}");
        
        // Rotation and scale lines depend on the current track flags, not on which change
        // triggered the entry.
        if (trackRotation)
            logBuilder.AppendLine($"🔄 Rotation: {entry.oldRotation.eulerAngles} → {entry.newRotation.eulerAngles}");
        
        if (trackScale)
            logBuilder.AppendLine($"📏 Scale: {entry.oldScale} → {entry.newScale}");
        
        logBuilder.AppendLine($"🎯 Source: {entry.movementType} | Component: {entry.componentName}");
        
        // An empty trace, as when includeStackTrace was off at logging time, leaves out the whole
        // section.
        if (includeStackTrace && !string.IsNullOrEmpty(entry.stackTrace))
        {
            logBuilder.AppendLine("📚 Stack Trace:");
            logBuilder.Append(entry.stackTrace);
        }
        
        Debug.Log(logBuilder.ToString());
    }

    private void LogToFile(MovementLogEntry entry)
    {
    }

    /// <summary>
    /// Displays debug information and movement log on screen.
    /// </summary>
    private void OnGUI()
    {
        // Draws only while both the debug display and tracing are on.
        if (!showDebugUI || !enableTracing) return;

        if (debugStyle == null)
        {
            debugStyle = new GUIStyle();
            debugStyle.fontSize = 12;
            debugStyle.normal.textColor = Color.white;
        }

        GUILayout.BeginArea(new Rect(10, 10, 600, 400));
        GUILayout.Label($"🔍 Movement Tracer - {gameObject.name}", debugStyle);
        GUILayout.Label($"Total Movements: {movementLog.Count}", debugStyle);
        
        // Fixed 600 by 400 area at the top left with a 350-high scroll view; at most maxUIEntries
        // entries are listed, newest first.
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Height(350));
        
        // Show recent movements
        foreach (var entry in movementLog.TakeLast(maxUIEntries).Reverse())
        {
            GUILayout.Label($"Frame {entry.frame}: {entry.movementType} | {entry.oldPosition} → {entry.newPosition}", debugStyle);
        }
        
        GUILayout.EndScrollView();
        GUILayout.EndArea();
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Enables or disables movement tracing at runtime.
    /// </summary>
    public void SetTracingEnabled(bool enabled)
    {
        // Enabling re-takes the baseline, so movement made while tracing was off is not logged as
        // one jump; disabling leaves the log intact.
        enableTracing = enabled;
        if (enabled)
        {
            InitializeTracking();
        }
    }

    /// <summary>
    /// Clears the movement log.
    /// </summary>
    public void ClearLog()
    {
        movementLog.Clear();
    }

    /// <summary>
    /// Gets the current movement log.
    /// </summary>
    public List<MovementLogEntry> GetMovementLog()
    {
        // Returns a new list, so callers can add or remove without touching the stored log; the
        // entry objects themselves are shared.
        return new List<MovementLogEntry>(movementLog);
    }

    /// <summary>
    /// Sets the position threshold for movement detection.
    /// </summary>
    public void SetPositionThreshold(float threshold)
    {
        positionThreshold = threshold;
    }

    /// <summary>
    /// Sets the maximum number of log entries to keep.
    /// </summary>
    public void SetMaxLogEntries(int max)
    {
        // Lowering the cap trims at once and keeps the newest entries: with 150 stored and a new
        // cap of 100, the oldest 50 are dropped.
        maxLogEntries = max;
        if (movementLog.Count > maxLogEntries)
        {
            movementLog = movementLog.TakeLast(maxLogEntries).ToList();
        }
    }

    /// <summary>
    /// Forces an immediate check for movement changes.
    /// </summary>
    public void ForceCheck()
    {
        // Runs even when tracing is off, but still obeys the track flags and thresholds, and moves
        // the baseline if it logs.
        CheckForChanges("ManualCheck");
    }

    /// <summary>
    /// Gets the current tracking state.
    /// </summary>
    public string GetTrackingState()
    {
        return $"Position: {trackPosition}, Rotation: {trackRotation}, Scale: {trackScale}, " +
               $"Animator: {trackAnimatorMoves}, Script: {trackScriptMoves}, Physics: {trackPhysicsMoves}";
    }

    #endregion

    #region Data Types

    /// <summary>
    /// A single recorded movement.
    /// </summary>
    [System.Serializable]
    public class MovementLogEntry
    {
        public float timestamp;
        public int frame;
        public Vector3 oldPosition;
        public Vector3 newPosition;
        public Quaternion oldRotation;
        public Quaternion newRotation;
        public Vector3 oldScale;
        public Vector3 newScale;
        /// <summary>
        /// Source and method joined by a dot, such as Script.Update or Animator.rootPosition.
        /// </summary>
        public string movementType;
        public string stackTrace;
        /// <summary>
        /// Calling type name, or one of the Unknown texts when none is found or component info is
        /// off.
        /// </summary>
        public string componentName;
        /// <summary>
        /// Callback that ran the check, or ManualCheck and EndOfFrame for the forced and
        /// end-of-frame paths.
        /// </summary>
        public string methodName;

        public MovementLogEntry(float time, int frame, Vector3 oldPos, Vector3 newPos, Quaternion oldRot, Quaternion newRot, Vector3 oldScl, Vector3 newScl, string type, string stack, string component, string method)
        {
            timestamp = time;
            this.frame = frame;
            oldPosition = oldPos;
            newPosition = newPos;
            oldRotation = oldRot;
            newRotation = newRot;
            oldScale = oldScl;
            newScale = newScl;
            movementType = type;
            stackTrace = stack;
            componentName = component;
            methodName = method;
        }
    }

    #endregion
}
