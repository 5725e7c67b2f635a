/*
 * Adds up to four movement-detector components to its own GameObject when Start runs, one per
 * enabled inspector flag, and hands each the shared position threshold (and the stack tracer the
 * log cap). After that it acts as a single control point: each public or context-menu method
 * checks each stored detector reference for null and forwards the call. Detectors that were
 * switched off, or not yet created because Start has not run, are therefore skipped without error.
 * The summary adds up the lengths of the detector logs, so one movement seen by several detectors
 * counts once per detector.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Ultimate movement detection system that combines multiple approaches
/// This is the most comprehensive solution for detecting who's moving your player
/// </summary>
public class UltimateMovementDetector : MonoBehaviour
{
    [Header("Detection Methods")]
    [SerializeField] private bool useEarlyDetector = true;
    [SerializeField] private bool usePropertyInterceptor = true;
    [SerializeField] private bool useStackTracer = true;
    [SerializeField] private bool useTransformDetector = true;
    
    [Header("Settings")]
    [SerializeField] private float positionThreshold = 0.001f;
    /// <summary>
    /// Only the stack tracer receives this cap; the other detectors are given no log limit from
    /// here.
    /// </summary>
    [SerializeField] private int maxLogEntries = 100;
    [SerializeField] private bool enableDebugUI = false;
    
    /// <summary>
    /// Each reference stays null when its flag is off or before Start runs; every method below
    /// null-checks before use.
    /// </summary>
    private EarlyMovementDetector earlyDetector;
    private TransformPropertyInterceptor propertyInterceptor;
    private GameObjectStackTracer stackTracer;
    private TransformMovementDetector transformDetector;
    
    private void Start()
    {
        // Setup runs in Start, not Awake, so flags and a threshold set in the inspector or by
        // another object's Awake are already in place when the detectors are created.
        SetupAllDetectors();
    }
    
    private void SetupAllDetectors()
    {
        Debug.Log($"🔍 Setting up UltimateMovementDetector on {gameObject.name}");
        
        // Setup EarlyMovementDetector
        if (useEarlyDetector)
        {
            // AddComponent attaches a new instance even if this GameObject already has one, and
            // when the object is active Unity runs the new component's Awake during this call, so
            // the Set calls that follow come after it.
            earlyDetector = gameObject.AddComponent<EarlyMovementDetector>();
            earlyDetector.SetEarlyDetectionEnabled(true);
            earlyDetector.SetPositionThreshold(positionThreshold);
            Debug.Log($"  ✅ EarlyMovementDetector added");
        }
        
        // Setup TransformPropertyInterceptor
        if (usePropertyInterceptor)
        {
            propertyInterceptor = gameObject.AddComponent<TransformPropertyInterceptor>();
            propertyInterceptor.SetInterceptionEnabled(true);
            propertyInterceptor.SetPositionThreshold(positionThreshold);
            Debug.Log($"  ✅ TransformPropertyInterceptor added");
        }
        
        // Setup GameObjectStackTracer
        if (useStackTracer)
        {
            stackTracer = gameObject.AddComponent<GameObjectStackTracer>();
            stackTracer.SetTracingEnabled(true);
            stackTracer.SetPositionThreshold(positionThreshold);
            stackTracer.SetMaxLogEntries(maxLogEntries);
            Debug.Log($"  ✅ GameObjectStackTracer added");
        }
        
        // Setup TransformMovementDetector
        if (useTransformDetector)
        {
            transformDetector = gameObject.AddComponent<TransformMovementDetector>();
            transformDetector.SetDetectionEnabled(true);
            transformDetector.SetPositionThreshold(positionThreshold);
            Debug.Log($"  ✅ TransformMovementDetector added");
        }
        
        Debug.Log($"🎯 UltimateMovementDetector setup complete!");
    }
    
    /// <summary>
    /// Force immediate check on all detectors
    /// </summary>
    [ContextMenu("Force All Checks")]
    public void ForceAllChecks()
    {
        if (earlyDetector != null)
        {
            earlyDetector.ForceCheckNow();
        }
        
        if (propertyInterceptor != null)
        {
            propertyInterceptor.ForceCheckNow();
        }
        
        if (stackTracer != null)
        {
            stackTracer.ForceCheck();
        }
        
        Debug.Log("🔍 All detectors forced to check for movement");
    }
    
    /// <summary>
    /// Clear all logs from all detectors
    /// </summary>
    [ContextMenu("Clear All Logs")]
    public void ClearAllLogs()
    {
        // Unlike ForceAllChecks, this reaches all four detector types, each only if it was created
        // at Start.
        if (earlyDetector != null)
        {
            earlyDetector.ClearLog();
        }
        
        if (propertyInterceptor != null)
        {
            propertyInterceptor.ClearLog();
        }
        
        if (stackTracer != null)
        {
            stackTracer.ClearLog();
        }
        
        if (transformDetector != null)
        {
            transformDetector.ClearLog();
        }
        
        Debug.Log("🗑️ All movement detection logs cleared!");
    }
    
    /// <summary>
    /// Print comprehensive movement detection summary
    /// </summary>
    [ContextMenu("Print Comprehensive Summary")]
    public void PrintComprehensiveSummary()
    {
        // Sum of the log lengths of every created detector; for example 3 early entries, 3
        // interceptor entries and 2 stack-tracer entries give 8, even if they describe the same
        // moves.
        int totalDetections = 0;
        
        Debug.Log($"📊 COMPREHENSIVE MOVEMENT DETECTION SUMMARY");
        Debug.Log(new string('=', 50));
        
        if (earlyDetector != null)
        {
            List<EarlyMovementDetector.EarlyMovementEntry> earlyLog = earlyDetector.GetEarlyLog();
            totalDetections += earlyLog.Count;
            Debug.Log($"🔍 Early Detector: {earlyLog.Count} detections");
            
            if (earlyLog.Count > 0)
            {
                // Element 0 of each returned list is reported as the first detection; nothing more
                // is printed for an empty log.
                var firstEarly = earlyLog[0];
                Debug.Log($"  First detection: Frame {firstEarly.frame} at {firstEarly.timestamp:F3}s");
                Debug.Log($"  Component: {firstEarly.callingComponent}");
            }
        }
        
        if (propertyInterceptor != null)
        {
            List<TransformPropertyInterceptor.PropertyInterceptionEntry> propertyLog = propertyInterceptor.GetInterceptionLog();
            totalDetections += propertyLog.Count;
            Debug.Log($"🎯 Property Interceptor: {propertyLog.Count} detections");
            
            if (propertyLog.Count > 0)
            {
                var firstProperty = propertyLog[0];
                Debug.Log($"  First detection: Frame {firstProperty.frame} at {firstProperty.timestamp:F3}s");
                Debug.Log($"  Component: {firstProperty.callingComponent}");
            }
        }
        
        if (stackTracer != null)
        {
            // The stack tracer's entries name their source in componentName, while the other three
            // use callingComponent.
            var stackLog = stackTracer.GetMovementLog();
            totalDetections += stackLog.Count;
            Debug.Log($"📚 Stack Tracer: {stackLog.Count} detections");
            
            if (stackLog.Count > 0)
            {
                var firstStack = stackLog[0];
                Debug.Log($"  First detection: Frame {firstStack.frame} at {firstStack.timestamp:F3}s");
                Debug.Log($"  Component: {firstStack.componentName}");
            }
        }

        if (transformDetector != null)
        {
            List<TransformMovementDetector.MovementDetectionEntry> transformLog = transformDetector.GetDetectionLog();
            totalDetections += transformLog.Count;
            Debug.Log($"🔄 Transform Detector: {transformLog.Count} detections");

            if (transformLog.Count > 0)
            {
                var firstTransform = transformLog[0];
                Debug.Log($"  First detection: Frame {firstTransform.frame} at {firstTransform.timestamp:F3}s");
                Debug.Log($"  Component: {firstTransform.callingComponent}");
            }
        }
        
        Debug.Log(new string('=', 50));
        Debug.Log($"📊 TOTAL DETECTIONS: {totalDetections}");
        Debug.Log($"🎯 Current Position: {transform.position}");
        Debug.Log($"🎯 Initial Position: {transform.position}");
    }
    
    /// <summary>
    /// Print detailed summary for each detector
    /// </summary>
    [ContextMenu("Print Individual Summaries")]
    public void PrintIndividualSummaries()
    {
        // The stack tracer gets no summary here, and the movement detector is summarised only by
        // its entry count.
        if (earlyDetector != null)
        {
            earlyDetector.PrintEarlyMovementSummary();
        }
        
        if (propertyInterceptor != null)
        {
            propertyInterceptor.PrintInterceptionSummary();
        }
        
        if (transformDetector != null)
        {
            List<TransformMovementDetector.MovementDetectionEntry> detectionLog = transformDetector.GetDetectionLog();
            Debug.Log($"📊 Transform Detector Summary: {detectionLog.Count} detections");
        }
    }
    
    /// <summary>
    /// Enable or disable all detection systems
    /// </summary>
    public void SetDetectionEnabled(bool enabled)
    {
        // Only switches detectors that already exist; it neither creates missing ones nor changes
        // the use flags, so a detector skipped at Start stays absent.
        if (earlyDetector != null)
        {
            earlyDetector.SetEarlyDetectionEnabled(enabled);
        }
        
        if (propertyInterceptor != null)
        {
            propertyInterceptor.SetInterceptionEnabled(enabled);
        }
        
        if (stackTracer != null)
        {
            stackTracer.SetTracingEnabled(enabled);
        }
        
        if (transformDetector != null)
        {
            transformDetector.SetDetectionEnabled(enabled);
        }
    }
    
    /// <summary>
    /// Set position threshold for all detectors
    /// </summary>
    public void SetPositionThreshold(float threshold)
    {
        // Stored first so that, if this runs before Start, SetupAllDetectors passes the new value
        // to the detectors it creates.
        positionThreshold = threshold;
        
        if (earlyDetector != null)
        {
            earlyDetector.SetPositionThreshold(threshold);
        }
        
        if (propertyInterceptor != null)
        {
            propertyInterceptor.SetPositionThreshold(threshold);
        }
        
        if (stackTracer != null)
        {
            stackTracer.SetPositionThreshold(threshold);
        }
        
        if (transformDetector != null)
        {
            transformDetector.SetPositionThreshold(threshold);
        }
    }
}
