using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 🎯 Utility class for easy stack tracer integration across multiple GameObjects
/// Provides batch operations and easy management of stack tracing components
/// </summary>
public static class StackTracerIntegration
{
    /// <summary>
    /// 🔗 Add stack tracing to a single GameObject
    /// </summary>
    /// <param name="gameObject">Target GameObject</param>
    /// <param name="enableUI">	Whether to show UI overlay</param>
    public static QuickStackTracer AddStackTracing(GameObject gameObject, bool enableUI = false)
    {
        // Returns null for a null target, so batch callers can receive arrays containing null
        // entries.
        if (gameObject == null)
        {
            Debug.LogError("Cannot add stack tracing to null GameObject");
            return null;
        }
        
        // 🔍 Check if already has stack tracer
        var existingTracer = gameObject.GetComponent<QuickStackTracer>();
        // An existing tracer is returned unchanged, so settings passed to the overload are then
        // applied to it on top of its current ones.
        if (existingTracer != null)
        {
            Debug.LogWarning($"GameObject {gameObject.name} already has a QuickStackTracer component");
            return existingTracer;
        }
        
        // 🚀 Add and setup stack tracer
        var tracer = gameObject.AddComponent<QuickStackTracer>();
        // The overlay flag has no setter of its own; setup passes this serialized field on
        SetTracerField(tracer, "showDebugUI", enableUI);
        tracer.SetupStackTracer(); // 🎯 Public method that triggers all the setup
        
        Debug.Log($"✅ Added stack tracing to {gameObject.name}");
        return tracer;
    }
    
    /// <summary>
    ///  Add stack tracing with custom settings
    /// </summary>
    /// <param name="gameObject">Target GameObject</param>
    /// <param name="positionThreshold">Position change threshold</param>
    /// <param name="maxLogEntries">Maximum log entries</param>
    /// <param name="trackRotation">Whether to track rotation</param>
    /// <param name="trackScale">Whether to track scale</param>
    /// <param name="enableUI">Whether to show UI overlay</param>
    public static QuickStackTracer AddStackTracing(GameObject gameObject, 
        float positionThreshold = 0.001f, 
        int maxLogEntries = 100, 
        bool trackRotation = false, 
        bool trackScale = false, 
        bool enableUI = false)
    {
        // Calls the two-argument overload because only gameObject and enableUI are passed
        // positionally with a bool.
        var tracer = AddStackTracing(gameObject, enableUI);
        if (tracer != null)
        {
            // Rotation and scale have no setter; UpdateSettings passes these serialized fields on
            SetTracerField(tracer, "trackRotation", trackRotation);
            SetTracerField(tracer, "trackScale", trackScale);
            // 🎯 Update settings using public method
            tracer.UpdateSettings(positionThreshold, maxLogEntries, enableUI);
        }
        return tracer;
    }

