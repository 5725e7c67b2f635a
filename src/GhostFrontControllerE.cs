using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a ring of ghosts around the formation object; while moving the count is capped at maxGhost
/// and refilled on cooldown, while standing still one extra ghost is added every
/// stationaryAttackInterval up to maxGhost + extraGhost.
/// </summary>
public class GhostFrontControllerE : WeaponController
{
    [Header("Ghost Configuration")]
    public int maxGhost; 
    public int extraGhost;
    private List<GameObject> spawnedGhosts = new List<GameObject>();
    public float radius = 5f;
    private bool isMoving = true;  // Start with moving assumption

    [SerializeField] private float stationaryAttackInterval = 1f;  // Attack interval when stationary
    [SerializeField] private bool debugMode;  // Toggle for debug messages

    private Transform formation;
    private PlayerMovement playerMovement;  // Reference to the player's movement component
    private float stationaryAttackTimer = 0f;  // Timer to track stationary attacks
    private UnitsStats playerStats;


    protected override void Start()
    {
        base.Start();
        
        // Find the formation object in the scene
        formation = GameObject.Find("Formation").transform;
        if (!formation)
        {
            Debug.LogError("Formation object not found! 😱");
            return;
        }

        // Get the player's movement component for movement detection
        playerMovement = FindObjectOfType<PlayerMovement>();
        if (playerMovement == null)
        {
            Debug.LogError("PlayerMovement not found! 😱");
            return;
        }
        
        // Find UnitsStats component
        playerStats = FindObjectOfType<UnitsStats>();
        
        if (playerStats == null)
        {
            Debug.LogError("Player UnitsStats not found! 😱");
            return;
        }
        
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    /// <summary>
    /// Replaces the base update entirely, so cooldown ticking and firing are handled here rather
    /// than by WeaponController.
    /// </summary>
    protected override void Update()
    {
        if (playerStats != null && playerStats.IsKilled())
        {
            RemoveAllGhosts(); // Destroy all ghosts if player is dead
            return; // Stop further execution
        }
        
        // Ghosts are removed rather than frozen, so they rebuild from zero once firing is allowed
        // again.
        if (CanFire != null && !CanFire())
        {
            RemoveAllGhosts(); // Destroy all ghosts if the player can't fire
            return; // Exit the update method if the player can't fire
        }

        if (currentCooldown > 0)
        {
            currentCooldown -= Time.deltaTime;
        }

        // Determine if the player is moving
        CheckPlayerMovement();

        if (debugMode)
        {
            Debug.Log($"Frame: {Time.frameCount}, isMoving: {isMoving}, Timer: {stationaryAttackTimer:F3}, deltaTime: {Time.deltaTime:F3}, Ghosts: {spawnedGhosts.Count}");
        }

        // Attack logic for when moving or stationary
        if (isMoving && spawnedGhosts.Count < maxGhost && currentCooldown <= 0)
        {
            Attack();
        }

        // Stationary attack logic
        if (!isMoving)
        {   
            stationaryAttackTimer += Time.deltaTime;  // Increment timer by deltaTime

            // Subtracting the interval instead of zeroing keeps leftover time, so a 1s interval
            // hit at 1.03s leaves 0.03s toward the next spawn.
            if (stationaryAttackTimer >= stationaryAttackInterval)
            {
                Attack();
                // Only one spawn per frame happens even if the timer ran far past the interval, so
                // a long frame carries its surplus into later frames.
                stationaryAttackTimer -= stationaryAttackInterval;

                if (debugMode)
                {
                    Debug.Log($"Stationary Attack! Frame: {Time.frameCount}, Timer after attack: {stationaryAttackTimer:F3}");
                }
            }
        }

        // Update positions of all spawned ghosts
        UpdateGhostPositions();
    }

    /// <summary>
    /// Must run before the attack checks so the moving and stationary branches and the cap in
    /// Attack use this frame's state.
    /// </summary>
    private void CheckPlayerMovement()
    {
        // Check if the player is moving
        bool wasMoving = isMoving;
        isMoving = playerMovement.isMoving;

        // The stationary timer restarts only on the moving-to-still edge; the first extra ghost
        // therefore needs a full interval of standing still.
        if (wasMoving != isMoving)
        {
            if (debugMode)
                Debug.Log($"Frame: {Time.frameCount}, Movement state changed. Is now moving: {isMoving}");

            if (!isMoving) 
            {
                stationaryAttackTimer = 0f; // Reset timer when transitioning to stationary
                if (debugMode)
                    Debug.Log("Reset stationaryAttackTimer to 0");
            }
        }

        // Cleanup excess ghosts when moving
        if (isMoving && spawnedGhosts.Count > maxGhost)
        {
            RemoveExcessGhosts();
        }
    }

    /// <summary>
    /// Removes from the end of the list, so the newest ghosts go first and the remaining ones keep
    /// their ring slots.
    /// </summary>
    private void RemoveExcessGhosts()
    {
        // Remove excess ghosts when switching to moving with extra ghosts
        while (spawnedGhosts.Count > maxGhost)
        {
            GameObject ghost = spawnedGhosts[spawnedGhosts.Count - 1];
            spawnedGhosts.RemoveAt(spawnedGhosts.Count - 1);
            Destroy(ghost);
        }
    }

    /// <summary>
    /// Called both on cooldown while moving and on the stationary timer; the limit depends on which
    /// state is current.
    /// </summary>
    protected override void Attack()
    {
        if (debugMode)
        {
            Debug.Log($"Attack called. Frame: {Time.frameCount}");
        }

        // Max ghost limit, raised when stationary
        int maxGhostLimit = isMoving ? maxGhost : maxGhost + extraGhost;

        if (spawnedGhosts.Count < maxGhostLimit)
        {
            SpawnGhost();

            if (debugMode)
            {
                Debug.Log($"Ghost spawned. Total ghosts: {spawnedGhosts.Count}");
            }
        }
        else
        {
            if (debugMode)
            {
                Debug.Log($"Attack called but no ghost spawned. Current ghosts: {spawnedGhosts.Count}, Max: {maxGhostLimit}");
            }
        }

        // Cooldown is reset only while moving; stationary spawning is paced by the stationary
        // timer instead.
        if (isMoving)
        {
            ResetCooldown();
        }
    }

    private void SpawnGhost()
    {
        GameObject ghost = Instantiate(weaponData.Prefab, formation.position, Quaternion.identity, formation);
        
        ghost.transform.rotation = Quaternion.Euler(0, 0, 0);  // Reset rotation to neutral
        spawnedGhosts.Add(ghost);  // Track the ghost
    }

    // Update the positions of all spawned ghosts
    private void UpdateGhostPositions()
    {
        float formationRotation = formation.eulerAngles.z;  // Get the formation's Z rotation
        // With no ghosts this divides by zero, but the loop below then does nothing, so the
        // infinite step is never used.
        float angleStep = 360f / spawnedGhosts.Count;  // Calculate the angle step for spacing

        for (int i = 0; i < spawnedGhosts.Count; i++)
        {
            // Calculate angle for each ghost
            float angle = formationRotation + 90f + (angleStep * i);

            // Calculate position on the circle and set ghost position
            Vector3 position = CalculatePositionOnCircle(formation.position, radius, angle);
            spawnedGhosts[i].transform.position = position;
        }
    }

    // Calculate the position on a circle based on angle and radius
    private Vector3 CalculatePositionOnCircle(Vector3 center, float radius, float angle)
    {
        float radianAngle = angle * Mathf.Deg2Rad;  // Convert angle to radians
        float x = center.x + radius * Mathf.Cos(radianAngle);
        float y = center.y + radius * Mathf.Sin(radianAngle);

        // Z is forced to 0 instead of keeping the formation's depth.
        return new Vector3(x, y, 0);
    }

    // Remove all ghosts (at game over or cleanup)
    private void RemoveAllGhosts()
    {
        foreach (GameObject ghost in spawnedGhosts)
        {
            if (ghost != null)
            {
                Destroy(ghost);
            }
        }

        spawnedGhosts.Clear();
    }

    private void OnDisable()
    {
        foreach (GameObject ghost in spawnedGhosts)
        {
            Destroy(ghost);
        }
        spawnedGhosts.Clear();
    }
}
