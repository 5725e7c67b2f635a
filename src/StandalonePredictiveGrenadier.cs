using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A standalone predictive grenadier that doesn't rely on a base class.
/// This is a simplified version that just works directly without any dependencies
/// on other grenadier classes.
/// </summary>
public class StandalonePredictiveGrenadier : MonoBehaviour
{
    [Header("Detection Settings")]
    [Tooltip("Range at which to detect and attack the player")]
    public float detectionRange = 10f;
    
    [Tooltip("Time between attack sequences")]
    public float throwCooldown = 3f;
    
    [Header("Throw Settings")]
    [Tooltip("Point from which projectiles are launched")]
    public Transform throwPoint;
    
    [Tooltip("Time it takes for projectiles to reach their target")]
    public float projectileFlightTime = 1f;
    
    [Tooltip("Height of the projectile arc")]
    public float arcHeight = 3f;
    
    [Header("Multi-Projectile Settings")]
    [Tooltip("Number of projectiles to throw in one attack")]
    [Range(1, 10)]
    public int projectileCount = 5;
    
    [Tooltip("Maximum random offset distance from predicted position")]
    public float maxRandomOffset = 3f;
    
    [Tooltip("Minimum random offset distance from predicted position")]
    public float minRandomOffset = 0.5f;
    
    [Tooltip("Time between throwing each projectile")]
    [Range(0, 0.5f)]
    public float projectileSpacing = 0.1f;
    
    [Header("Prediction Settings")]
    [Tooltip("Whether to predict player movement")]
    public bool usePrediction = true;
    
    [Tooltip("How much to scale prediction (1.0 = exact prediction)")]
    [Range(0, 2f)]
    public float predictionAccuracy = 1f;
    
    [Tooltip("Minimum speed for prediction to take effect")]
    public float minPredictionSpeed = 0.5f;
    
    // Time over which player speed is averaged for prediction
    private float playerTrackingTime = 0.1f;
    
    [Header("Prefabs")]
    [Tooltip("Warning indicator prefab to spawn at target location")]
    public GameObject warningPrefab;
    
    [Tooltip("Projectile prefab to throw")]
    public GameObject projectilePrefab;
    
    [Header("Player Reference")]
    [Tooltip("Player transform to target. If null, will search for PlayerMovement")]
    public Transform playerTarget;
    
    [Header("Animation Settings")]
    [Tooltip("If true, uses animation events to fire grenades. If false, fires directly.")]
    public bool useAnimationEvents = false;
    
    [Tooltip("Name of the animator parameter to set when starting an attack")]
    public string attackParameterName = "isAttacking";
    
    [Tooltip("Animator component to control. If null, will try to find on this GameObject.")]
    public Animator animator;
    
    [Tooltip("Number of times to repeat the throw animation per attack. When the animation calls ResetThrowing, the throw will trigger again until this count is reached.")]
    [Min(1)]
    public int throwNumber = 1;
    
    [Tooltip("Delay in seconds after setting isAttacking false before setting it true again for the next throw. Use if the animator needs time to transition out of the attack state.")]
    [Min(0f)]
    public float throwRetriggerDelay = 0.05f;
    
    // Internal tracking
    private float throwCooldownTimer = 0f;
    /// <summary>
    /// Counts animation-driven throws in the current sequence. It is reset whenever a new sequence
    /// starts.
    /// </summary>
    private int throwsCompletedThisSequence = 0;
    private bool isInThrowRange = false;
    private Vector2 lastPlayerPosition;
    private Vector2 playerVelocity;
    /// <summary>
    /// Accumulates until playerTrackingTime so velocity is measured over about 0.1 s rather than a
    /// single frame.
    /// </summary>
    private float trackingTimer = 0f;
    
    // Active projectiles for cleanup
    private List<GameObject> activeProjectiles = new List<GameObject>();
    private List<GameObject> activeWarnings = new List<GameObject>();
    private List<Coroutine> activeCoroutines = new List<Coroutine>();
    
