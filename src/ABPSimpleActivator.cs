using UnityEngine;
using System.Collections;

/// <summary>
/// Sample Advanced Boss Pattern: Simple Activator
/// This pattern activates multiple GameObjects when the pattern starts
/// Demonstrates how easy it is to create and configure patterns
/// </summary>
public class ABPSimpleActivator : AdvancedBossPattern
{
    [Header("Object Configuration")]
    [SerializeField, Tooltip("List of GameObjects to activate when the pattern starts")]
    private GameObject[] objectsToActivate = new GameObject[0];

    /// <summary>
    /// This flag is tracked across start, end and interrupt, but nothing in this class reads it.
    /// </summary>
    private bool isCurrentlyActivePattern = false;

    // ========== AdvancedBossPattern overrides ==========

    /// <summary>
    /// Called when pattern starts - this is where you implement what the pattern does
    /// </summary>
    protected override void OnPatternStart()
    {
        isCurrentlyActivePattern = true;
        ActivateObjects();
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ABPSimpleActivator started - Duration: {patternDuration}s, Objects count: {objectsToActivate.Length}");
        }
    }

    /// <summary>
    /// Called when pattern ends normally
    /// </summary>
    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ABPSimpleActivator ended");
        }
    }

    /// <summary>
    /// Called when pattern is interrupted
    /// </summary>
    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ABPSimpleActivator interrupted");
        }
    }

    /// <summary>
    /// Custom coroutine for pattern execution
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Wait for pattern duration - this is the "active time" of the pattern
        yield return new WaitForSeconds(patternDuration);

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] ABPSimpleActivator completed after {patternDuration:F2}s");
        }
    }

    // ========== Custom methods ==========

    /// <summary>
    /// Activate all assigned GameObjects
    /// </summary>
    private void ActivateObjects()
    {
        if (objectsToActivate == null || objectsToActivate.Length == 0)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] No objects assigned to activate.");
            }
            return;
        }

        int activatedCount = 0;

        for (int i = 0; i < objectsToActivate.Length; i++)
        {
            if (objectsToActivate[i] != null)
            {
                // Check if parent is disabled - if so, enable parent first
                if (objectsToActivate[i].transform.parent != null && !objectsToActivate[i].transform.parent.gameObject.activeSelf)
                {
                    if (enableDebugLogs)
                    {
                        Debug.LogWarning($"[{patternName}] Parent of {objectsToActivate[i].name} is disabled! Enabling parent first.");
                    }
                    objectsToActivate[i].transform.parent.gameObject.SetActive(true);
                }
                
                // The objects are never deactivated when the pattern ends or is interrupted. They
                // stay on until something else turns them off.
                objectsToActivate[i].SetActive(true);
                activatedCount++;
                if (enableDebugLogs)
                {
                    Debug.Log($"[{patternName}] ✓ Activated GameObject: {objectsToActivate[i].name}");
                }
            }
            else if (enableDebugLogs)
            {
                Debug.LogWarning($"[{patternName}] GameObject at index {i} is null!");
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Activated {activatedCount}/{objectsToActivate.Length} objects");
        }
    }

    // ========== Public API for dynamic configuration ==========

    /// <summary>
    /// Set objects to activate at runtime
    /// </summary>
    public void SetObjectsToActivate(GameObject[] objects)
    {
        // The array is stored by reference, so later edits by the caller change what gets
        // activated. A null array is stored as an empty one.
        objectsToActivate = objects ?? new GameObject[0];
        if (enableDebugLogs)
        {
            Debug.Log($"[{patternName}] Objects to activate set to {(objects != null ? objects.Length : 0)} objects");
        }
    }

    /// <summary>
    /// Get current objects to activate
    /// </summary>
    public GameObject[] GetObjectsToActivate()
    {
        return objectsToActivate;
    }

    // ========== Debug/Info ==========

    /// <summary>
    /// Log pattern configuration
    /// </summary>
    public void LogPatternConfiguration()
    {
        LogPatternInfo();
        Debug.Log($"Objects Count: {objectsToActivate.Length}");
        for (int i = 0; i < objectsToActivate.Length; i++)
        {
            Debug.Log($"  [{i}] {(objectsToActivate[i] != null ? objectsToActivate[i].name : "NULL")}");
        }
        Debug.Log($"Pattern Duration: {patternDuration}s");
    }
}
