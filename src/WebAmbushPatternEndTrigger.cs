using UnityEngine;

/// <summary>
/// Trigger component that calls EndPatternManually() on the ABPWebAmbushPattern.
/// Attach this to a GameObject (e.g., child of boss or a trigger zone) and call TriggerEndPattern() 
/// from button clicks, animation events, or other triggers.
/// </summary>
public class WebAmbushPatternEndTrigger : MonoBehaviour
{
    [Header("Pattern Reference")]
    [Tooltip("Direct reference to the ABPWebAmbushPattern. If not set, will search for it.")]
    [SerializeField] private ABPWebAmbushPattern webAmbushPattern;
    
    [Header("Search Options")]
    [Tooltip("If pattern reference is not set, search in children of this GameObject")]
    [SerializeField] private bool searchInChildren = false;
    [Tooltip("If pattern reference is not set, search in parent of this GameObject")]
    [SerializeField] private bool searchInParent = false;
    [Tooltip("If pattern reference is not set, search in entire scene")]
    [SerializeField] private bool searchInScene = true;
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    void Start()
    {
        // Only searches when nothing was assigned in the inspector.
        if (webAmbushPattern == null)
        {
            FindPattern();
        }
    }
    
    /// <summary>
    /// Find the ABPWebAmbushPattern using the configured search method.
    /// </summary>
    void FindPattern()
    {
        // Searches run in order children, parent, scene, and stop at the first match, so an
        // earlier option wins over a later one.
        if (searchInChildren)
        {
            webAmbushPattern = GetComponentInChildren<ABPWebAmbushPattern>();
            if (webAmbushPattern != null)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"[WebAmbushPatternEndTrigger] Found pattern in children: {webAmbushPattern.name}");
                }
                return;
            }
        }
        
        if (searchInParent)
        {
            webAmbushPattern = GetComponentInParent<ABPWebAmbushPattern>();
            if (webAmbushPattern != null)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"[WebAmbushPatternEndTrigger] Found pattern in parent: {webAmbushPattern.name}");
                }
                return;
            }
        }
        
        if (searchInScene)
        {
            // Returns an arbitrary active instance when several exist, and is costly, so the scene
            // search is best left as a fallback.
            webAmbushPattern = FindObjectOfType<ABPWebAmbushPattern>();
            if (webAmbushPattern != null)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"[WebAmbushPatternEndTrigger] Found pattern in scene: {webAmbushPattern.name}");
                }
                return;
            }
        }
        
        // With logs off, a failed search is silent here; TriggerEndPattern still reports the
        // error.
        if (enableDebugLogs)
        {
            Debug.LogWarning("[WebAmbushPatternEndTrigger] Could not find ABPWebAmbushPattern! Make sure to assign it or enable search options.");
        }
    }
    
    /// <summary>
    /// Trigger EndPatternManually() on the ABPWebAmbushPattern.
    /// Call this from button clicks, animation events, or other triggers.
    /// </summary>
    public void TriggerEndPattern()
    {
        if (webAmbushPattern == null)
        {
            // Retried lazily so a pattern spawned after Start can still be found on first use.
            FindPattern(); // Try to find again
        }
        
        if (webAmbushPattern == null)
        {
            Debug.LogError("[WebAmbushPatternEndTrigger] Cannot trigger end pattern - ABPWebAmbushPattern not found!");
            return;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[WebAmbushPatternEndTrigger] Triggering EndPatternManually() on {webAmbushPattern.name}");
        }
        
        webAmbushPattern.EndPatternManually();
    }
    
    /// <summary>
    /// Manually set the pattern reference (useful if you want to assign it at runtime).
    /// </summary>
    public void SetPattern(ABPWebAmbushPattern pattern)
    {
        // Null is accepted here; the next TriggerEndPattern call will then search again.
        webAmbushPattern = pattern;
        if (enableDebugLogs)
        {
            Debug.Log($"[WebAmbushPatternEndTrigger] Pattern reference set to: {(pattern != null ? pattern.name : "null")}");
        }
    }
}