    private static void SetTracerField(QuickStackTracer tracer, string fieldName, bool value)
    {
        typeof(QuickStackTracer).GetField(fieldName,
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(tracer, value);
    }
    
    /// <summary>
    ///  Add stack tracing to multiple GameObjects by tag
    /// </summary>
    /// <param name="tag">GameObject tag</param>
    /// <param name="enableUI">Whether to show UI overlay</param>
    public static QuickStackTracer[] AddStackTracingToTaggedObjects(string tag, bool enableUI = false)
    {
        // Throws if the tag is not defined in the project; finds only active objects.
        GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
        QuickStackTracer[] tracers = new QuickStackTracer[objects.Length];
        
        for (int i = 0; i < objects.Length; i++)
        {
            tracers[i] = AddStackTracing(objects[i], enableUI);
        }
        
        Debug.Log($"✅ Added stack tracing to {objects.Length} objects with tag '{tag}'");
        return tracers;
    }
    
    /// <summary>
    ///  Add stack tracing to multiple GameObjects by component type
    /// </summary>
    /// <param name="enableUI">Whether to show UI overlay</param>
    public static QuickStackTracer[] AddStackTracingToComponents<T>(bool enableUI = false) where T : Component
    {
        // Several components of type T on one object give duplicate entries in the result, each
        // pointing to the same tracer.
        T[] components = Object.FindObjectsOfType<T>();
        QuickStackTracer[] tracers = new QuickStackTracer[components.Length];
        
        for (int i = 0; i < components.Length; i++)
        {
            tracers[i] = AddStackTracing(components[i].gameObject, enableUI);
        }
        
        Debug.Log($"✅ Added stack tracing to {components.Length} objects with component {typeof(T).Name}");
        return tracers;
    }
    
    /// <summary>
    ///  Remove stack tracing from a GameObject
    /// </summary>
    /// <param name="gameObject">Target GameObject</param>
    public static bool RemoveStackTracing(GameObject gameObject)
    {
        if (gameObject == null) return false;
        
        var quickTracer = gameObject.GetComponent<QuickStackTracer>();
        var stackTracer = gameObject.GetComponent<GameObjectStackTracer>();
        
        bool removed = false;
        
        if (quickTracer != null)
        {
            // DestroyImmediate removes the component at once, so a following GetComponent no
            // longer sees it within the same frame.
            Object.DestroyImmediate(quickTracer);
            removed = true;
        }
        
        // Both tracer types are removed if present; true means at least one was found.
        if (stackTracer != null)
        {
            Object.DestroyImmediate(stackTracer);
            removed = true;
        }
        
        if (removed)
        {
            Debug.Log($"✅ Removed stack tracing from {gameObject.name}");
        }
        
        return removed;
    }
    
    /// <summary>
    ///  Get all active stack tracers in the scene
    /// </summary>
    public static QuickStackTracer[] GetAllStackTracers()
    {
        // Only active QuickStackTracer components are returned; GameObjectStackTracer is never
        // included in these batch operations.
        return Object.FindObjectsOfType<QuickStackTracer>();
    }
    
    /// <summary>
    ///  Enable/disable all stack tracers
    /// </summary>
    /// <param name="enabled">Whether to enable all tracers</param>
    public static void SetAllTracersEnabled(bool enabled)
    {
        var tracers = GetAllStackTracers();
        foreach (var tracer in tracers)
        {
            tracer.SetTracingEnabled(enabled);
        }
        
        Debug.Log($"✅ {(enabled ? "Enabled" : "Disabled")} {tracers.Length} stack tracers");
    }
    
    /// <summary>
    ///  Clear logs from all stack tracers
    /// </summary>
    public static void ClearAllLogs()
    {
        var tracers = GetAllStackTracers();
        foreach (var tracer in tracers)
        {
            tracer.ClearLog();
        }
        
        Debug.Log($"✅ Cleared logs from {tracers.Length} stack tracers");
    }
    
    /// <summary>
    ///  Get total movement count across all tracers
    /// </summary>
    public static int GetTotalMovementCount()
    {
        var tracers = GetAllStackTracers();
        int total = 0;
        
        foreach (var tracer in tracers)
        {
            total += tracer.GetMovementLog().Count;
        }
        
        return total;
    }
    
    /// <summary>
    ///  Print summary statistics for all tracers
    /// </summary>
    public static void PrintSummaryStatistics()
    {
        var tracers = GetAllStackTracers();
        Debug.Log($"📊 Stack Tracer Summary Statistics:");
        Debug.Log($"  Active tracers: {tracers.Length}");
        // Searches the scene a second time, so the total may differ from the listed tracers if the
        // scene changed in between.
        Debug.Log($"  Total movements logged: {GetTotalMovementCount()}");
        
        foreach (var tracer in tracers)
        {
            var log = tracer.GetMovementLog();
            // Tracers with empty logs are counted above but get no line of their own.
            if (log.Count > 0)
            {
                var first = log[0];
                var last = log[log.Count - 1];
                Debug.Log($"  {tracer.gameObject.name}: {log.Count} movements, " +
                         $"first at {first.timestamp:F3}s, last at {last.timestamp:F3}s");
            }
        }
    }
}

/// <summary>
/// 🎯 MonoBehaviour for easy stack tracer setup in Unity Editor
/// Can be added to any GameObject to automatically set up stack tracing
/// </summary>
public class StackTracerIntegrationHelper : MonoBehaviour
{
    [Header("Quick Setup")]
    [SerializeField] private bool addOnStart = false;
    [SerializeField] private float positionThreshold = 0.001f;
    [SerializeField] private int maxLogEntries = 100;
    [SerializeField] private bool enableUI = false;
    
    [Header("Batch Operations")]
    [SerializeField] private string targetTag = "Player";
    [SerializeField] private bool addToTaggedObjects = false;
    
    void Start()
    {
        if (addOnStart)
        {
            AddTracingToSelf();
        }
        
        if (addToTaggedObjects)
        {
            AddTracingToTaggedObjects();
        }
    }
    
    /// <summary>
    /// 🎯 Add stack tracing to this GameObject using inspector settings
    /// </summary>
    [ContextMenu("Add Tracing to Self")]
    public void AddTracingToSelf()
    {
        StackTracerIntegration.AddStackTracing(
            gameObject, 
            positionThreshold, 
            maxLogEntries, 
            false, // trackRotation
            false, // trackScale
            enableUI
        );
    }
    
    /// <summary>
    /// 🎯 Add stack tracing to objects with target tag
    /// </summary>
    [ContextMenu("Add Tracing to Tagged Objects")]
    public void AddTracingToTaggedObjects()
    {
        StackTracerIntegration.AddStackTracingToTaggedObjects(targetTag, enableUI);
    }
    
    /// <summary>
    /// 🎯 Remove stack tracing from all objects
    /// </summary>
    [ContextMenu("Remove All Tracing")]
    public void RemoveAllTracing()
    {
        // Removal goes through each tracer's object, so objects holding only a
        // GameObjectStackTracer are not reached.
        var tracers = StackTracerIntegration.GetAllStackTracers();
        foreach (var tracer in tracers)
        {
            StackTracerIntegration.RemoveStackTracing(tracer.gameObject);
        }
    }
    
    /// <summary>
    /// 🎯 Print summary statistics
    /// </summary>
    [ContextMenu("Print Summary Statistics")]
    public void PrintSummaryStatistics()
    {
        StackTracerIntegration.PrintSummaryStatistics();
    }
}
