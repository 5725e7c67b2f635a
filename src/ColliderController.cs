/*
 * Turns one 2D collider on or off through two public calls and logs each change. The collider
 * comes from the inspector, or from this object's own Collider2D if the field is still empty at
 * Awake. OnValidate warns in the editor while the field is blank.
 */
using UnityEngine;

public class ColliderController : MonoBehaviour
{
    [Header("Collider Settings")]
    [Tooltip("Assign the collider you want to control")]
    [SerializeField] private Collider2D bossCollider;
    
    private void Awake()
    {
        // Check if collider is assigned
        if (bossCollider == null)
        {
            // The warning is logged before the fallback lookup, so it appears even when
            // GetComponent then finds a collider.
            Debug.LogWarning($"⚠️ No Collider2D assigned to BossColliderHandler on {gameObject.name}!");
            // Try to find any collider attached
            bossCollider = GetComponent<Collider2D>();
        }
    }
    
    public void DisableBossCollider()
    {
        // If neither the inspector nor Awake supplied a collider, this only logs an error and
        // changes nothing; EnableBossCollider follows the same rule.
        if (bossCollider != null)
        {
            bossCollider.enabled = false;
            Debug.Log($"🛡️ Boss collider disabled on {gameObject.name}");
        }
        else
        {
            Debug.LogError($"❌ No Boss Collider2D found to disable on {gameObject.name}!");
        }
    }
    
    public void EnableBossCollider()
    {
        if (bossCollider != null)
        {
            bossCollider.enabled = true;
            Debug.Log($"⚔️ Boss collider enabled on {gameObject.name}");
        }
        else
        {
            Debug.LogError($"❌ No Boss Collider2D found to enable on {gameObject.name}!");
        }
    }
    
    // Helper method to validate collider assignment in editor
    private void OnValidate()
    {
        if (bossCollider == null)
        {
            Debug.LogWarning($"⚠️ Please assign a Collider2D in the inspector for {gameObject.name}");
        }
    }
}