    private void Start()
    {
        // Validate required components
        ValidateComponents();
        
        // Find player if not specified
        if (playerTarget == null)
        {
            PlayerMovement playerMovement = FindObjectOfType<PlayerMovement>();
            if (playerMovement != null)
            {
                playerTarget = playerMovement.transform;
            }
            else
            {
                Debug.LogWarning($"⚠️ No player found! {gameObject.name} will not be able to attack.");
            }
        }
        
        // Check animator if animation events are enabled
        if (useAnimationEvents && animator == null)
        {
            animator = GetComponent<Animator>();
            if (animator == null)
            {
                Debug.LogWarning($"⚠️ Animation events enabled but no Animator found on {gameObject.name}. Disabling animation events.");
                useAnimationEvents = false;
            }
        }
        
        // Initialize tracking
        if (playerTarget != null)
        {
            // Seeds the tracker so the first velocity sample measures from the player's real
            // position.
            lastPlayerPosition = playerTarget.position;
        }
    }
    
    private void ValidateComponents()
    {
        if (warningPrefab == null)
        {
            Debug.LogError($"❌ Warning prefab not assigned on {gameObject.name}");
        }
        
        if (throwPoint == null)
        {
            Debug.LogError($"❌ Throw point not assigned on {gameObject.name}");
        }
    }
    
    private void Update()
    {
        if (!enabled) return;
        
        // Update cooldown
        throwCooldownTimer -= Time.deltaTime;
        
        // Track player movement
        if (playerTarget != null)
        {
            trackingTimer += Time.deltaTime;
            
            if (trackingTimer >= playerTrackingTime)
            {
                Vector2 currentPlayerPosition = playerTarget.position;
                // Divides by the accumulated time rather than playerTrackingTime because frames
                // overshoot it. For example, 0.3 units moved over 0.12 s gives 2.5 units/s.
                playerVelocity = (currentPlayerPosition - lastPlayerPosition) / trackingTimer;
                lastPlayerPosition = currentPlayerPosition;
                trackingTimer = 0f;
            }
            
            // Check range
            if (Vector2.Distance(transform.position, playerTarget.position) <= detectionRange)
            {
                isInThrowRange = true;
                
                // If cooldown complete, attack!
                if (throwCooldownTimer <= 0)
                {
                    // The timer keeps falling while the player is out of range, so entering range
                    // attacks at once. In animation mode nothing here calls ThrowGrenade, so the
                    // animation must. The cooldown restarts when the attack starts, not when it
                    // ends.
                    if (useAnimationEvents)
                    {
                        throwsCompletedThisSequence = 0;
                        // For animation based approach, trigger the animation
                        SetThrowing(true);
                    }
                    else
                    {
                        // For direct approach, throw multiple grenades immediately
                        ThrowGrenade();
                    }
                    
                    // Reset cooldown
                    throwCooldownTimer = throwCooldown;
                }
            }
            else
            {
                isInThrowRange = false;
            }
        }
    }
    
    /// <summary>
    /// Main method to throw multiple predicted grenades
    /// </summary>
    public void ThrowGrenade()
    {
        // The target is predicted once per volley. Every grenade in the volley scatters around
        // that one point, even though they are thrown over time.
        Debug.Log($"🎯 Throwing {projectileCount} grenades!");
        
        // If no player target, don't attack
        if (playerTarget == null) return;
        
        // Calculate predicted player position
        Vector2 predictedPosition = GetPredictedTargetPosition();
        
        // Start the multiple grenades coroutine
        StartCoroutine(ThrowMultipleGrenades(predictedPosition));
    }
    
