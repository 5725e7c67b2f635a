using UnityEngine;

/// <summary>
/// Keeps this object on the position of the object named targetName every frame.
/// </summary>
public class DualShootingStarPlayerFollower : MonoBehaviour
{
    [Header("Target Finding")]
    [Tooltip("Name of the object to follow")]
    [SerializeField] private string targetName = "Formation"; // Name of the object to follow
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    private Transform targetTransform;
    
    private void OnEnable()
    {
        // Try to find target when enabled
        FindTarget();
        
        // Snap to target position immediately when enabled
        if (targetTransform != null)
        {
            // Snaps on enable so the first frame isn't drawn at a stale position.
            transform.position = targetTransform.position;
        }
    }
    
    private void Start()
    {
        FindTarget();
    }
    
    private void Update()
    {
        // If we don't have a target, try to find it
        if (targetTransform == null)
        {
            // GameObject.Find is retried every frame while no target is found, and it only returns
            // active objects.
            FindTarget();
            if (targetTransform == null)
                return;
        }
        
        // Follow the target's position
        transform.position = targetTransform.position;
    }
    
    /// <summary>
    /// Find the target by name
    /// </summary>
    private void FindTarget()
    {
        GameObject targetObj = GameObject.Find(targetName);
        if (targetObj != null && targetObj.transform != null)
        {
            targetTransform = targetObj.transform;
            if (enableDebugLogs)
            {
                Debug.Log($"DualShootingStarPlayerFollower: Found target by name '{targetName}': {targetObj.name}");
            }
        }
        else
        {
            targetTransform = null;
            // Limits the warning to one every 60 frames while the lookup keeps failing.
            if (enableDebugLogs && Time.frameCount % 60 == 0)
            {
                Debug.LogWarning($"DualShootingStarPlayerFollower: Could not find object with name '{targetName}'!");
            }
        }
    }
    
    /// <summary>
    /// Manually set the target transform (alternative to name-based finding)
    /// </summary>
    public void SetTargetTransform(Transform target)
    {
        // A target set here stays in use until it is destroyed. After that, Update goes back to
        // the name lookup.
        targetTransform = target;
        if (enableDebugLogs)
        {
            Debug.Log($"DualShootingStarPlayerFollower: Target transform manually set to {target.name}");
        }
    }
}
