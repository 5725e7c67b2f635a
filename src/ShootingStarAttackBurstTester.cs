/*
 * Fires repeated bursts of shooting-star attacks. After each wait of burstInterval seconds, it
 * spawns burstCount stars spread evenly over burstDuration. Each star starts just outside the
 * orthographic camera view on a random side and heads for a random point inside a target 2D
 * collider. Start fills in the camera and collider, disables the component if the prefab or
 * collider is still missing, and otherwise starts the loop. isRunning and burstCoroutine together
 * guard the loop against a second start and let StopBurstCycle or OnDestroy end it. Each instance
 * is handed its start and target through ShootingStarAttackController.Initialize.
 */
using UnityEngine;

/// <summary>
/// Burst spawner for shooting stars - spawns multiple stars rapidly in bursts.
/// </summary>
public class ShootingStarAttackBurstTester : MonoBehaviour
{
    /// <summary>
    /// The prefab's root object must carry a ShootingStarAttackController, otherwise each spawned
    /// instance is destroyed right after it is created.
    /// </summary>
    [Header("Prefab Reference")]
    [SerializeField]
    [Tooltip("The shooting star attack prefab to spawn")]
    private GameObject shootingStarPrefab;

    /// <summary>
    /// A value of zero or less makes ExecuteBurst spawn nothing, and a value of 1 spawns a single
    /// star with no wait.
    /// </summary>
    [Header("Burst Settings")]
    [SerializeField]
    [Tooltip("Number of shooting stars to spawn in each burst")]
    private int burstCount = 5;

    /// <summary>
    /// The duration is split across the burstCount - 1 gaps between stars, so the first and last
    /// stars are exactly burstDuration apart.
    /// </summary>
    [SerializeField]
    [Tooltip("Time window to spawn all stars in the burst (seconds)")]
    private float burstDuration = 2f;

    /// <summary>
    /// The wait comes before every burst, including the first, so nothing appears until
    /// burstInterval seconds after Start.
    /// </summary>
    [SerializeField]
    [Tooltip("Delay between each burst cycle (seconds)")]
    private float burstInterval = 5f;

    /// <summary>
    /// For a BoxCollider2D the bounds are sampled directly. For any other shape, samples are
    /// checked with OverlapPoint.
    /// </summary>
    [Header("Target Area")]
    [SerializeField]
    [Tooltip("Collider that defines the target area (stars will target random positions inside this)")]
    private Collider2D targetAreaCollider;

    /// <summary>
    /// The distance added beyond the camera edge on the chosen side, along the axis that leaves the
    /// view.
    /// </summary>
    [Header("Spawn Settings")]
    [SerializeField]
    [Tooltip("Offset from screen edge for starting position")]
    private float screenEdgeOffset = 2f;

    /// <summary>
    /// If a target is closer to the start than this, it is moved along the same direction until it
    /// is exactly this far away.
    /// </summary>
    [SerializeField]
    [Tooltip("Minimum distance from start to target")]
    private float minDistance = 10f;

    [Header("Debug")]
    [SerializeField]
    private bool enableDebugLogs = true;

    /// <summary>
    /// Start positions are computed from this camera's orthographicSize, aspect and position.
    /// </summary>
    private Camera mainCamera;
    private Coroutine burstCoroutine;
    /// <summary>
    /// True from StartBurstCycle until StopBurstCycle; BurstCycleLoop checks it before each cycle.
    /// </summary>
    private bool isRunning;

    private void Start()
    {
        // This runs before the null checks so that an unassigned collider can first be filled from
        // this GameObject.
        InitializeComponents();
        
        if (shootingStarPrefab == null)
        {
            Debug.LogError("ShootingStarAttackBurstTester: Shooting star prefab is not assigned!");
            // Returning before StartBurstCycle means no coroutine is ever started for this
            // component.
            enabled = false;
            return;
        }

        if (targetAreaCollider == null)
        {
            Debug.LogError("ShootingStarAttackBurstTester: Target area collider is not assigned!");
            enabled = false;
            return;
        }

        StartBurstCycle();
    }

    private void OnDestroy()
    {
        StopBurstCycle();
    }

