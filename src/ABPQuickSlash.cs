using UnityEngine;
using System.Collections;

/// <summary>
/// Boss attack pattern: QuickSlash
/// Triggers animator, waits for delay, then spawns projectile that deals damage over time
/// Projectile direction is based on where player was when pattern started
/// </summary>
public class ABPQuickSlash : AdvancedBossPattern
{
    [Header("Animator Configuration")]
    [SerializeField] private Animator bossAnimator = null;
    [SerializeField][Tooltip("Animator trigger parameter name to call when pattern starts")]
    private string animatorTriggerParameter = "QuickSlash";
    
    [Header("Spawn Timing")]
    [SerializeField][Tooltip("Time delay after triggering animator before spawning projectile")]
    private float spawnDelayAfterTrigger = 0.5f;
    
    [Header("Projectile Configuration")]
    [SerializeField][Tooltip("Prefab of the enemy projectile to spawn")]
    private GameObject projectilePrefab = null;
    [SerializeField][Tooltip("Spawn point transform where projectile will be instantiated")]
    private Transform spawnPoint = null;
    [SerializeField][Tooltip("Speed of the projectile")]
    private float projectileSpeed = 10f;
    [SerializeField][Tooltip("Damage dealt by the projectile")]
    private int projectileDamage = 1;
    [SerializeField][Tooltip("Tick rate for MovingDamageOverTimeObject (damage interval in seconds)")]
    private float dotTickRate = 0.5f;
    
    [Header("Player Target")]
    [SerializeField][Tooltip("Tag used to find the player")]
    private string playerTag = "Player";
    
    [Header("Components")]
    [SerializeField] private FaceDirectionChecker faceDirectionChecker = null;
    
    // Runtime references
    private Transform playerTransform;
    private Vector2 targetDirection;
    private Vector2 targetPosition; // Captured player position at pattern start
    private bool isCurrentlyActivePattern = false;
    
    /// <summary>
    /// InitializeComponents must run first, because the capture below reads playerTransform and
    /// spawnPoint, and both are filled in there.
    /// </summary>
    protected override void OnPatternStart()
    {
        // Initialize components
        InitializeComponents();
        
        // Capture player position and direction at pattern start
        if (playerTransform != null)
        {
            // The position is captured once, at pattern start. The projectile later flies toward
            // this spot, not toward where the player is after the spawn delay, so the player can
            // dodge by moving during the wind-up.
            targetPosition = playerTransform.position;
            
            // If spawn point exists, use it as the source position for direction calculation
            Vector2 sourcePosition = spawnPoint != null ? (Vector2)spawnPoint.position : (Vector2)transform.position;
            // If the player stands exactly on the source position, normalized yields a zero vector
            // and the projectile gets no movement direction. Example: source (2,0) and player
            // (5,4) give an offset of (3,4), which normalizes to (0.6,0.8).
            targetDirection = (targetPosition - sourcePosition).normalized;
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Captured player position {targetPosition}, direction {targetDirection}");
            }
        }
        else
        {
            Debug.LogWarning($"ABPQuickSlash '{patternName}': Player not found! Cannot determine target direction.");
            // With no player found, the projectile still fires, but along world +X.
            // SpawnProjectile depends on targetDirection always being set by this point.
            targetDirection = Vector2.right;
        }
        
