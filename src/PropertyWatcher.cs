/*
 * Checks this object's transform once per frame and records changes in position, rotation or scale
 * into a bounded in-memory list, optionally writing each one to the console. PropertyMonitoring
 * compares the current values with the last recorded ones and calls LogPropertyChange. That method
 * captures a filtered stack trace and the first non-excluded calling class, appends the entry,
 * drops the oldest entry when the limit is passed, and logs it. Public methods let other code
 * toggle watching, change the threshold, read a copy of the log or run a position check on demand.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Comprehensive property watcher with detailed stack trace logging for debugging
/// </summary>
public class PropertyWatcher : MonoBehaviour
{
    [Header("Property Watching")]
    [SerializeField] private bool enableWatching = true;
    /// <summary>
    /// Distance in world units, used for both position and local scale; rotation uses a fixed 0.1
    /// degree limit instead.
    /// </summary>
    [SerializeField] private float positionThreshold = 0.001f;
    [SerializeField] private bool logToConsole = true;
    /// <summary>
    /// Once the list passes this size, one oldest entry is dropped per addition; at zero or below,
    /// the list is empty again after every add.
    /// </summary>
    [SerializeField] private int maxLogEntries = 50;

    [System.Serializable]
    public class PropertyChangeEntry
    {
        public float timestamp;
        public int frame;
        public Vector3 oldPosition;
        public Vector3 newPosition;
        public string propertyName;
        public string stackTrace;
        public string callingComponent;

        public PropertyChangeEntry(float time, int frame, Vector3 oldPos, Vector3 newPos, string property, string stack, string component)
        {
            this.timestamp = time;
            this.frame = frame;
            this.oldPosition = oldPos;
            this.newPosition = newPos;
            this.propertyName = property;
            this.stackTrace = stack;
            this.callingComponent = component;
        }
    }

    private List<PropertyChangeEntry> propertyLog = new List<PropertyChangeEntry>();
    /// <summary>
    /// The baselines change only when a change is logged, so slow drift builds up until it crosses
    /// the threshold. For example, 0.0005 per frame with a threshold of 0.001 is logged every third
    /// frame.
    /// </summary>
    private Vector3 lastPosition;
    private Quaternion lastRotation;
    private Vector3 lastScale;

    void Start()
    {
        // The baselines and the monitor start only if watching is on at Start; turning it on later
        // through SetWatchingEnabled starts no coroutine.
        if (enableWatching)
        {
            // Initialize with current values
            lastPosition = transform.position;
            lastRotation = transform.rotation;
            lastScale = transform.localScale;

            // Start monitoring
            StartCoroutine(PropertyMonitoring());
        }
    }

    private System.Collections.IEnumerator PropertyMonitoring()
    {
        while (enableWatching)
        {
            // Because values are compared after the frame's updates, several moves within one
            // frame produce a single entry.
            yield return new WaitForEndOfFrame();

            // Check position changes
            if (Vector3.Distance(transform.position, lastPosition) > positionThreshold)
            {
                LogPropertyChange("position", lastPosition, transform.position);
                lastPosition = transform.position;
            }

            // Check rotation changes
            if (Quaternion.Angle(transform.rotation, lastRotation) > 0.1f)
            {
                LogPropertyChange("rotation", lastPosition, transform.position);
                lastRotation = transform.rotation;
            }

            // Check scale changes
            if (Vector3.Distance(transform.localScale, lastScale) > positionThreshold)
            {
                LogPropertyChange("scale", lastPosition, transform.position);
                lastScale = transform.localScale;
            }
        }
    }

    private void LogPropertyChange(string propertyName, Vector3 oldPos, Vector3 newPos)
    {
        string stackTrace = GetDetailedStackTrace();
        string callingComponent = GetDetailedCallingComponent();

        PropertyChangeEntry entry = new PropertyChangeEntry(
            Time.time,
            Time.frameCount,
            oldPos,
            newPos,
            propertyName,
            stackTrace,
            callingComponent
        );

        // The entry is appended before trimming, so the list briefly holds maxLogEntries + 1
        // items.
        propertyLog.Add(entry);

        // Keep log size manageable
        if (propertyLog.Count > maxLogEntries)
        {
            propertyLog.RemoveAt(0);
        }

        if (logToConsole)
        {
            LogToConsole(entry);
        }
    }

    private string GetDetailedStackTrace()
    {
        // Passing true requests file and line data, which is filled in only when debug symbols are
        // available.
        System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(true);
        System.Diagnostics.StackFrame[] frames = stackTrace.GetFrames();

        if (frames == null || frames.Length <= 2)
        {
            return "No stack trace available";
        }

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.AppendLine("🔍 Property Change Stack Trace:");

        for (int i = 2; i < frames.Length && i < 15; i++) // Skip first 2 frames (this method + LogPropertyChange)
        {
            System.Diagnostics.StackFrame frame = frames[i];
            System.Reflection.MethodBase method = frame.GetMethod();

            if (method != null)
            {
                string className = method.DeclaringType?.Name ?? "Unknown";
                string methodName = method.Name;
                string fileName = frame.GetFileName();
                int lineNumber = frame.GetFileLineNumber();

                // Skip framework/internal frames
                if (!className.Equals("PropertyWatcher") &&
                    !className.Equals("TransformMovementDetector") &&
                    !className.Equals("GameObjectStackTracer") &&
                    !className.StartsWith("UnityEngine.") &&
                    !className.StartsWith("UnityEditor."))
                {

                    // Only frames from classes outside the watcher and the named helper types are
                    // written, and only up to frame index 14, so at most 13 calls are listed.
                    sb.AppendLine($"  at {className}.{methodName}()");

                    if (!string.IsNullOrEmpty(fileName) && lineNumber > 0)
                    {
                        // Keeps only the file name, not its directory.
                        string relativePath = System.IO.Path.GetFileName(fileName);
                        sb.AppendLine($"    in {relativePath}:line {lineNumber}");
                    }
                }
            }
        }

        return sb.ToString();
    }

    private string GetDetailedCallingComponent()
    {
        // Takes its own stack trace, so frame indices here count from this method rather than from
        // GetDetailedStackTrace.
        System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(true);
        System.Diagnostics.StackFrame[] frames = stackTrace.GetFrames();

        if (frames == null || frames.Length <= 2)
        {
            return "Unknown";
        }

        // Find the first meaningful calling component
        for (int i = 2; i < frames.Length; i++)
        {
            System.Reflection.MethodBase method = frames[i].GetMethod();
            if (method?.DeclaringType != null &&
                method.DeclaringType != this.GetType() &&
                method.DeclaringType.Name != "GameObjectStackTracer" &&
                method.DeclaringType.Name != "TransformMovementDetector" &&
                !method.DeclaringType.Name.StartsWith("UnityEngine.") &&
                !method.DeclaringType.Name.StartsWith("UnityEditor."))
            {
                // Returns the first declaring type that passes the filter, walking outward from
                // the caller.
                return method.DeclaringType.Name;
            }
        }

        // Reached when every frame has been filtered out.
        return "Unknown (possibly Unity internal)";
    }

    private void LogToConsole(PropertyChangeEntry entry)
    {
        System.Text.StringBuilder message = new System.Text.StringBuilder();
        message.AppendLine($"🎯 PROPERTY CHANGE DETECTED on {gameObject.name}");
        message.AppendLine($"⏰ Time: {entry.timestamp:F3}s | Frame: {entry.frame}");
        message.AppendLine($"📍 Position: {entry.oldPosition} → {entry.newPosition}");
        message.AppendLine($"🔧 Property: {entry.propertyName}");
        message.AppendLine($"🎯 Calling Component: {entry.callingComponent}");
        message.AppendLine(entry.stackTrace);

        Debug.Log(message.ToString());
    }

    /// <summary>
    /// Enable or disable property watching
    /// </summary>
    public void SetWatchingEnabled(bool enabled)
    {
        enableWatching = enabled;
    }

    /// <summary>
    /// Clear the property change log
    /// </summary>
    public void ClearLog()
    {
        propertyLog.Clear();
    }

    /// <summary>
    /// Get the current property change log
    /// </summary>
    public List<PropertyChangeEntry> GetPropertyLog()
    {
        // A new list is returned, so callers can't change the stored log's size or order, though
        // the entry objects are shared.
        return new List<PropertyChangeEntry>(propertyLog);
    }

    /// <summary>
    /// Force a position threshold update
    /// </summary>
    public void SetPositionThreshold(float threshold)
    {
        positionThreshold = threshold;
    }

    /// <summary>
    /// Check if position has changed since last check
    /// </summary>
    public bool HasPositionChanged()
    {
        // Compares against the same baseline the monitor keeps, so only movement that has not yet
        // been logged counts.
        return Vector3.Distance(transform.position, lastPosition) > positionThreshold;
    }

    /// <summary>
    /// Log a position change if the position has moved since last check
    /// </summary>
    public void LogMovementDetection(string method)
    {
        // Logs and resets the baseline just as the per-frame check does, so the monitor will not
        // log this movement again.
        if (HasPositionChanged())
        {
            LogPropertyChange("position", lastPosition, transform.position);
            lastPosition = transform.position;
        }
    }
}
