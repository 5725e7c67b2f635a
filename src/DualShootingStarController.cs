using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns two mirrored rows of shooting stars around this transform and destroys itself once every
/// star has expired or been destroyed.
/// </summary>
public class DualShootingStarController : MonoBehaviour
{
    [Header("Spawn Settings")]
    [Tooltip("Number of shooting stars to spawn on each side")]
    [SerializeField] private int starsPerSide = 2; // Number of stars on each side
    [Tooltip("Distance from center to the first shooting star on each side")]
    [SerializeField] private float spawnOffset = 1f; // Distance from center to first star on each side
    [Tooltip("Spacing between shooting stars on each side")]
    [SerializeField] private float starSpacing = 1f; // Spacing between stars on each side
    [Tooltip("Total distance the shooting stars travel from top to bottom")]
    [SerializeField] private float travelDistance = 10f; // Distance the stars travel from top to bottom
    
    [Header("Attack Settings")]
    [Tooltip("Speed of the shooting star movement")]
    [SerializeField] private float moveSpeed = 20f; // Speed of the shooting stars
    [Tooltip("Delay before spawning the laser beam after the trail starts")]
    [SerializeField] private float laserSpawnDelay = 0.5f; // Delay before spawning the laser
    [Tooltip("Total duration of the attack before destroying everything")]
    [SerializeField] private float attackDuration = 3f; // Total duration before destroying prefab
    
    [Header("Shooting Star Prefab")]
    [Tooltip("Prefab for the shooting star attack (must have ShootingStarAttackController)")]
    [SerializeField] private GameObject shootingStarPrefab; // The shooting star prefab to instantiate
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    private List<GameObject> spawnedShootingStars = new List<GameObject>();
    private int expiredCount = 0; // Track expired shooting stars
    private bool isInitialized = false;

    private void Start()
    {
        // Auto-initialize in Start
        Initialize();
    }