    private void InitializeComponents()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
            if (mainCamera == null)
            {
                Debug.LogError("ShootingStarAttackBurstTester: No main camera found!");
            }
        }

        if (targetAreaCollider == null)
        {
            // If no collider was assigned, the code falls back to a Collider2D on the same
            // GameObject. The collider check in Start then depends on whether this lookup found
            // one.
            targetAreaCollider = GetComponent<Collider2D>();
            if (targetAreaCollider == null && enableDebugLogs)
            {
                Debug.LogWarning("ShootingStarAttackBurstTester: No target area collider assigned and none found on GameObject!");
            }
        }
    }

    public void StartBurstCycle()
    {
        // Without this guard, a second call would start a second loop running next to the first.
        if (isRunning)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("ShootingStarAttackBurstTester: Already running!");
            }
            return;
        }

        isRunning = true;
        // The handle is kept so that StopBurstCycle can stop this exact loop.
        burstCoroutine = StartCoroutine(BurstCycleLoop());
        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackBurstTester: Started burst cycle (Burst: {burstCount} stars in {burstDuration}s, Interval: {burstInterval}s)");
        }
    }

    public void StopBurstCycle()
    {
        if (!isRunning)
            return;

        isRunning = false;
        if (burstCoroutine != null)
        {
            StopCoroutine(burstCoroutine);
            burstCoroutine = null;
        }
        if (enableDebugLogs)
        {
            Debug.Log("ShootingStarAttackBurstTester: Stopped burst cycle");
        }
    }

    private System.Collections.IEnumerator BurstCycleLoop()
    {
        // Each iteration waits and then runs a whole burst before looping. With the defaults,
        // bursts therefore start about 7 seconds apart (5 s interval plus 2 s burst).
        while (isRunning)
        {
            // Wait for interval before next burst
            yield return new WaitForSeconds(burstInterval);

            // Spawn burst of shooting stars
            yield return StartCoroutine(ExecuteBurst());
        }
    }

    private System.Collections.IEnumerator ExecuteBurst()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackBurstTester: Starting burst of {burstCount} shooting stars");
        }

        // Example: 5 stars over 2 s gives 2 / 4 = 0.5 s between stars. Mathf.Max keeps the divisor
        // at 1 or more, so 1 or 0 stars never divide by zero or a negative.
        float delayBetweenStars = burstDuration / Mathf.Max(1, burstCount - 1);
        
        for (int i = 0; i < burstCount; i++)
        {
            SpawnShootingStar();
            
            // Wait before spawning next star (except for the last one)
            if (i < burstCount - 1)
            {
                // No wait follows the last star, so the burst ends as soon as that star is
                // spawned.
                yield return new WaitForSeconds(delayBetweenStars);
            }
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackBurstTester: Completed burst of {burstCount} shooting stars");
        }
    }

    private void SpawnShootingStar()
    {
        // These are checked again on every spawn because the setters can clear the prefab or
        // collider after Start.
        if (shootingStarPrefab == null)
        {
            Debug.LogError("ShootingStarAttackBurstTester: Cannot spawn - prefab is null!");
            return;
        }

        if (targetAreaCollider == null)
        {
            Debug.LogWarning("ShootingStarAttackBurstTester: Cannot spawn - target area collider is null!");
            return;
        }

        // Calculate random starting position outside camera view
        Vector3 spawnPosition = CalculateRandomStartPosition();

        // Calculate random target position inside the target area
        Vector3 targetPosition = GetRandomPositionInCollider();
        
        // Ensure minimum distance from start to target
        float distance = Vector3.Distance(spawnPosition, targetPosition);
        // Example: a start at (0,0) and a target at (3,4) are 5 apart. Since 5 < 10, the target
        // becomes (6,8). If start and target are equal, the normalized direction is zero and the
        // target stays on the start.
        if (distance < minDistance)
        {
            Vector3 direction = (targetPosition - spawnPosition).normalized;
            targetPosition = spawnPosition + direction * minDistance;
        }

        // Instantiate the shooting star
        GameObject shootingStarInstance = Instantiate(shootingStarPrefab, spawnPosition, Quaternion.identity);
        
        // Get the controller component
        ShootingStarAttackController controller = shootingStarInstance.GetComponent<ShootingStarAttackController>();
        if (controller == null)
        {
            Debug.LogError("ShootingStarAttackBurstTester: Shooting star prefab doesn't have ShootingStarAttackController component!");
            // The instance is removed so that a star without a controller never lingers in the
            // scene.
            Destroy(shootingStarInstance);
            return;
        }

        // Initialize the attack
        controller.Initialize(spawnPosition, targetPosition);

        if (enableDebugLogs)
        {
            // The logged distance is the one measured before any minDistance adjustment.
            Debug.Log($"ShootingStarAttackBurstTester: Spawned shooting star from {spawnPosition} to {targetPosition} (distance: {distance:F2})");
        }
    }

    private Vector3 GetRandomPositionInCollider()
    {
        // This is reached only if the collider was cleared. It falls back to this object's
        // position.
        if (targetAreaCollider == null)
            return transform.position;

        // Get bounds of the collider
        Bounds bounds = targetAreaCollider.bounds;

        // Generate random point within bounds
        Vector3 randomPoint = new Vector3(
            Random.Range(bounds.min.x, bounds.max.x),
            Random.Range(bounds.min.y, bounds.max.y),
            bounds.center.z // Use Z from center to maintain depth
        );

        // For non-box colliders, the point must be checked against the collider shape
        if (targetAreaCollider as BoxCollider2D == null)
        {
            // Retry a few times to find a point inside the collider
            for (int i = 0; i < 10; i++)
            {
                // Up to 10 random samples inside the bounds are tried. The first one that lies
                // inside the collider shape is returned.
                if (targetAreaCollider.OverlapPoint(randomPoint))
                {
                    return randomPoint;
                }
                randomPoint = new Vector3(
                    Random.Range(bounds.min.x, bounds.max.x),
                    Random.Range(bounds.min.y, bounds.max.y),
                    bounds.center.z
                );
            }
            
            // Fallback to center if we couldn't find a valid point
            if (enableDebugLogs)
            {
                Debug.LogWarning("ShootingStarAttackBurstTester: Could not find valid point in collider, using center");
            }
            // The bounds center is returned without an OverlapPoint check.
            return bounds.center;
        }

        return randomPoint;
    }

    private Vector3 CalculateRandomStartPosition()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
            if (mainCamera == null)
            {
                Debug.LogError("ShootingStarAttackBurstTester: No main camera found!");
                return transform.position;
            }
        }

        // Get camera view bounds
        float halfHeight = mainCamera.orthographicSize;
        // Example: with orthographicSize 5 and aspect 16/9, halfWidth is about 8.89, so the view
        // spans about 17.8 by 10 units around the camera.
        float halfWidth = halfHeight * mainCamera.aspect;

        Vector3 cameraCenter = mainCamera.transform.position;
        Vector3 minBounds = cameraCenter - new Vector3(halfWidth, halfHeight, 0);
        Vector3 maxBounds = cameraCenter + new Vector3(halfWidth, halfHeight, 0);

        // Spawn outside camera view
        int spawnSide = Random.Range(0, 4); // 0=left, 1=right, 2=bottom, 3=top

        Vector3 spawnPosition;
        // Each of the four sides is equally likely. The spawn z is always 0, whatever the camera's
        // z is.
        switch (spawnSide)
        {
            case 0:
                spawnPosition = new Vector3(
                    minBounds.x - screenEdgeOffset,
                    Random.Range(minBounds.y, maxBounds.y),
                    0
                );
                break;
            case 1:
                spawnPosition = new Vector3(
                    maxBounds.x + screenEdgeOffset,
                    Random.Range(minBounds.y, maxBounds.y),
                    0
                );
                break;
            case 2:
                spawnPosition = new Vector3(
                    Random.Range(minBounds.x, maxBounds.x),
                    minBounds.y - screenEdgeOffset,
                    0
                );
                break;
            default: // case 3
                spawnPosition = new Vector3(
                    Random.Range(minBounds.x, maxBounds.x),
                    maxBounds.y + screenEdgeOffset,
                    0
                );
                break;
        }

        return spawnPosition;
    }

    // Public methods for runtime configuration
    public void SetBurstCount(int count)
    {
        // There is no validation. A running burst reads burstCount on every loop step, so a change
        // mid-burst alters how many stars it spawns, while its delay stays as computed at the
        // burst's start.
        burstCount = count;
        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackBurstTester: Burst count set to {count}");
        }
    }

    public void SetBurstDuration(float duration)
    {
        // This is read when the next burst begins, because ExecuteBurst computes its delay only
        // once.
        burstDuration = duration;
        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackBurstTester: Burst duration set to {duration}s");
        }
    }

    public void SetBurstInterval(float interval)
    {
        // A new WaitForSeconds is created each cycle, so the new value applies from the next wait.
        burstInterval = interval;
        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackBurstTester: Burst interval set to {interval}s");
        }
    }

    public void SetTargetAreaCollider(Collider2D collider)
    {
        // A null collider makes each spawn log a warning and skip. The fallback to this
        // GameObject's collider runs only from Start.
        targetAreaCollider = collider;
        if (enableDebugLogs)
        {
            if (collider != null)
            {
                Debug.Log($"ShootingStarAttackBurstTester: Target area collider set to '{collider.name}'");
            }
            else
            {
                Debug.Log("ShootingStarAttackBurstTester: Target area collider cleared");
            }
        }
    }

    public void SetShootingStarPrefab(GameObject prefab)
    {
        // A null prefab makes each spawn log an error and skip, while the burst loop keeps
        // running.
        shootingStarPrefab = prefab;
        if (enableDebugLogs)
        {
            if (prefab != null)
            {
                Debug.Log($"ShootingStarAttackBurstTester: Shooting star prefab set to '{prefab.name}'");
            }
            else
            {
                Debug.Log("ShootingStarAttackBurstTester: Shooting star prefab cleared");
            }
        }
    }
}
