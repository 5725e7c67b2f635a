using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns multiple shooting star attacks radially around a spawn point.
/// All shooting stars are destroyed when attackDuration ends, then this prefab is destroyed.
/// </summary>
public class RadialShootingStarController : MonoBehaviour
{
    [Header("Spawn Settings")]
    [SerializeField]
    [Tooltip("Number of shooting stars to spawn")]
    private int numberOfStars = 4;
    
    [SerializeField]
    [Tooltip("Distance from spawn position to start the shooting stars")]
    private float spawnRadius = 5f;
    
    [SerializeField]
    [Tooltip("Distance beyond player that shooting stars will travel")]
    private float travelDistanceBeyondPlayer = 5f;
    
    [Header("Shooting Star Prefab")]
    [SerializeField] 
    [Tooltip("Prefab for the shooting star attack (must have ShootingStarAttackController)")]
    private GameObject shootingStarPrefab;
    
    [Header("Attack Settings")]
    [SerializeField] 
    [Tooltip("Speed of the shooting star movement")]
    private float moveSpeed = 20f;
    
    [SerializeField]
    [Tooltip("Delay before spawning the laser beam after the trail starts")]
    private float laserSpawnDelay = 0.5f;
    
    [SerializeField]
    [Tooltip("Total duration of the attack before destroying everything")]
    private float attackDuration = 3f;
    
    [SerializeField] 
    [Tooltip("Offset for target position. Each shooting star applies this offset independently based on its rotation")]
    private float targetOffset = 0f;
    
    [SerializeField] 
    [Tooltip("Enable random rotation. The 180-degree pattern will start at a random angle")]
    private bool useRandomRotation = false;
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    private List<GameObject> spawnedShootingStars = new List<GameObject>();
    /// <summary>
    /// Counts stars past attackDuration; once it reaches the spawned total, the whole attack is
    /// torn down.
    /// </summary>
    private int expiredCount = 0;
    private bool isInitialized = false;
    private Transform playerTransform;
    
    void Start()
    {
        // Initialize aims at the player's position at this moment; the stars do not follow later
        // movement.
        Initialize();
    }
    
    public void Initialize()
    {
        // Validate references
        if (shootingStarPrefab == null)
        {
            Debug.LogError("RadialShootingStarController: Shooting star prefab is not assigned on " + gameObject.name);
            return;
        }
        
        // Get player reference
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
        {
            Debug.LogError("RadialShootingStarController: Player not found! Cannot target player position.");
            return;
        }
        playerTransform = player.transform;
        
        // This is the target the stars aim at, not where they spawn.
        Vector3 spawnCenter = playerTransform.position;  // Player's position when pattern activated
        Vector3 startCenter = transform.position;  // Original position of this game object (where shooting stars start)
        
        // Calculate angle step (180 degrees divided by number of stars)
        float angleStep = 180f / numberOfStars;
        
        // Calculate random base rotation if enabled
        float randomBaseRotation = 0f;
        if (useRandomRotation)
        {
            randomBaseRotation = Random.Range(0f, 360f);
        }
        
        // Calculate aim direction for targetOffset calculation
        Vector3 firstDirection = (spawnCenter - startCenter).normalized;
        float aimAngleDegrees = Mathf.Atan2(firstDirection.y, firstDirection.x) * Mathf.Rad2Deg;
        
        // Spawn shooting stars in a radial pattern around the original position
        for (int i = 0; i < numberOfStars; i++)
        {
            // Calculate angle for this shooting star (0 to 180 degrees, half circle in front of spawn center)
            float angleDegrees = i * angleStep + randomBaseRotation;
            float angleRadians = angleDegrees * Mathf.Deg2Rad;
            
            // Calculate spawn position offset from center
            Vector3 spawnOffset = new Vector3(
                Mathf.Cos(angleRadians),
                Mathf.Sin(angleRadians),
                0f
            ) * spawnRadius;
            
            // Calculate actual spawn position from this game object's position
            Vector3 spawnPos = startCenter + spawnOffset;
            
            // Calculate target offset direction (perpendicular to aim direction)
            Vector3 targetOffsetDirection;
            if (targetOffset != 0f)
            {
                // The offset direction turns with each star's angle, so stars miss the player on
                // different sides.
                float perpendicularAngleRadians = (aimAngleDegrees + 90f + angleDegrees) * Mathf.Deg2Rad;
                targetOffsetDirection = new Vector3(
                    Mathf.Cos(perpendicularAngleRadians),
                    Mathf.Sin(perpendicularAngleRadians),
                    0f
                );
            }
            else
            {
                targetOffsetDirection = Vector3.zero;
            }
            
            // Calculate target position (player position + offset)
            Vector3 targetPos = spawnCenter + (targetOffsetDirection * targetOffset);
            
            // Calculate direction toward target and extend it beyond player
            Vector3 directionToTarget = (targetPos - spawnPos).normalized;
            // Carries each star past the player along its own line, e.g. 5 units further out.
            Vector3 extendedTargetPos = targetPos + (directionToTarget * travelDistanceBeyondPlayer);
            
            // Spawn shooting star
            GameObject shootingStar = SpawnShootingStar(spawnPos, extendedTargetPos, angleDegrees, $"Star_{i + 1}");
            // Failed spawns are left out of the list, so the expiry count only covers stars that
            // exist.
            if (shootingStar != null)
            {
                spawnedShootingStars.Add(shootingStar);
            }
        }
        
        // Set only after a full spawn, so the Update check stays off after an early return.
        isInitialized = true;
        
        if (enableDebugLogs)
        {
            string randomInfo = useRandomRotation ? $", RandomBaseRotation={randomBaseRotation:F2}°" : "";
            Debug.Log($"RadialShootingStarController initialized: NumberOfStars={numberOfStars}, SpawnRadius={spawnRadius:F2}, AngleStep={angleStep:F2}°{randomInfo}");
        }
    }
    
