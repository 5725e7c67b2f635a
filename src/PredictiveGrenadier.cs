/*
 * An enemy that approaches the player until within detectionRange, then raises its attack animator
 * flag once per cooldown. Update samples the player's velocity every playerTrackingTime seconds.
 * When ThrowGrenade runs, it uses that velocity to lead the target, then starts a coroutine that
 * scatters projectileCount landing points around it. At each point it places a warning and flies a
 * projectile there along a sine arc, throwing them projectileSpacing apart. The spawned warnings,
 * projectiles and arc coroutines are kept in lists so OnDestroy can stop and remove them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PredictiveGrenadier : EnemyMovement
{
    [Header("Detection Settings")]
    public float detectionRange = 10f;

    public float throwCooldown = 3f;
    public Transform throwPoint;

    [Header("Throw Settings")]
    public float projectileFlightTime = 1f;

    /// <summary>
    /// The extra world-y height added at mid-flight, on top of the straight line to the target.
    /// </summary>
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
    [Range(0f, 0.5f)]
    public float projectileSpacing = 0.1f;

    [Header("Prefabs")]
    public GameObject warningPrefab;
    public GameObject projectilePrefab;

    [Header("Prediction Settings")]
    [Tooltip("Whether to predict player movement")]
    public bool usePrediction = true;

    [Tooltip("How much to scale prediction (1.0 = exact prediction)")]
    [Range(0f, 2f)]
    public float predictionAccuracy = 1f;

    [Tooltip("Minimum speed for prediction to take effect")]
    public float minPredictionSpeed = 0.5f;

    private float throwCooldownTimer;
    private bool isInThrowRange;
    private Vector2 lastPlayerPosition;
    private Vector2 playerVelocity;
    /// <summary>
    /// Velocity is averaged over at least this window, so it is recomputed at most about ten times
    /// per second.
    /// </summary>
    private float playerTrackingTime = 0.1f; // Time to smoothen velocity calculation
    private float trackingTimer;
    
    // List to track all active projectiles for cleanup
    private List<GameObject> activeProjectiles = new List<GameObject>();
    /// <summary>
    /// This class destroys warnings only in OnDestroy. The null checks there cover warnings already
    /// removed by other means.
    /// </summary>
    private List<GameObject> activeWarnings = new List<GameObject>();
    private List<Coroutine> activeCoroutines = new List<Coroutine>();

    protected override void Start()
    {
        base.Start();
        ValidateComponents();
        if (player != null)
        {
            // Seeding the last position stops the first velocity sample from measuring a jump from
            // the world origin.
            lastPlayerPosition = player.position;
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

    protected override void Update()
    {
        base.Update();
        // Counts down even out of range, and starts at 0, so the first in-range frame triggers an
        // attack.
        throwCooldownTimer -= Time.deltaTime;

        if (player != null)
        {
            // Update player velocity tracking
            trackingTimer += Time.deltaTime;
            if (trackingTimer >= playerTrackingTime)
            {
                Vector2 currentPos = player.position;
                // Divides by the real elapsed time, not playerTrackingTime, so frame overshoot
                // does not skew the result. Example: 0.5 units over 0.12 s gives about 4.17 units
                // per second.
                playerVelocity = (currentPos - lastPlayerPosition) / trackingTimer;
                lastPlayerPosition = currentPos;
                trackingTimer = 0f;
            }

            float distance = Vector2.Distance(transform.position, player.position);
            if (distance <= detectionRange)
            {
                isInThrowRange = true;
                if (throwCooldownTimer <= 0f)
                {
                    // Only raises the animator flag; the cooldown restarts here whether or not a
                    // throw follows.
                    SetThrowing(true);
                    throwCooldownTimer = throwCooldown;
                }
            }
            else
            {
                isInThrowRange = false;
            }
        }
    }

    private void ThrowGrenade()
    {
        Debug.Log($"🎯 Throwing {projectileCount} grenades!");
        
        if (player == null)
        {
            return;
        }

        // Get predicted target position based on player movement
        Vector2 predictedTarget = GetPredictedTargetPosition();

        // Start coroutine for multiple throws
        StartCoroutine(ThrowMultipleGrenades(predictedTarget));
    }

    private IEnumerator ThrowMultipleGrenades(Vector2 baseTargetPosition)
    {
        // Create array of random target positions
        List<Vector2> targetPositions = new List<Vector2>();

        // All landing points are drawn before anything is thrown.
        for (int i = 0; i < projectileCount; i++)
        {
            // Generate random offset position
            float randomAngle = Random.Range(0f, 360f);
            Vector2 offsetDirection = new Vector2(
                Mathf.Cos(randomAngle * Mathf.Deg2Rad),
                Mathf.Sin(randomAngle * Mathf.Deg2Rad)
            );
            // Angle and distance are both uniform, so points land more densely near the inner
            // radius than near the outer one.
            float randomDistance = Random.Range(minRandomOffset, maxRandomOffset);
            Vector2 offsetDistance = offsetDirection * randomDistance;
            Vector2 targetPosition = baseTargetPosition + offsetDistance;

            targetPositions.Add(targetPosition);
        }

        // Throw projectiles with delay between each
        for (int i = 0; i < targetPositions.Count; i++)
        {
            Vector2 targetPos = targetPositions[i];

            // Instantiate warning at target position
            GameObject warning = Instantiate(warningPrefab, targetPos, Quaternion.identity);
            // The warning appears as its projectile launches, so it is visible for about
            // projectileFlightTime before landing.
            activeWarnings.Add(warning);

            // Create projectile and move it in an arc
            if (projectilePrefab != null)
            {
                // throwPoint is read at every throw, so a moving enemy launches each projectile
                // from its current spot.
                GameObject projectile = Instantiate(projectilePrefab, throwPoint.position, Quaternion.identity);
                activeProjectiles.Add(projectile);
                
                // Start tracking the projectile coroutine
                Coroutine moveCoroutine = StartCoroutine(MoveInArc(projectile, throwPoint.position, targetPos, arcHeight, projectileFlightTime));
                activeCoroutines.Add(moveCoroutine);
            }
            else
            {
                // If no projectile prefab, just animate position
                Coroutine moveCoroutine = StartCoroutine(MoveInArc(null, throwPoint.position, targetPos, arcHeight, projectileFlightTime));
                activeCoroutines.Add(moveCoroutine);
            }

            // Wait before throwing next projectile (except for the last one)
            if (i < targetPositions.Count - 1)
            {
                // Example with the defaults: 5 projectiles 0.1 s apart, so the last leaves 0.4 s
                // after the first.
                yield return new WaitForSeconds(projectileSpacing);
            }
        }
    }

    private Vector2 GetPredictedTargetPosition()
    {
        Vector2 currentPlayerPosition = player.position;

        // If prediction is disabled or player is moving too slowly, return current position
        if (!usePrediction || playerVelocity.magnitude < minPredictionSpeed)
        {
            return currentPlayerPosition;
        }

        // Calculate predicted position based on velocity and flight time
        Vector2 predictedPosition = currentPlayerPosition + (playerVelocity * projectileFlightTime * predictionAccuracy);
        
        // Debug visualization
        Debug.DrawLine(currentPlayerPosition, predictedPosition, Color.red, 0.5f);
        
        return predictedPosition;
    }

    private IEnumerator MoveInArc(GameObject projectile, Vector2 start, Vector2 end, float height, float duration)
    {
        float elapsedTime = 0f;
        // elapsedTime can overshoot duration on the last frame, so t can slightly exceed 1. The
        // final position can then sit a little past the target.
        while (elapsedTime < duration)
        {
            elapsedTime += Time.deltaTime;
            float t = elapsedTime / duration;

            // Calculate horizontal position
            Vector2 midPoint = Vector2.Lerp(start, end, t);

            // Calculate vertical offset using a sine function
            float arcOffset = Mathf.Sin(t * Mathf.PI) * height;

            // Combine horizontal and vertical movement
            Vector2 position = new Vector2(midPoint.x, midPoint.y + arcOffset);

            // Move the object if it exists
            if (projectile != null)
            {
                Vector2 previousPosition = projectile.transform.position;
                projectile.transform.position = position;
                
                // Rotate projectile to face movement direction
                if (elapsedTime > 0f)
                {
                    Vector2 direction = (position - previousPosition).normalized;
                    // Rotates about z so the projectile's local x axis points along its current
                    // travel.
                    float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                    projectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                }
            }

            yield return null;
        }

        // Remove projectile from tracking list when it completes its flight
        if (projectile != null)
        {
            // Landing only removes the projectile; no damage is applied in this class.
            activeProjectiles.Remove(projectile);
            Destroy(projectile);
        }
    }

    private void SetThrowing(bool isThrowing)
    {
        if (animator != null)
        {
            animator.SetBool("isAttacking", isThrowing);
        }
    }

    public void ResetThrowing()
    {
        // Clears the animator flag only; the throw cooldown keeps running.
        SetThrowing(false);
    }

    protected override Vector2 GetMoveDirection()
    {
        // Stops the enemy while in range, the same way PatternShooter does.
        if (player == null || isInThrowRange)
        {
            return Vector2.zero;
        }

        Vector2 direction = (player.position - transform.position).normalized;
        return direction;
    }

    private void OnDestroy()
    {
        // Clean up any active coroutines
        foreach (Coroutine coroutine in activeCoroutines)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }
        activeCoroutines.Clear();

        // Clean up any remaining projectiles
        foreach (GameObject projectile in activeProjectiles)
        {
            if (projectile != null)
            {
                Destroy(projectile);
            }
        }
        activeProjectiles.Clear();

        // Clean up any remaining warnings
        foreach (GameObject warning in activeWarnings)
        {
            if (warning != null)
            {
                Destroy(warning);
            }
        }
        activeWarnings.Clear();
    }

    private void OnDrawGizmosSelected()
    {
        // Detection range
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, detectionRange);

        // Draw predicted target position
        if (player != null && Application.isPlaying && usePrediction)
        {
            Gizmos.color = Color.red;
            Vector2 predictedPos = GetPredictedTargetPosition();
            Gizmos.DrawWireSphere(predictedPos, 0.5f);
            Gizmos.DrawLine(player.position, predictedPos);
            
            // Draw random offset range
            Gizmos.color = new Color(1f, 0.5f, 0f, 0.3f); // Orange transparent
            // The two rings bound the annulus where the scattered grenades can land.
            Gizmos.DrawWireSphere(predictedPos, maxRandomOffset);
            Gizmos.color = new Color(1f, 1f, 0f, 0.3f); // Yellow transparent
            Gizmos.DrawWireSphere(predictedPos, minRandomOffset);
        }
    }
}
