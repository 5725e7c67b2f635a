/*
 * Spawns one shooting star every spawnInterval seconds. Each star starts just outside the
 * orthographic camera view on a random side and is aimed at the current position of the object
 * tagged "Player". Start looks up the camera and player, disables the component if no prefab is
 * assigned, and otherwise starts SpawnLoop. StopSpawning and OnDestroy end the loop through
 * isSpawning and spawnCoroutine. If the player is missing at spawn time, the lookup is retried on
 * each spawn, and each instance is set up through ShootingStarAttackController.Initialize.
 */
using UnityEngine;

/// <summary>
/// Tester script for spawning shooting star attacks periodically.
/// </summary>
public class ShootingStarAttackTester : MonoBehaviour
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
    /// The wait comes before every spawn, so the first star appears spawnInterval seconds after
    /// Start.
    /// </summary>
    [Header("Spawn Settings")]
    [SerializeField]
    [Tooltip("Delay between each spawn (seconds)")]
    private float spawnInterval = 0.5f;

    [SerializeField]
    [Tooltip("Offset from screen edge for starting position")]
    private float screenEdgeOffset = 2f;

    /// <summary>
    /// If the player is closer to the start than this, the target is pushed along the same
    /// direction until it is exactly this far away.
    /// </summary>
    [SerializeField]
    [Tooltip("Minimum distance from start to target")]
    private float minDistance = 10f;

    [Header("Debug")]
    [SerializeField]
    private bool enableDebugLogs = true;

    private Camera mainCamera;
    /// <summary>
    /// Found by the "Player" tag. It is searched for again on each spawn while it is null, so a
    /// player that appears later is picked up.
    /// </summary>
    private Transform playerTransform;
    private Coroutine spawnCoroutine;
    private bool isSpawning;

    private void Start()
    {
        // A missing player is only logged here. Spawning still starts, and each spawn retries the
        // lookup.
        InitializeComponents();
        
        if (shootingStarPrefab == null)
        {
            Debug.LogError("ShootingStarAttackTester: Shooting star prefab is not assigned!");
            enabled = false;
            return;
        }

        StartSpawning();
    }

    private void OnDestroy()
    {
        StopSpawning();
    }

    private void InitializeComponents()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
            if (mainCamera == null)
            {
                Debug.LogError("ShootingStarAttackTester: No main camera found!");
            }
        }

        // Find player by tag
        if (playerTransform == null)
        {
            // The lookup returns an active object with the tag, or null when there is none.
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj != null)
            {
                playerTransform = playerObj.transform;
                if (enableDebugLogs)
                {
                    Debug.Log($"ShootingStarAttackTester: Found player: {playerObj.name}");
                }
            }
            else
            {
                Debug.LogError("ShootingStarAttackTester: Player not found! Make sure player has 'Player' tag.");
            }
        }
    }

    public void StartSpawning()
    {
        // Without this guard, a second call would run two spawn loops at once.
        if (isSpawning)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("ShootingStarAttackTester: Already spawning!");
            }
            return;
        }

        isSpawning = true;
        // The handle is kept so that StopSpawning can stop this exact loop.
        spawnCoroutine = StartCoroutine(SpawnLoop());
        if (enableDebugLogs)
        {
            Debug.Log("ShootingStarAttackTester: Started spawning shooting stars");
        }
    }

    public void StopSpawning()
    {
        if (!isSpawning)
            return;

        isSpawning = false;
        if (spawnCoroutine != null)
        {
            StopCoroutine(spawnCoroutine);
            spawnCoroutine = null;
        }
        if (enableDebugLogs)
        {
            Debug.Log("ShootingStarAttackTester: Stopped spawning shooting stars");
        }
    }

    private System.Collections.IEnumerator SpawnLoop()
    {
        while (isSpawning)
        {
            // spawnInterval is read on each iteration, so SetSpawnInterval takes effect at the
            // next wait.
            yield return new WaitForSeconds(spawnInterval);
            SpawnShootingStar();
        }
    }

    private void SpawnShootingStar()
    {
        if (shootingStarPrefab == null)
        {
            Debug.LogError("ShootingStarAttackTester: Cannot spawn - prefab is null!");
            return;
        }

        if (playerTransform == null)
        {
            // The retry goes through InitializeComponents, so every spawn without a player also
            // logs that method's error.
            InitializeComponents();
            if (playerTransform == null)
            {
                Debug.LogWarning("ShootingStarAttackTester: Cannot spawn - player not found!");
                return;
            }
        }

        // Calculate random starting position outside camera view
        Vector3 spawnPosition = CalculateRandomStartPosition();

        // Get player's current position as target
        Vector3 targetPosition = playerTransform.position;
        
        // Ensure minimum distance from start to target
        float distance = Vector3.Distance(spawnPosition, targetPosition);
        // Example: a start at (0,0) and a player at (3,4) are 5 apart. Since 5 < 10, the target
        // becomes (6,8), beyond the player along the same line.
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
            Debug.LogError("ShootingStarAttackTester: Shooting star prefab doesn't have ShootingStarAttackController component!");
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
            Debug.Log($"ShootingStarAttackTester: Spawned shooting star from {spawnPosition} to {targetPosition} (distance: {distance:F2})");
        }
    }

    private Vector3 CalculateRandomStartPosition()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
            if (mainCamera == null)
            {
                Debug.LogError("ShootingStarAttackTester: No main camera found!");
                return transform.position;
            }
        }

        // Get camera view bounds
        float halfHeight = mainCamera.orthographicSize;
        // Example: with orthographicSize 5 and aspect 16/9, halfWidth is about 8.89. A left-side
        // spawn with offset 2 then sits at about x = camera x - 10.89.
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
    public void SetSpawnInterval(float interval)
    {
        // There is no validation. The value is used at the loop's next wait.
        spawnInterval = interval;
        if (enableDebugLogs)
        {
            Debug.Log($"ShootingStarAttackTester: Spawn interval set to {interval}s");
        }
    }

    public void SetShootingStarPrefab(GameObject prefab)
    {
        // A null prefab makes each spawn log an error and skip, while the spawn loop keeps
        // running.
        shootingStarPrefab = prefab;
        if (enableDebugLogs)
        {
            if (prefab != null)
            {
                Debug.Log($"ShootingStarAttackTester: Shooting star prefab set to '{prefab.name}'");
            }
            else
            {
                Debug.Log("ShootingStarAttackTester: Shooting star prefab cleared");
            }
        }
    }
}