    /// <summary>
    /// Initialize the dual shooting star system with current transform rotation
    /// </summary>
    public void Initialize()
    {
        if (shootingStarPrefab == null)
        {
            Debug.LogError($"DualShootingStarController: Shooting star prefab is not assigned on {gameObject.name}");
            return;
        }

        // Get Z-rotation from current transform
        float rotationZ = transform.eulerAngles.z;
        
        // Calculate direction from Z-rotation
        float angleRad = rotationZ * Mathf.Deg2Rad;
        // Unit vector along this object's local X axis; the rows are laid out along it. At
        // rotation 0 it is (1,0); at 90 it is (0,1).
        Vector3 moveDir = new Vector3(Mathf.Cos(angleRad), Mathf.Sin(angleRad), 0f);
        Vector3 moveDirNeg = -moveDir;
        
        // Calculate perpendicular direction for spacing (rotated 90 degrees)
        Vector3 perpendicularDir = new Vector3(-Mathf.Sin(angleRad), Mathf.Cos(angleRad), 0f);
        Vector3 perpendicularDirNeg = -perpendicularDir;
        
        Vector3 lineStartPosition = transform.position;

        // Half the travel distance along each perpendicular direction
        Vector3 travelForward = perpendicularDir * (travelDistance / 2f);
        Vector3 travelBackward = perpendicularDirNeg * (travelDistance / 2f);

        // Spawn left side stars
        for (int i = 0; i < starsPerSide; i++)
        {
            // With spawnOffset 1, starSpacing 1 and starsPerSide 2, the stars sit 1 and 2 units
            // from the centre.
            float offset = (spawnOffset + (i * starSpacing));
            // The left row sits on the negative move side and travels toward +perpendicular. The
            // right row mirrors both, so the rows sweep in opposite directions.
            Vector3 leftStartPos = lineStartPosition + (moveDirNeg * offset);
            Vector3 leftSpawnPos = leftStartPos + travelBackward; // Where the star starts
            Vector3 leftTargetPos = leftStartPos + travelForward; // Where the star travels to
            
            GameObject leftStar = SpawnShootingStar(leftSpawnPos, leftTargetPos, $"LeftStar_{i + 1}");
            // Null comes back when the prefab lacks the controller. Such stars are left out of the
            // list, so the expiry count never waits for them.
            if (leftStar != null)
            {
                spawnedShootingStars.Add(leftStar);
            }
        }

        // Spawn right side stars (travelling the opposite way)
        for (int i = 0; i < starsPerSide; i++)
        {
            float offset = (spawnOffset + (i * starSpacing));
            Vector3 rightStartPos = lineStartPosition + (moveDir * offset);
            Vector3 rightSpawnPos = rightStartPos + travelForward; // Where the star starts
            Vector3 rightTargetPos = rightStartPos + travelBackward; // Where the star travels to
            
            GameObject rightStar = SpawnShootingStar(rightSpawnPos, rightTargetPos, $"RightStar_{i + 1}");
            if (rightStar != null)
            {
                spawnedShootingStars.Add(rightStar);
            }
        }

        // Update's alive check waits for this flag. If the prefab is missing it stays false, and
        // the object never removes itself.
        isInitialized = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"DualShootingStarController initialized: Z-Rotation={rotationZ:F2}°, StarsPerSide={starsPerSide}, SpawnOffset={spawnOffset:F2}, StarSpacing={starSpacing:F2}, TravelDistance={travelDistance:F2}");
        }
    }

    /// <summary>
    /// Spawns a shooting star at the start position, moving towards the target position
    /// </summary>
    private GameObject SpawnShootingStar(Vector3 startPos, Vector3 targetPos, string name)
    {
        // Parented to this transform, so destroying the controller takes the stars with it. The
        // positions are in world space.
        GameObject shootingStar = Instantiate(shootingStarPrefab, startPos, Quaternion.identity, transform);
        shootingStar.name = name;

        // Get the attack controller and set up movement with delayed laser spawn
        ShootingStarAttackController attackController = shootingStar.GetComponent<ShootingStarAttackController>();
        if (attackController == null)
        {
            Debug.LogError($"DualShootingStarController: Shooting star prefab does not have ShootingStarAttackController component on {gameObject.name}");
            Destroy(shootingStar);
            return null;
        }

        // Ensure the shooting star matches our settings
        attackController.SetMoveSpeed(moveSpeed);
        attackController.SetAttackDuration(attackDuration);
        attackController.SetLaserSpawnDelay(laserSpawnDelay);
        
        // Initialize the movement
        attackController.Initialize(startPos, targetPos);
        
        // Monitor this specific star for expiration
        StartCoroutine(MonitorShootingStar(shootingStar));

        if (enableDebugLogs)
        {
            Debug.Log($"DualShootingStarController: Spawned {name} at {startPos}, target {targetPos}");
        }

        return shootingStar;
    }

    /// <summary>
    /// Monitor a shooting star and check if all have expired
    /// </summary>
    private System.Collections.IEnumerator MonitorShootingStar(GameObject shootingStar)
    {
        // A star counts as expired after attackDuration even if it still exists. The coroutine
        // stops if this object is destroyed first.
        yield return new WaitForSeconds(attackDuration);
        
        expiredCount++;
        
        if (enableDebugLogs)
        {
            string starName = shootingStar != null ? shootingStar.name : "Unknown";
            Debug.Log($"DualShootingStarController: Shooting star {starName} expired. Total expired: {expiredCount}/{spawnedShootingStars.Count}");
        }
        
        // When all shooting stars have expired, destroy the prefab
        if (expiredCount >= spawnedShootingStars.Count)
        {
            DestroyPrefab();
        }
    }
    
    private void Update()
    {
        // Check if all shooting stars have been destroyed
        if (isInitialized && spawnedShootingStars.Count > 0)
        {
            // Count how many shooting stars are still alive (not null)
            int aliveCount = 0;
            // Unity's overloaded null check treats destroyed objects as null, so a star destroyed
            // elsewhere counts as dead here.
            foreach (GameObject star in spawnedShootingStars)
            {
                if (star != null)aliveCount++;
            }
            
            // If all shooting stars are destroyed but expiredCount hasn't reached the total, destroy the dual controller
            if (aliveCount == 0 && expiredCount < spawnedShootingStars.Count)
            {
                // Makes this branch false from now on, and any monitor that finishes later also
                // meets its >= check.
                expiredCount = spawnedShootingStars.Count; // Set to trigger the destroy condition
                if (enableDebugLogs)
                {
                    Debug.Log($"DualShootingStarController: All shooting stars destroyed. Destroying prefab {gameObject.name}");
                }
                DestroyPrefab();
            }
        }
    }

    /// <summary>
    /// Destroys the entire dual shooting star prefab and all its shooting stars
    /// </summary>
    private void DestroyPrefab()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"DualShootingStarController: All shooting stars expired. Destroying prefab {gameObject.name}");
        }
        
        // Destroy all spawned shooting stars
        foreach (GameObject shootingStar in spawnedShootingStars)
        {
            if (shootingStar != null)
            {
                Destroy(shootingStar);
            }
        }
        
        // Destroy this dual controller GameObject
        Destroy(gameObject);
    }

    /// <summary>
    /// Also covers destruction from outside, such as a scene unload or another script, so no star
    /// is left behind.
    /// </summary>
    private void OnDestroy()
    {
        // Clean up spawned stars if the controller is destroyed
        foreach (GameObject shootingStar in spawnedShootingStars)
        {
            if (shootingStar != null)
            {
                Destroy(shootingStar);
            }
        }
    }

    /// <summary>
    /// Public method to set the number of stars per side
    /// </summary>
    public void SetStarsPerSide(int count)
    {
        // The setters only affect stars spawned by a later Initialize call. Start has already
        // spawned one set.
        starsPerSide = count;
    }

    /// <summary>
    /// Public method to set the spawn offset
    /// </summary>
    public void SetSpawnOffset(float offset)
    {
        spawnOffset = offset;
    }

    /// <summary>
    /// Public method to set the star spacing
    /// </summary>
    public void SetStarSpacing(float spacing)
    {
        starSpacing = spacing;
    }

    /// <summary>
    /// Public method to set the travel distance
    /// </summary>
    public void SetTravelDistance(float distance)
    {
        travelDistance = distance;
    }

    /// <summary>
    /// Public method to set the move speed
    /// </summary>
    public void SetMoveSpeed(float speed)
    {
        moveSpeed = speed;
    }

    /// <summary>
    /// Public method to set the attack duration
    /// </summary>
    public void SetAttackDuration(float duration)
    {
        attackDuration = duration;
    }
}