    /// <summary>
    /// Coroutine to throw multiple grenades with random offsets
    /// </summary>
    private IEnumerator ThrowMultipleGrenades(Vector2 baseTargetPosition)
    {
        // Create positions array for multiple targets
        List<Vector2> targetPositions = new List<Vector2>();
        
        // Generate positions with random offsets
        for (int i = 0; i < projectileCount; i++)
        {
            // Random angle (0-360 degrees)
            float randomAngle = Random.Range(0f, 360f);
            
            // Convert angle to direction vector
            Vector2 randomDirection = new Vector2(
                Mathf.Cos(randomAngle * Mathf.Deg2Rad),
                Mathf.Sin(randomAngle * Mathf.Deg2Rad)
            );
            
            // Random distance
            float randomDistance = Random.Range(minRandomOffset, maxRandomOffset);
            
            // Final position = base position + (direction * distance)
            Vector2 randomizedPosition = baseTargetPosition + (randomDirection * randomDistance);
            
            // All target points are fixed before the first throw. The distance is uniform between
            // the minimum and maximum offsets, so points bunch toward the inner ring. For example,
            // base (10,0) at angle 90 and distance 2 gives (10,2).
            targetPositions.Add(randomizedPosition);
        }
        
        // Throw all grenades with slight delay between them
        for (int i = 0; i < targetPositions.Count; i++)
        {
            Vector2 targetPos = targetPositions[i];
            
            // Create warning at target
            GameObject warning = Instantiate(warningPrefab, targetPos, Quaternion.identity);
            // The warning marks the landing point at throw time. This script removes warnings only
            // in OnDestroy.
            activeWarnings.Add(warning);
            
            // Create projectile
            if (projectilePrefab != null)
            {
                // throwPoint is read at each throw, so if the thrower moves, later grenades start
                // from its new point.
                GameObject projectile = Instantiate(projectilePrefab, throwPoint.position, Quaternion.identity);
                activeProjectiles.Add(projectile);
                
                // Start arc movement
                Coroutine arcCoroutine = StartCoroutine(MoveInArc(projectile, throwPoint.position, targetPos, arcHeight, projectileFlightTime));
                activeCoroutines.Add(arcCoroutine);
            }
            else
            {
                // Just timing with no projectile
                Coroutine timerCoroutine = StartCoroutine(MoveInArc(null, throwPoint.position, targetPos, arcHeight, projectileFlightTime));
                // Without a projectile prefab the arc still runs for its duration, but nothing
                // moves.
                activeCoroutines.Add(timerCoroutine);
            }
            
            // Wait before throwing next projectile
            if (i < targetPositions.Count - 1)
            {
                // There is no wait after the last throw. Five grenades at 0.1 spacing take 0.4 s
                // to launch, and the last one lands about 1.4 s after the volley starts.
                yield return new WaitForSeconds(projectileSpacing);
            }
        }
    }
    
    /// <summary>
    /// Calculate where to throw based on player movement
    /// </summary>
    private Vector2 GetPredictedTargetPosition()
    {
        // Leads the player by velocity * flight time * accuracy. For example, velocity (4,0),
        // flight time 1 and accuracy 0.5 aim 2 units ahead.
        Vector2 currentPlayerPosition = playerTarget.position;
        
        // If prediction is disabled or player is barely moving, just use current position
        if (!usePrediction || playerVelocity.magnitude < minPredictionSpeed)
        {
            // Below minPredictionSpeed the current position is used, so small drift does not shift
            // the aim.
            return currentPlayerPosition;
        }
        
        // Calculate prediction based on player velocity and projectile travel time
        Vector2 predictedPosition = currentPlayerPosition + (playerVelocity * projectileFlightTime * predictionAccuracy);
        
        // Draw prediction line for debugging
        Debug.DrawLine(currentPlayerPosition, predictedPosition, Color.red, 0.5f);
        
        return predictedPosition;
    }
    
    /// <summary>
    /// Parabolic motion for the projectile
    /// </summary>
    private IEnumerator MoveInArc(GameObject projectile, Vector2 start, Vector2 end, float height, float duration)
    {
        float elapsed = 0f;
        
        // Animate along arc
        while (elapsed < duration)
        {
            // elapsed is advanced before t is computed, so the first frame already moves.
            // Vector2.Lerp clamps t, so the horizontal part ends exactly at end.
            elapsed += Time.deltaTime;
            float t = elapsed / duration;
            
            // Horizontal position (linear)
            Vector2 position = Vector2.Lerp(start, end, t);
            
            // Vertical arc (parabola)
            float height_offset = Mathf.Sin(t * Mathf.PI) * height;
            // Sin peaks at t = 0.5, so a height of 3 lifts the midpoint 3 units above the straight
            // line. The offset is zero at both ends.
            position.y += height_offset;
            
            // Update projectile position if it exists
            if (projectile != null)
            {
                Vector2 previousPosition = projectile.transform.position;
                projectile.transform.position = position;
                
                // Rotate projectile to face movement direction
                if (elapsed > 0)
                {
                    // The direction from the last frame's position to this one follows the arc's
                    // tangent, so the sprite tilts with its flight.
                    Vector2 direction = (position - previousPosition).normalized;
                    float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                    projectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                }
            }
            
            yield return null;
        }
        
        // Cleanup projectile
        if (projectile != null)
        {
            // A landed projectile is dropped from tracking. Its coroutine entry stays in
            // activeCoroutines.
            activeProjectiles.Remove(projectile);
            Destroy(projectile);
        }
    }
    
