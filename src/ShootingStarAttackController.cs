using UnityEngine;

/// <summary>
/// Controller for shooting star attack - handles movement and particle system.
/// </summary>
public class ShootingStarAttackController : MonoBehaviour
{
    [Header("Movement Settings")]
    [SerializeField]
    [Tooltip("Speed of the shooting star movement")]
    private float moveSpeed = 20f;

    [Header("Particle System")]
    [SerializeField]
    [Tooltip("Particle system that creates the trail effect")]
    private ParticleSystem trailParticleSystem;

    [Header("Laser Settings")]
    [SerializeField]
    [Tooltip("Prefab for the laser beam that follows the trail")]
    private GameObject laserPrefab;

    [SerializeField]
    [Tooltip("Delay before spawning the laser beam after the trail starts")]
    private float laserSpawnDelay = 0.5f;

    [SerializeField]
    [Tooltip("Width of the laser beam collider")]
    private float laserWidth = 0.5f;

    [Header("Attack Duration")]
    [SerializeField]
    [Tooltip("Total duration of the attack before destroying everything")]
    private float attackDuration = 3f;

    [Header("Debug")]
    [SerializeField]
    private bool enableDebugLogs = false;

    private Vector3 startPosition;
    private Vector3 targetPosition;
    private Vector3 direction;
    private float distance;
    private float elapsedTime;
    private bool isInitialized;
    private GameObject spawnedLaser;
    private Coroutine laserSpawnCoroutine;

    public void Initialize(Vector3 startPos, Vector3 targetPos)
    {
        startPosition = startPos;
        targetPosition = targetPos;
        // A zero-length path gives a zero direction, so the star stays at its start and the angle
        // below comes out as 0.
        direction = (targetPosition - startPosition).normalized;
        distance = Vector3.Distance(startPosition, targetPosition);

        // Set initial position
        transform.position = startPosition;

        // Rotate to face the direction
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        // Rotates about Z only, so the local X axis of the prefab points along the flight path.
        transform.rotation = Quaternion.Euler(0, 0, angle);

        // Start particle system
        if (trailParticleSystem != null)
        {
            trailParticleSystem.Play();
        }
        else
        {
            // Try to find particle system in children
            trailParticleSystem = GetComponentInChildren<ParticleSystem>();
            if (trailParticleSystem != null)
            {
                trailParticleSystem.Play();
            }
            else if (enableDebugLogs)
            {
                Debug.LogWarning($"ShootingStarAttackController: No particle system found on {gameObject.name}");
            }
        }

        // Schedule laser spawn after delay
        if (laserPrefab != null)
        {
            // The laser is timed from this call, not from when the object was created.
            laserSpawnCoroutine = StartCoroutine(SpawnLaserAfterDelay());
        }
        else if (enableDebugLogs)
        {
            Debug.LogWarning($"ShootingStarAttackController: No laser prefab assigned on {gameObject.name}");
        }

        isInitialized = true;

        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackController initialized: Start={startPos}, Target={targetPos}, Distance={distance:F2}");
        }
    }

    private void Update()
    {
        if (!isInitialized)
            return;

        // Movement is computed from total elapsed time rather than added per frame, so the
        // position does not drift with frame rate.
        elapsedTime += Time.deltaTime;

        // Check if attack duration has been reached
        if (elapsedTime >= attackDuration)
        {
            // Lifetime is set by attackDuration alone; the star does not stop at the target and
            // keeps going past it until time runs out.
            DestroyAttack();
            return;
        }

        // Move towards target at moveSpeed for the attack duration
        float moveDistance = moveSpeed * elapsedTime;
        Vector3 newPosition = startPosition + direction * moveDistance;
        transform.position = newPosition;
    }

    private System.Collections.IEnumerator SpawnLaserAfterDelay()
    {
        yield return new WaitForSeconds(laserSpawnDelay);

        // isInitialized is rechecked because this resumes after a wait.
        if (laserPrefab == null || !isInitialized)
            yield break;

        // Spawn laser at start position
        spawnedLaser = Instantiate(laserPrefab, startPosition, transform.rotation);

        // Check if laser has a controller component
        ShootingStarLaser laserController = spawnedLaser.GetComponent<ShootingStarLaser>();
        if (laserController != null)
        {
            // Initialize laser to follow trail and stretch to target
            laserController.Initialize(startPosition, targetPosition, direction, distance, moveSpeed, attackDuration - laserSpawnDelay, laserSpawnDelay);
        }
        else
        {
            // If no controller, try to set up basic laser
            SetupBasicLaser(spawnedLaser, startPosition);
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackController: Spawned laser at {startPosition}, stretching to {targetPosition} (distance: {distance:F2})");
        }
    }

    private void SetupBasicLaser(GameObject laser, Vector3 spawnPos)
    {
        // Position laser at spawn point
        laser.transform.position = spawnPos;
        laser.transform.rotation = transform.rotation;

        // Try to scale laser to distance
        if (laser.TryGetComponent<SpriteRenderer>(out var spriteRenderer))
        {
            // Scale to match distance
            float spriteWidth = distance;
            // Changing size only has a visible effect when the sprite's draw mode is sliced or
            // tiled.
            spriteRenderer.size = new Vector2(spriteWidth, laserWidth);
        }

        // Try to set collider size
        if (laser.TryGetComponent<BoxCollider2D>(out var boxCollider))
        {
            boxCollider.size = new Vector2(distance, laserWidth);
            // Offsets by half the length so the box starts at the laser's origin and runs forward
            // along its local X axis.
            boxCollider.offset = new Vector2(distance / 2f, 0);
        }
    }

    private void DestroyAttack()
    {
        // Stop particle system
        if (trailParticleSystem != null)
        {
            trailParticleSystem.Stop();
        }

        // Stop laser spawn coroutine if still running
        if (laserSpawnCoroutine != null)
        {
            // Stopped here because a laser spawned after destruction would be left behind with
            // nothing to remove it.
            StopCoroutine(laserSpawnCoroutine);
            laserSpawnCoroutine = null;
        }

        // Destroy spawned laser
        if (spawnedLaser != null)
        {
            Destroy(spawnedLaser);
        }

        // Destroy parent object
        Destroy(gameObject);

        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackController: Attack destroyed");
        }
    }

    // Public method to set movement speed at runtime
    public void SetMoveSpeed(float speed)
    {
        moveSpeed = speed;
    }

    // Public method to set attack duration at runtime
    public void SetAttackDuration(float duration)
    {
        attackDuration = duration;
    }

    // Public method to set laser spawn delay at runtime
    public void SetLaserSpawnDelay(float delay)
    {
        laserSpawnDelay = delay;
    }

    /// <summary>
    /// Also covers destruction from outside, such as unloading the scene, so the laser is not
    /// orphaned.
    /// </summary>
    private void OnDestroy()
    {
        // Clean up coroutine if still running
        if (laserSpawnCoroutine != null)
        {
            StopCoroutine(laserSpawnCoroutine);
        }
        
        // Clean up spawned laser
        if (spawnedLaser != null)
        {
            Destroy(spawnedLaser);
        }
    }
}
