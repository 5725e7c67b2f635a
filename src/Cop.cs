using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// Cop that automatically disables all Target objects when enabled/present in a scene
/// </summary>
public class Cop : MonoBehaviour
{
    [Header("Scene Control Settings")]
    [SerializeField] private bool autoDisableTargets = true; // Automatically disable targets when this Cop is enabled
    [SerializeField] private bool forceDisableOnSceneLoad = true; // Force disable targets when scene loads
    
    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = true;

    void OnEnable()
    {
        // When the Cop becomes active, disable all targets
        if (autoDisableTargets)
        {
            DisableAllTargets();
        }
    }
    
    void Start()
    {
        // Additional check in Start to ensure targets are disabled
        if (forceDisableOnSceneLoad)
        {
            DisableAllTargets();
        }
    }

    void OnDisable()
    {
        // When Cop is disabled, notify targets to restart song and reset animations using a deferred approach
        NotifyThievesOfCopDisable();
    }
    
    /// <summary>
    /// Disables all Target objects in the scene
    /// </summary>
    public void DisableAllTargets()
    {
        Thief[] thieves = FindObjectsOfType<Thief>();
        
        if (showDebugLogs)
            Debug.Log($"[Cop] Found {thieves.Length} Thief(es) to disable");
        
        foreach (Thief thief in thieves)
        {
            if (thief != null && thief.gameObject.activeInHierarchy)
            {
                thief.gameObject.SetActive(false);
                
                if (showDebugLogs)
                    Debug.Log($"[Cop] Disabled Thief: {thief.gameObject.name}");
            }
        }
    }
    
    /// <summary>
    /// Disables a specific target object
    /// </summary>
    public void DisableTarget(Thief target)
    {
        if (target != null && target.gameObject.activeInHierarchy)
        {
            target.gameObject.SetActive(false);
            
            if (showDebugLogs)
                Debug.Log($"[Cop] Manually disabled Thief: {target.gameObject.name}");
        }
    }
    
    /// <summary>
    /// Re-enables all Target objects (useful for testing or special cases)
    /// </summary>
    public void EnableAllTargets()
    {
        Thief[] thieves = FindObjectsOfType<Thief>();
        
        foreach (Thief thief in thieves)
        {
            if (thief != null && !thief.gameObject.activeInHierarchy)
            {
                thief.gameObject.SetActive(true);
                
                if (showDebugLogs)
                    Debug.Log($"[Cop] Enabled Thief: {thief.gameObject.name}");
            }
        }
    }
    
    /// <summary>
    /// Notifies all thieves (including disabled ones) that the Cop has been disabled
    /// </summary>
    private void NotifyThievesOfCopDisable()
    {
        // Find all thieves including disabled ones
        Thief[] allThieves = FindObjectsOfType<Thief>(true);
        
        if (showDebugLogs)
            Debug.Log($"[Cop] Notifying {allThieves.Length} Thief(es) of Cop disable");
        
        foreach (Thief thief in allThieves)
        {
            if (thief != null)
            {
                thief.OnCopDisabled();
            }
        }
    }
}
