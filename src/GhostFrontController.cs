using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps up to maxGhost ghosts on a circle around the formation, adding one per Space press and
/// clearing them on death or when firing is disabled.
/// </summary>
public class GhostFrontController : WeaponController
{
    [Header("Ghost Configuration")]
    public int maxGhost; // Maximum number of ghosts around the formation

    private Transform formation;    // Reference to formation object
    private UnitsStats playerStats; // The player's stats

    public float radius = 5f; // Distance from the formation for ghosts

    private List<GameObject> spawnedGhosts = new List<GameObject>(); // Track spawned ghosts

    protected override void Start()
    {
        base.Start();

        // Find the formation object
        GameObject formationObject = GameObject.Find("Formation");
        // On a missing formation or stats the method returns before registering the score record.
        formation = formationObject != null ? formationObject.transform : null;

        if (formation == null)
        {
            Debug.LogError("Formation object not found!");
            return;
        }

        // Find the player's UnitsStats component
        playerStats = FindObjectOfType<UnitsStats>(); // Automatically finds the first UnitsStats in the scene

        if (playerStats == null)
        {
            Debug.LogError("Player UnitsStats not found!");
            return;
        }

        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    protected override void Update()
    {
        base.Update();

        // Check if the player is killed based on the IsKilled() result
        if (playerStats != null && playerStats.IsKilled())
        {
            // Remove all ghosts if the player is dead
            RemoveAllGhosts();
            return;  // No attacks allowed when the player is dead
        }

        // Check if the weapon is active using the CanFire property
        if (CanFire != null && !CanFire())
        {
            RemoveAllGhosts(); // Remove ghosts when canFire is false
            return; // No attacks allowed when canFire is false
        }

        if (currentCooldown > 0)
        {
            currentCooldown -= Time.deltaTime;
        }

        // If the player presses the space key and cooldown is complete, trigger attack
        if (Input.GetKeyDown(KeyCode.Space) && currentCooldown <= 0 && spawnedGhosts.Count < maxGhost)
        {
            Attack();  // Call Attack to spawn ghosts and reset cooldown
        }
    }

    protected override void Attack()
    {
        // The cap is rechecked here because Attack can also be reached from the base controller.
        if (spawnedGhosts.Count < maxGhost)
        {
            base.Attack();
            SpawnGhost();

            // Call UpdateGhostPositions to adjust positions after a new ghost is spawned
            UpdateGhostPositions();

            // Reset the cooldown directly here to prevent immediate successive attacks
            ResetCooldown();  // Ensure cooldown reset happens after attack
        }
    }

    void SpawnGhost()
    {
        // Instantiate the ghost as a child of the formation
        GameObject newGhost = Instantiate(weaponData.Prefab, formation.position, Quaternion.identity, formation);

        // Ensure the ghost's rotation is neutral
        newGhost.transform.rotation = Quaternion.Euler(0, 0, 0);

        // Add the new ghost to the list of spawned ghosts
        spawnedGhosts.Add(newGhost);
    }

    /// <summary>
    /// Positions are set only when a ghost is added; afterwards the ghosts rely on parenting to
    /// follow the formation.
    /// </summary>
    void UpdateGhostPositions()
    {
        // Get the formation's current rotation in Z
        float formationRotation = formation.eulerAngles.z; // Only take into account rotation around the Z-axis

        // Calculate angle step for even spacing
        float angleStep = 360f / spawnedGhosts.Count; // Divide 360 degrees by the number of ghosts

        // Update the position of each ghost to form a circle around the formation, following rotation
        for (int i = 0; i < spawnedGhosts.Count; i++)
        {
            // Calculate the angle for each ghost, starting from the formation's current rotation
            float angle = formationRotation + 90f + angleStep * i;  // Add 90 degrees to start from the top

            // Position the ghost in a circular path around the formation
            Vector3 ghostPosition = CalculatePositionOnCircle(formation.position, radius, angle);

            // Update the ghost's position
            spawnedGhosts[i].transform.position = ghostPosition;
        }
    }

    // Helper function to calculate the position of the ghost in a circular path
    private Vector3 CalculatePositionOnCircle(Vector3 center, float radius, float angle)
    {
        // Convert the angle to radians for Unity's trigonometric functions
        float angleInRadians = angle * Mathf.Deg2Rad;

        // Calculate x and y positions
        float x = center.x + radius * Mathf.Cos(angleInRadians);
        float y = center.y + radius * Mathf.Sin(angleInRadians);

        // Z is forced to 0 regardless of the formation's depth.
        return new Vector3(x, y, 0f); // Keep Z neutral
    }

    void RemoveAllGhosts()
    {
        foreach (GameObject ghost in spawnedGhosts)
        {
            // Ghosts destroyed elsewhere read as null and are skipped before the list is cleared.
            if (ghost != null)
            {
                Destroy(ghost);
            }
        }
        spawnedGhosts.Clear();
    }

    /// <summary>
    /// Clears ghosts when the controller is disabled, so none are left behind on the formation.
    /// </summary>
    private void OnDisable()
    {
        foreach (GameObject ghost in spawnedGhosts)
        {
            Destroy(ghost);
        }
        spawnedGhosts.Clear();
    }
}
