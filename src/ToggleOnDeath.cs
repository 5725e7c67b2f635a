/*
 * When this object is destroyed during play, flips the active state of one assigned GameObject,
 * turning an active target inactive and an inactive one active. An unassigned target is skipped,
 * with a warning only when debug logging is on.
 */
using UnityEngine;

public class ToggleOnDeath : MonoBehaviour
{
    [Header("Target Object")]
    [Tooltip("The GameObject that will have its active state toggled when this object is destroyed")]
    [SerializeField]
    private GameObject targetObject;
    
    [Header("Debug")]
    [SerializeField]
    private bool showDebugLog = false;
    
    private void OnDestroy()
    {
        // Destruction outside play mode, such as in the editor, leaves the target untouched.
        if (!Application.isPlaying) return;
        
        if (targetObject == null)
        {
            if (showDebugLog)
            {
                Debug.LogWarning($"ToggleOnDeath: Target object is not assigned on {gameObject.name}");
            }
            return;
        }
        
        // Toggle the active state of the target object
        // If it's active, make it inactive, and vice versa
        targetObject.SetActive(!targetObject.activeSelf);
        
        if (showDebugLog)
        {
            // activeSelf is read after the flip, so the log shows the new state.
            Debug.Log($"ToggleOnDeath: Toggled {targetObject.name} to {(targetObject.activeSelf ? "active" : "inactive")} on destruction of {gameObject.name}");
        }
    }
}