        isCurrentlyActivePattern = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}' started");
        }
    }
    
    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}' ended");
        }
    }
    
    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}' interrupted");
        }
    }
    
    /// <summary>
    /// Order matters: face the player first, then start the animation, then wait, so the projectile
    /// leaves partway through the slash instead of at its first frame.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Update facing direction to face player
        UpdateFacingDirection();
        
        // Trigger animator parameter
        TriggerAnimator();
        
        // Wait for specified delay after animator trigger
        if (spawnDelayAfterTrigger > 0f)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Waiting {spawnDelayAfterTrigger}s before spawning projectile...");
            }
            
            yield return new WaitForSeconds(spawnDelayAfterTrigger);
        }
        
        // Spawn projectile and configure it
        SpawnProjectile();
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}': Pattern execution completed");
        }
    }
    
    /// <summary>
    /// Triggers the animator parameter on the boss animator
    /// </summary>
    private void TriggerAnimator()
    {
        if (bossAnimator == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPQuickSlash '{patternName}': Cannot trigger animator - bossAnimator is null!");
            }
            return;
        }
        
        if (string.IsNullOrEmpty(animatorTriggerParameter))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPQuickSlash '{patternName}': Animator trigger parameter name is empty!");
            }
            return;
        }
        
        // Check if parameter exists
        if (!HasAnimatorParameter(bossAnimator, animatorTriggerParameter))
        {
            Debug.LogError($"ABPQuickSlash '{patternName}': Animator parameter '{animatorTriggerParameter}' does not exist in animator!");
            return;
        }
        
        // This only queues the trigger. The animation itself starts on the animator's next update.
        bossAnimator.SetTrigger(animatorTriggerParameter);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}': ✓ Triggered animator: {animatorTriggerParameter}");
        }
    }
    
    /// <summary>
    /// Spawns the projectile prefab and configures it with direction and speed
    /// </summary>
    private void SpawnProjectile()
    {
        if (projectilePrefab == null)
        {
            Debug.LogWarning($"ABPQuickSlash '{patternName}': Cannot spawn projectile - projectilePrefab is null!");
            return;
        }
        
        // Determine spawn position
        Vector3 spawnPos = spawnPoint != null ? spawnPoint.position : transform.position;
        
        // Instantiate projectile
        GameObject projectile = Instantiate(projectilePrefab, spawnPos, Quaternion.identity);
        
        // Configure projectile behavior
        ConfigureProjectile(projectile);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}': ✓ Spawned projectile '{projectilePrefab.name}' at position {spawnPos} with direction {targetDirection}");
        }
    }
    
    /// <summary>
    /// Configures the spawned projectile with speed and damage settings
    /// Supports both MovingDamageOverTimeObject and EnemyProjectile components
    /// </summary>
    private void ConfigureProjectile(GameObject projectile)
    {
        // Try MovingDamageOverTimeObject first (DoT projectile)
        MovingDamageOverTimeObject dotProjectile = projectile.GetComponent<MovingDamageOverTimeObject>();
        if (dotProjectile != null)
        {
            // Call Initialize with direction, speed, damage, and tick rate
            dotProjectile.Initialize(targetDirection, projectileSpeed, projectileDamage, dotTickRate);
            if (enableDebugLogs)
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Configured MovingDamageOverTimeObject - Speed: {projectileSpeed}, Damage: {projectileDamage}, Tick Rate: {dotTickRate}, Direction: {targetDirection}");
            }
            return;
        }
        
        // Try EnemyProjectile
        EnemyProjectile enemyProjectile = projectile.GetComponent<EnemyProjectile>();
        if (enemyProjectile != null)
        {
            // Speed and damage are set before SetDirection, in case the direction call reads the
            // speed.
            enemyProjectile.speed = projectileSpeed;
            enemyProjectile.damage = projectileDamage;
            enemyProjectile.SetDirection(targetDirection);
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Configured EnemyProjectile - Speed: {projectileSpeed}, Damage: {projectileDamage}, Direction: {targetDirection}");
            }
            return;
        }
        
        // Fallback: Set Rigidbody2D velocity directly
        Rigidbody2D rb = projectile.GetComponent<Rigidbody2D>();
        if (rb != null)
        {
            // On this fallback path the damage is never assigned. The prefab keeps whatever damage
            // handling it already has.
            rb.velocity = targetDirection * projectileSpeed;
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Configured Rigidbody2D velocity - Speed: {projectileSpeed}, Direction: {targetDirection}");
            }
            return;
        }
        
        // The projectile is still left in the scene without any configuration, so it keeps
        // whatever motion its prefab defines.
        Debug.LogWarning($"ABPQuickSlash '{patternName}': Projectile prefab '{projectilePrefab.name}' does not have MovingDamageOverTimeObject, EnemyProjectile, or Rigidbody2D component. Speed and damage may not be set correctly.");
    }
    
    /// <summary>
    /// Initializes all required components and references
    /// </summary>
    private void InitializeComponents()
    {
        // Try to auto-populate bossAnimator FIRST if not assigned (needed for trigger)
        if (bossAnimator == null)
        {
            // The animator is searched for on this object first and then on its parents, so a
            // pattern component placed on a child of the boss still finds the boss's animator.
            bossAnimator = GetComponent<Animator>();
            if (bossAnimator == null)
            {
                bossAnimator = GetComponentInParent<Animator>();
            }
            
            if (enableDebugLogs)
            {
                if (bossAnimator != null)
                {
                    Debug.Log($"ABPQuickSlash '{patternName}': Auto-found Animator: {bossAnimator.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPQuickSlash '{patternName}': Could not find Animator component on {gameObject.name} or its parents!");
                }
            }
        }
        
        // Find player
        if (playerTransform == null)
        {
            // The lookup runs only while playerTransform is null. Once found, the reference is
            // cached and reused on every later pattern start.
            GameObject playerObj = GameObject.FindGameObjectWithTag(playerTag);
            if (playerObj != null)
            {
                playerTransform = playerObj.transform;
            }
            else
            {
                Debug.LogWarning($"ABPQuickSlash '{patternName}': Player with tag '{playerTag}' not found! Target direction will use default.");
            }
        }
        
        // Use spawn point if assigned, otherwise use boss transform
        if (spawnPoint == null)
        {
            // If no spawn point assigned, use boss transform itself as fallback
            spawnPoint = transform;
            
            if (enableDebugLogs)
            {
                Debug.LogWarning($"ABPQuickSlash '{patternName}': Spawn point not assigned. Using self as spawn point.");
            }
        }
        
        // Try to auto-populate FaceDirectionChecker if not assigned
        if (faceDirectionChecker == null)
        {
            // First check on this GameObject
            faceDirectionChecker = GetComponent<FaceDirectionChecker>();
            
            // Then check in parent
            if (faceDirectionChecker == null)
            {
                // The order is this object, then its parents, then its children. The first match
                // wins, so with several checkers the closest one up the hierarchy is used.
                faceDirectionChecker = GetComponentInParent<FaceDirectionChecker>();
            }
            
            // Finally check in children
            if (faceDirectionChecker == null)
            {
                faceDirectionChecker = GetComponentInChildren<FaceDirectionChecker>();
            }
            
            if (enableDebugLogs)
            {
                if (faceDirectionChecker != null)
                {
                    Debug.Log($"ABPQuickSlash '{patternName}': Auto-found FaceDirectionChecker: {faceDirectionChecker.name}");
                }
                else
                {
                    Debug.LogWarning($"ABPQuickSlash '{patternName}': FaceDirectionChecker not found. Facing direction will not be updated.");
                }
            }
        }
    }
    
    /// <summary>
    /// Updates the boss facing direction using FaceDirectionChecker
    /// </summary>
    private void UpdateFacingDirection()
    {
        // Without a checker the boss keeps its current facing, while the projectile still aims at
        // the captured position.
        if (faceDirectionChecker != null)
        {
            faceDirectionChecker.CheckAndUpdateFacing();
            
            if (enableDebugLogs)
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Updated facing direction to face player");
            }
        }
    }
    
    /// <summary>
    /// Helper method to check if an animator has a specific parameter
    /// </summary>
    private bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        // A null animator or an empty name counts as "no parameter", so the caller treats it as
        // missing.
        if (animator == null || string.IsNullOrEmpty(parameterName))
        {
            return false;
        }
        
        // Iterate through all animator parameters
        for (int i = 0; i < animator.parameterCount; i++)
        {
            // Every parameter type is compared by name. A float or bool with the same name also
            // passes this check, even though SetTrigger needs a trigger.
            if (animator.GetParameter(i).name == parameterName)
            {
                return true;
            }
        }
        
        return false;
    }
    
    /// <summary>
    /// Helper method to set animator trigger parameter name
    /// </summary>
    public void SetAnimatorTriggerParameter(string parameterName)
    {
        // Checked against the animator only when the trigger fires, not here. An unknown name
        // shows up later as an error in TriggerAnimator.
        animatorTriggerParameter = parameterName;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}': Animator trigger parameter set to '{parameterName}'");
        }
    }
    
    /// <summary>
    /// Helper method to set spawn timing
    /// </summary>
    public void SetSpawnDelay(float delay)
    {
        // Values of zero or less are accepted and mean "spawn immediately".
        spawnDelayAfterTrigger = delay;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}': Spawn delay set to {delay}s");
        }
    }
    
    /// <summary>
    /// Helper method to set projectile prefab
    /// </summary>
    public void SetProjectilePrefab(GameObject prefab)
    {
        projectilePrefab = prefab;
        
        if (enableDebugLogs)
        {
            if (prefab != null)
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Projectile prefab set to '{prefab.name}'");
            }
            else
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Projectile prefab cleared");
            }
        }
    }
    
    /// <summary>
    /// Helper method to set spawn point
    /// </summary>
    public void SetSpawnPoint(Transform point)
    {
        // Passing null here undoes the self-fallback from InitializeComponents until the next
        // pattern start, which assigns the boss transform again.
        spawnPoint = point;
        
        if (enableDebugLogs)
        {
            if (point != null)
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Spawn point set to '{point.name}'");
            }
            else
            {
                Debug.Log($"ABPQuickSlash '{patternName}': Spawn point cleared");
            }
        }
    }
    
    /// <summary>
    /// Helper method to set projectile speed
    /// </summary>
    public void SetProjectileSpeed(float speed)
    {
        // Negative values are not rejected. On every configuration path, a negative speed sends
        // the projectile away from the player.
        projectileSpeed = speed;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}': Projectile speed set to {speed}");
        }
    }
    
    /// <summary>
    /// Helper method to set projectile damage
    /// </summary>
    public void SetProjectileDamage(int damage)
    {
        projectileDamage = damage;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}': Projectile damage set to {damage}");
        }
    }
    
    /// <summary>
    /// Helper method to set damage over time tick rate
    /// </summary>
    public void SetDotTickRate(float tickRate)
    {
        // Read only when the projectile has MovingDamageOverTimeObject. The new value takes effect
        // for projectiles spawned after this call.
        dotTickRate = tickRate;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPQuickSlash '{patternName}': DoT tick rate set to {tickRate}s");
        }
    }
    
    /// <summary>
    /// Debug method to log current pattern configuration
    /// </summary>
    public void LogPatternConfiguration()
    {
        // Base pattern info is logged first, followed by this pattern's own settings.
        LogPatternInfo();
        Debug.Log($"Animator Trigger Parameter: {animatorTriggerParameter}");
        Debug.Log($"Spawn Delay After Trigger: {spawnDelayAfterTrigger}s");
        Debug.Log($"Projectile Prefab: {(projectilePrefab != null ? projectilePrefab.name : "None")}");
        Debug.Log($"Spawn Point: {(spawnPoint != null ? spawnPoint.name : "None")}");
        Debug.Log($"Projectile Speed: {projectileSpeed}");
        Debug.Log($"Projectile Damage: {projectileDamage}");
        Debug.Log($"DoT Tick Rate: {dotTickRate}s");
    }
}