    GameObject SpawnShootingStar(Vector3 startPos, Vector3 targetPos, float zRotation, string name)
    {
        // Instantiate shooting star
        GameObject shootingStar = Instantiate(shootingStarPrefab, startPos, Quaternion.identity, transform);
        shootingStar.name = name;
        
        // Get shooting star controller
        ShootingStarAttackController shootingStarController = shootingStar.GetComponent<ShootingStarAttackController>();
        if (shootingStarController == null)
        {
            Debug.LogError($"RadialShootingStarController: Shooting star prefab does not have ShootingStarAttackController component on {gameObject.name}");
            Destroy(shootingStar);
            return null;
        }
        
        // Configure shooting star
        shootingStarController.SetMoveSpeed(moveSpeed);
        // Each star gets the same duration that MonitorShootingStar waits for.
        shootingStarController.SetAttackDuration(attackDuration);
        shootingStarController.SetLaserSpawnDelay(laserSpawnDelay);
        
        // Initialize the shooting star with start and target positions
        shootingStarController.Initialize(startPos, targetPos);
        
        // Rotate the shooting star on its calculated angle (in addition to its original rotation)
        Vector3 originalEuler = shootingStar.transform.eulerAngles;
        // Adds the star's angle on top of the prefab's own z rotation.
        shootingStar.transform.rotation = Quaternion.Euler(originalEuler.x, originalEuler.y, originalEuler.z + zRotation);
        
        // Set up monitoring to destroy this game object when all shooting stars are gone
        StartCoroutine(MonitorShootingStar(shootingStar));
        
        if (enableDebugLogs)
        {
            Debug.Log($"RadialShootingStarController: Spawned {name} at {startPos}, target {targetPos}, z-rotation offset {zRotation:F2}°");
        }
        
        return shootingStar;
    }
    
    IEnumerator MonitorShootingStar(GameObject shootingStar)
    {
        // Wait for attack duration
        yield return new WaitForSeconds(attackDuration);
        
        expiredCount++;
        
        if (enableDebugLogs)
        {
            // The star may already be destroyed, so its name may be missing.
            string shootingStarName = shootingStar != null ? shootingStar.name : "Unknown";
            Debug.Log($"RadialShootingStarController: Shooting star {shootingStarName} expired. Total expired: {expiredCount}/{spawnedShootingStars.Count}");
        }
        
        // Check if all shooting stars have expired (either due to time or being destroyed)
        if (expiredCount >= spawnedShootingStars.Count)
        {
            DestroyPrefab();
        }
    }
    
    void Update()
    {
        // Continuously check for destroyed shooting stars
        if (isInitialized && spawnedShootingStars.Count > 0)
        {
            // Count null references (destroyed shooting stars)
            int destroyedCount = 0;
            foreach (GameObject star in spawnedShootingStars)
            {
                if (star == null)
                    destroyedCount++;
            }
            
            // If all shooting stars are destroyed, destroy the prefab
            if (destroyedCount == spawnedShootingStars.Count && expiredCount < spawnedShootingStars.Count)
            {
                // Marks all as expired so the coroutines that are still waiting do not tear down
                // again.
                expiredCount = spawnedShootingStars.Count; // Prevent multiple calls
                if (enableDebugLogs)
                {
                    Debug.Log($"RadialShootingStarController: All shooting stars destroyed. Destroying prefab {gameObject.name}");
                }
                DestroyPrefab();
            }
        }
    }
    
    void DestroyPrefab()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"RadialShootingStarController: All shooting stars expired. Destroying prefab {gameObject.name}");
        }
        
        // Destroy all remaining shooting stars first
        foreach (GameObject shootingStar in spawnedShootingStars)
        {
            if (shootingStar != null)
            {
                // Needed even with parenting, since a star could have been re-parented elsewhere.
                Destroy(shootingStar);
            }
        }
        
        // Destroy this prefab instance
        Destroy(gameObject);
    }
    
    void OnDestroy()
    {
        // Clean up all shooting stars when this is destroyed
        foreach (GameObject shootingStar in spawnedShootingStars)
        {
            if (shootingStar != null)
            {
                Destroy(shootingStar);
            }
        }
    }
    
    /// <summary>
    /// Set the number of shooting stars to spawn.
    /// </summary>
    public void SetNumberOfStars(int count)
    {
        // Takes effect only before Initialize runs.
        numberOfStars = count;
    }
    
    /// <summary>
    /// Set the spawn radius (distance from spawn position).
    /// </summary>
    public void SetSpawnRadius(float radius)
    {
        spawnRadius = radius;
    }
    
    /// <summary>
    /// Set the travel distance beyond player.
    /// </summary>
    public void SetTravelDistanceBeyondPlayer(float distance)
    {
        travelDistanceBeyondPlayer = distance;
    }
    
    /// <summary>
    /// Set target offset independently for each shooting star.
    /// </summary>
    public void SetTargetOffset(float offset)
    {
        targetOffset = offset;
    }
    
    /// <summary>
    /// Enable or disable random rotation. When enabled, the 180-degree pattern starts at a random angle.
    /// </summary>
    public void SetUseRandomRotation(bool useRandom)
    {
        useRandomRotation = useRandom;
    }
    
    /// <summary>
    /// Set the movement speed of shooting stars.
    /// </summary>
    public void SetMoveSpeed(float speed)
    {
        moveSpeed = speed;
    }
    
    /// <summary>
    /// Set the attack duration.
    /// </summary>
    public void SetAttackDuration(float duration)
    {
        // Stars already spawned keep the duration they were given.
        attackDuration = duration;
    }
}
