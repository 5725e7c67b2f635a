/*
 * Adds a GameObjectStackTracer component to this object and copies its own inspector settings onto
 * that component's private fields by reflection. It then forwards toggle, log and check calls to
 * that component. Setup runs in Start when enableOnStart is set, or whenever SetupStackTracer is
 * called. UpdateSettings, and OnValidate during play, push changed settings again.
 */
using UnityEngine;

/// <summary>
/// Utility script to quickly add stack tracing to any GameObject.
/// Attach this to any GameObject you want to track or use AddStackTracer() in code.
/// </summary>
public class QuickStackTracer : MonoBehaviour
{
    [Header("Quick Setup")]
    [SerializeField] private bool enableOnStart = true;
    [SerializeField] private float positionThreshold = 0.001f;
    [SerializeField] private int maxLogEntries = 50;
    [SerializeField] private bool showDebugUI = false;
    
    [Header("What to Track")]
    [SerializeField] private bool trackPosition = true;
    [SerializeField] private bool trackRotation = false;
    [SerializeField] private bool trackScale = false;
    [SerializeField] private bool trackAnimatorMoves = true;
    [SerializeField] private bool trackScriptMoves = true;
    [SerializeField] private bool trackPhysicsMoves = true;
    
    /// <summary>
    /// Null until SetupStackTracer runs; while it is null, every forwarding method does nothing or
    /// returns an empty result.
    /// </summary>
    private GameObjectStackTracer stackTracer;
    
    private void Start()
    {
        if (enableOnStart)
        {
            SetupStackTracer();
        }
    }
    
    public void SetupStackTracer()
    {
        if (stackTracer != null)
        {
            // The tracer made by an earlier call is removed at once, so calling setup again
            // replaces it rather than adding a second one.
            DestroyImmediate(stackTracer);
        }
        
        stackTracer = gameObject.AddComponent<GameObjectStackTracer>();
        ConfigureTracer();
        
        Debug.Log($"🔍 QuickStackTracer setup complete for {gameObject.name}");
    }
    
    private void ConfigureTracer()
    {
        if (stackTracer == null) return;
        
        // Use reflection to set private fields (since they're serialized)
        SetPrivateField("enableTracing", true);
        // Together with the line above, this forces tracing and console logging on in every call,
        // so UpdateSettings and OnValidate write enableTracing as true again.
        SetPrivateField("logToConsole", true);
        SetPrivateField("showDebugUI", showDebugUI);
        SetPrivateField("positionThreshold", positionThreshold);
        SetPrivateField("maxLogEntries", maxLogEntries);
        SetPrivateField("trackPosition", trackPosition);
        SetPrivateField("trackRotation", trackRotation);
        SetPrivateField("trackScale", trackScale);
        SetPrivateField("trackAnimatorMoves", trackAnimatorMoves);
        SetPrivateField("trackScriptMoves", trackScriptMoves);
        SetPrivateField("trackPhysicsMoves", trackPhysicsMoves);
    }
    
    private void SetPrivateField(string fieldName, object value)
    {
        if (stackTracer == null) return;
        
        // Looks up the name exactly among non-public instance fields; a renamed or missing field
        // returns null and is skipped without any message.
        var field = typeof(GameObjectStackTracer).GetField(fieldName, 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        
        if (field != null)
        {
            // SetValue throws ArgumentException if the boxed value's type does not fit the field,
            // for example an int passed for a float field.
            field.SetValue(stackTracer, value);
        }
    }
    
    /// <summary>
    /// Toggle tracing on/off
    /// </summary>
    public void SetTracingEnabled(bool enabled)
    {
        if (stackTracer != null)
        {
            stackTracer.SetTracingEnabled(enabled);
        }
    }
    
    /// <summary>
    /// Clear the tracing log
    /// </summary>
    public void ClearLog()
    {
        if (stackTracer != null)
        {
            stackTracer.ClearLog();
        }
    }
    
    /// <summary>
    /// Get the current movement log
    /// </summary>
    public System.Collections.Generic.List<GameObjectStackTracer.MovementLogEntry> GetMovementLog()
    {
        // Returns a new empty list rather than null when no tracer exists.
        return stackTracer?.GetMovementLog() ?? new System.Collections.Generic.List<GameObjectStackTracer.MovementLogEntry>();
    }
    
    /// <summary>
    /// Force a manual check of current movements
    /// </summary>
    public void ForceCheck()
    {
        if (stackTracer != null)
        {
            stackTracer.ForceCheck();
        }
    }
    
    /// <summary>
    /// Update tracing settings at runtime
    /// </summary>
    public void UpdateSettings(float newThreshold, int newMaxEntries, bool newShowUI)
    {
        positionThreshold = newThreshold;
        maxLogEntries = newMaxEntries;
        showDebugUI = newShowUI;
        
        if (stackTracer != null)
        {
            // ConfigureTracer then writes these same values again by reflection, along with the
            // other inspector flags.
            stackTracer.SetPositionThreshold(newThreshold);
            stackTracer.SetMaxLogEntries(newMaxEntries);
            ConfigureTracer();
        }
    }
    
    // Editor helper to update settings when values change
    private void OnValidate()
    {
        // OnValidate also runs in edit mode whenever inspector values change; this guard limits
        // reconfiguration to play mode with a live tracer.
        if (Application.isPlaying && stackTracer != null)
        {
            ConfigureTracer();
        }
    }
}
