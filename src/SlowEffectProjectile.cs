using UnityEngine;

public class SlowEffectProjectile : EnemyProjectile
{
    [Header("Slow Effect Settings")]
    [SerializeField] private float slowAmount = 0.5f; // 50% slow
    [SerializeField] private float slowDuration = 3.0f; // 3 seconds
    [SerializeField] private bool destroyOnHit = true; // Whether to destroy the projectile on hit
    
    protected override void Start()
    {
        base.Start();
        Debug.Log($"SLOW_DEBUG: SlowEffectProjectile initialized with slowAmount={slowAmount}, slowDuration={slowDuration}");
    }
    
    /// <summary>
    /// Base damage runs first. The slow and the destroyOnHit removal both happen only when the
    /// status manager exists; without it the projectile is not destroyed here.
    /// </summary>
    protected override void HandlePlayerCollision(Collider2D other)
    {
        Debug.Log("SLOW_DEBUG: Collision detected with player");
        
        // Call the base implementation first for damage handling
        base.HandlePlayerCollision(other);
        
        // Now apply the slow effect
        if (PlayerStatusEffectManager.Instance != null)
        {
            Debug.Log("SLOW_DEBUG: Applying slow effect through manager");
            PlayerStatusEffectManager.Instance.ApplySlowEffect(slowAmount, slowDuration);
            
            // Destroy the projectile if needed
            if (destroyOnHit)
            {
                Debug.Log("SLOW_DEBUG: Destroying projectile on hit");
                Destroy(gameObject);
            }
        }
        else
        {
            Debug.LogError("SLOW_DEBUG: PlayerStatusEffectManager.Instance is null!");
        }
    }
}
