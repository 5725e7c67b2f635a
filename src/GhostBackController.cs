using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns one ghost per attack at a random wall-free point within spawnRange of the controller.
/// </summary>
public class GhostBackController : WeaponController
{
    [Header("Ghost Configuration")]
    [SerializeField] private float spawnRange = 10f; // Range from the controller to spawn the ghost

    private List<GameObject> spawnedGhosts = new List<GameObject>();

    [SerializeField]
    private GameObject spawnGhostEffect;
    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }
    protected override void Update()
    {
        base.Update();
    }

    protected override void Attack()
    {
        base.Attack();
        SpawnGhost();
    }
    private void SpawnGhost()
    {
        // Bounded retries: if every sampled point is behind a wall, this attack spawns nothing and
        // only logs a warning.
        int maxAttempts = 10; // Limit to avoid infinite loops
        for (int i = 0; i < maxAttempts; i++)
        {
            // Get a random position on the unit circle and limit the distance to the spawn range
            Vector2 randomCircle = Random.insideUnitCircle.normalized;
            // The distance is uniform in [0, spawnRange], so spawns cluster toward the centre
            // rather than spreading evenly over the disc.
            float randomDistance = Random.Range(0f, spawnRange); // Ensure the ghost spawns within the range
            Vector3 spawnPosition = transform.position + new Vector3(randomCircle.x, randomCircle.y, 0) * randomDistance;

            // Check if there's a wall between the formation and the spawn position
            RaycastHit2D hit = Physics2D.Raycast(transform.position, spawnPosition - transform.position, randomDistance, LayerMask.GetMask("Wall"));
            if (hit.collider == null) // No wall, safe to spawn
            {
                // Spawn the spawn ghost effect
                if (spawnGhostEffect != null)
                {
                    Debug.Log("Spawning ghost effect at: " + spawnPosition);
                    Instantiate(spawnGhostEffect, spawnPosition, Quaternion.identity); // No rotation or parent needed
                }
                else
                {
                    Debug.LogWarning("Spawn Ghost Effect prefab is not assigned!");
                }

                // Instantiate the ghost at the calculated position
                GameObject spawnedGhost = Instantiate(weaponData.Prefab, spawnPosition, Quaternion.identity);

                // Add the spawned ghost to the list
                spawnedGhosts.Add(spawnedGhost);

                // Stops after the first clear point so each attack spawns at most one ghost.
                return;
            }
        }

        Debug.LogWarning("Could not find a clear position to spawn ghost after " + maxAttempts + " attempts.");
    }
}
