/*
 * Attaches up to three movement-tracking components to its own GameObject when the scene starts,
 * then acts as one control point for them. Start calls SetupDetectionMethods, which adds each
 * enabled component with AddComponent and passes it the shared threshold. The three toggles are
 * read only at that moment. After that, every public and context-menu method forwards to whichever
 * component references are non-null, so calls made before Start reach none of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class AdvancedMovementDetector : MonoBehaviour
{
    [Header("Detection Methods")]
    [SerializeField] private bool useStackTracer = true;
    [SerializeField] private bool useTransformDetector = true;
    [SerializeField] private bool usePropertyWatcher = true;
    
    [Header("Settings")]
    [SerializeField] private float positionThreshold = 0.001f;
    [SerializeField] private int maxLogEntries = 100;
    [SerializeField] private bool enableDebugUI = false;
    
    /// <summary>
    /// These stay null when the matching toggle is off or before Start has run, and every method
    /// below checks them before use.
    /// </summary>
    private GameObjectStackTracer stackTracer;
    private TransformMovementDetector transformDetector;
    private PropertyWatcher propertyWatcher;
    
    void Start()
    {
        SetupDetectionMethods();
    }
    
    void SetupDetectionMethods()
    {
        // Setup stack tracer
        if (useStackTracer)
        {
            // AddComponent attaches a new instance on each call, so this setup runs from Start
            // only.
            stackTracer = gameObject.AddComponent<GameObjectStackTracer>();
            stackTracer.SetTracingEnabled(true);
            stackTracer.SetPositionThreshold(positionThreshold);
            // maxLogEntries goes only to the stack tracer; the other two components receive just
            // the enabled flag and the threshold.
            stackTracer.SetMaxLogEntries(maxLogEntries);
        }
        
        // Setup transform detector
        if (useTransformDetector)
        {
            transformDetector = gameObject.AddComponent<TransformMovementDetector>();
            transformDetector.SetDetectionEnabled(true);
            transformDetector.SetPositionThreshold(positionThreshold);
        }
        
        // Setup property watcher
        if (usePropertyWatcher)
        {
            propertyWatcher = gameObject.AddComponent<PropertyWatcher>();
            propertyWatcher.SetWatchingEnabled(true);
            propertyWatcher.SetPositionThreshold(positionThreshold);
        }
        
        Debug.Log($"🔍 AdvancedMovementDetector setup complete for {gameObject.name}");
        Debug.Log($"  Stack Tracer: {(useStackTracer ? "ON" : "OFF")}");
        Debug.Log($"  Transform Detector: {(useTransformDetector ? "ON" : "OFF")}");
        Debug.Log($"  Property Watcher: {(usePropertyWatcher ? "ON" : "OFF")}");
    }
    
    [ContextMenu("Force Detection Check")]
    public void ForceDetectionCheck()
    {
        // Only the stack tracer gets a forced check. The transform detector writes an entry
        // labelled ManualCheck only when it reports a changed position, and the property watcher
        // is not consulted.
        if (stackTracer != null)
        {
            stackTracer.ForceCheck();
        }
        
        if (transformDetector != null && transformDetector.HasPositionChanged())
        {
            transformDetector.LogMovementDetection("ManualCheck");
        }
    }
    
    [ContextMenu("Clear All Logs")]
    public void ClearAllLogs()
    {
        if (stackTracer != null)
        {
            stackTracer.ClearLog();
        }
        
        if (transformDetector != null)
        {
            transformDetector.ClearLog();
        }
        
        if (propertyWatcher != null)
        {
            propertyWatcher.ClearLog();
        }
        
        Debug.Log("🗑️ All movement detection logs cleared!");
    }
    
    [ContextMenu("Print Detection Summary")]
    public void PrintDetectionSummary()
    {
        // A detector that was never created is skipped entirely, so it adds nothing to the total
        // and prints no line.
        int totalDetections = 0;
        
        if (stackTracer != null)
        {
            var log = stackTracer.GetMovementLog();
            totalDetections += log.Count;
            Debug.Log($"📊 Stack Tracer: {log.Count} detections");
        }
        
        if (transformDetector != null)
        {
            var log = transformDetector.GetDetectionLog();
            totalDetections += log.Count;
            Debug.Log($"📊 Transform Detector: {log.Count} detections");
        }
        
        if (propertyWatcher != null)
        {
            var log = propertyWatcher.GetPropertyLog();
            totalDetections += log.Count;
            Debug.Log($"📊 Property Watcher: {log.Count} detections");
        }
        
        Debug.Log($"📊 Total Detections: {totalDetections}");
    }
    
    /// <summary>
    /// This toggles only components that already exist; it cannot create one whose toggle was off
    /// at Start, and a call made before Start has no effect.
    /// </summary>
    public void SetDetectionEnabled(bool enabled)
    {
        if (stackTracer != null)
            stackTracer.SetTracingEnabled(enabled);
        
        if (transformDetector != null)
            transformDetector.SetDetectionEnabled(enabled);
        
        if (propertyWatcher != null)
            propertyWatcher.SetWatchingEnabled(enabled);
    }
    
    public void SetPositionThreshold(float threshold)
    {
        // Storing the value first means a call made before Start still takes effect, because
        // SetupDetectionMethods reads this field when it configures each component.
        positionThreshold = threshold;
        
        if (stackTracer != null)
            stackTracer.SetPositionThreshold(threshold);
        
        if (transformDetector != null)
            transformDetector.SetPositionThreshold(threshold);
        
        if (propertyWatcher != null)
            propertyWatcher.SetPositionThreshold(threshold);
    }
}
