using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FireballController : WeaponController
{
    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    protected override void Attack()
    {
        base.Attack();
        // With no visible enemy in range nothing spawns, and the attack is skipped for this cycle.
        GameObject enemy = GetRandomEnemyInRange(weaponData.Range); // Finds a random enemy within range
        if (enemy != null)
        {
            GameObject FireballObj = Instantiate(weaponData.Prefab);
            FireballObj.transform.position = transform.position; // Spawns at the weapon's position
            // Scale the fireball sprite a bit with attackSize stat
            Vector3 baseScale = weaponData.Prefab.transform.localScale;
            float sizeMultiplier = BaseStats.instance.CurrentAttackSize;
            // Prefab scale times stat, so the spawned fireball's scale never compounds.
            FireballObj.transform.localScale = baseScale * sizeMultiplier;
            Vector2 direction = (enemy.transform.position - transform.position).normalized; // Calculates the direction of the enemy
            FireballObj.GetComponent<FireballBehaviour>().DirectionChecker(direction); // Directs the fireball to the enemy

        }
    }

    // Helper method to find a random enemy within range
    private GameObject GetRandomEnemyInRange(float range)
    {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");

        List<GameObject> allEnemies = new List<GameObject>();
        // Walls and obstacles block line of sight, so enemies behind cover are never chosen.
        LayerMask layerMask = LayerMask.GetMask("Wall", "Obstacle");


        // Find enemies within range and !cover
        foreach (GameObject enemy in airEnemies.Concat(groundEnemies)) // Combines the two enemy types
        {
            if (Vector2.Distance(transform.position, enemy.transform.position) <= range)
            {
                Vector2 direction = (enemy.transform.position - transform.position).normalized; // Direction to target
                float distance = Vector2.Distance(transform.position, enemy.transform.position); // Total distance
                // The ray stops at the enemy's distance, so only cover in between counts.
                RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, distance, layerMask);
                if (hit.collider == null)
                allEnemies.Add(enemy);
            }
        }

        if (allEnemies.Count > 0)
        {
            // Integer Random.Range excludes the upper bound, so any list entry can be picked.
            int randomIndex = Random.Range(0, allEnemies.Count);
            return allEnemies[randomIndex];
        }
        else
        {
            return null;
        }
    }
}