    /// <summary>
    /// Clean up on destroy
    /// </summary>
    private void OnDestroy()
    {
        // Stop all coroutines
        foreach (var coroutine in activeCoroutines)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }
        activeCoroutines.Clear();
        
        // Destroy any active projectiles
        foreach (var projectile in activeProjectiles)
        {
            // Coroutines stop with this object, but projectiles and warnings are separate scene
            // objects and would remain, so they are destroyed here.
            if (projectile != null)
            {
                Destroy(projectile);
            }
        }
        activeProjectiles.Clear();
        
        // Destroy any active warnings
        foreach (var warning in activeWarnings)
        {
            if (warning != null)
            {
                Destroy(warning);
            }
        }
        activeWarnings.Clear();
    }
    
    /// <summary>
    /// Sets the animation state for throwing
    /// </summary>
    private void SetThrowing(bool isThrowing)
    {
        if (animator != null)
        {
            animator.SetBool(attackParameterName, isThrowing);
        }
    }
    
    /// <summary>
    /// Reset method called by animation event after throw animation is complete
    /// </summary>
    public void ResetThrowing()
    {
        // Called at the end of each throw animation. With throwNumber 3, the first two calls
        // retrigger the animation and the third ends the sequence.
        throwsCompletedThisSequence++;
        
        if (throwsCompletedThisSequence < throwNumber)
        {
            // Set isAttacking to false briefly then back to true for the next throw
            SetThrowing(false);
            // The parameter goes false now and true on a later frame, so the animator sees a
            // change and re-enters the attack state.
            StartCoroutine(TriggerThrowAgainNextFrame());
        }
        else
        {
            // All throws are complete, set to false
            SetThrowing(false);
        }
    }
    
    /// <summary>
    /// Waits one frame before triggering the next throw
    /// </summary>
    private IEnumerator TriggerThrowAgainNextFrame()
    {
        // The retrigger waits one frame plus throwRetriggerDelay before setting the parameter
        // again.
        yield return null;
        
        if (throwRetriggerDelay > 0f)
        {
            yield return new WaitForSeconds(throwRetriggerDelay);
        }
        
        SetThrowing(true);
    }
    
    /// <summary>
    /// Visualize detection range in editor
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        // Detection range
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, detectionRange);
        
        // Predicted position
        Transform target = playerTarget;
        if (target == null)
        {
            PlayerMovement playerMovement = FindObjectOfType<PlayerMovement>();
            if (playerMovement != null)
            {
                target = playerMovement.transform;
            }
        }
        
        if (target != null && Application.isPlaying && usePrediction)
        {
            Gizmos.color = Color.red;
            // The rings show the minimum and maximum scatter distances around the predicted
            // landing point.
            Vector2 predictedPos = GetPredictedTargetPosition();
            Gizmos.DrawWireSphere(predictedPos, 0.5f);
            Gizmos.DrawLine(target.position, predictedPos);
            
            // Visualize spawn radius
            Gizmos.color = new Color(1f, 0.5f, 0f, 0.3f); // Orange with transparency
            Gizmos.DrawWireSphere(predictedPos, maxRandomOffset);
            
            // Visualize minimum offset distance
            Gizmos.color = new Color(1f, 1f, 0f, 0.3f); // Yellow with transparency
            Gizmos.DrawWireSphere(predictedPos, minRandomOffset);
        }
    }
}
