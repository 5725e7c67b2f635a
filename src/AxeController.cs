/*
 * Fires a volley of axes on each attack. After the base attack and a score record, a coroutine
 * throws the first axe at the nearest enemy with a clear line of sight. It throws the rest at
 * random enemies within Range, waiting FireDelay between throws. Enemies are found by the AirEnemy
 * and GroundEnemy tags and are re-queried before every random throw, since targets can die during
 * the waits. Each axe spawns at this weapon, is scaled by CurrentAttackSize and is given a
 * normalized direction toward its target.
 */
using System.Collections.Generic;
using System.Linq; // Required for sorting
using UnityEngine;

public class AxeController : WeaponController
{
    protected override void Start()
    {
        base.Start();
    }

    protected override void Attack()
    {
        base.Attack();
        ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        StartCoroutine(FireAxesInSequence()); // Call the coroutine to start firing axes
    }

    private System.Collections.IEnumerator FireAxesInSequence()
    {
        // A zero or negative Amount throws nothing at all.
        if (weaponData.Amount <= 0)
        {
            yield break;
        }

        // The first axe: fire at the closest enemy in range
        List<GameObject> sortedEnemies = GetClosestEnemiesSorted();
        // With no visible enemy, the first throw and its delay are skipped, but the loop below
        // still starts at 1, so that volley throws at most Amount minus one axes.
        if (sortedEnemies.Count > 0)
        {
            FireAxeAtTarget(sortedEnemies[0]); // Fire at the closest enemy
            yield return new WaitForSeconds(weaponData.FireDelay); // Wait for the fire delay
        }

        // The remaining axes: fire at random enemies in range
        for (int i = 1; i < weaponData.Amount; i++)
        {
            List<GameObject> enemiesInRange = GetEnemiesInRange(weaponData.Range);
            if (enemiesInRange.Count > 0)
            {
                // Integer Random.Range excludes its upper bound, so indices 0 to Count - 1 are
                // possible, and the same enemy can draw several axes.
                GameObject randomEnemy = enemiesInRange[Random.Range(0, enemiesInRange.Count)];
                FireAxeAtTarget(randomEnemy); // Fire at a random enemy
                yield return new WaitForSeconds(weaponData.FireDelay); // Wait for the fire delay
            }
            else
            {
                // If there are no enemies left in range, stop firing
                break;
            }
        }
    }

    private List<GameObject> GetClosestEnemiesSorted()
    {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        GameObject[] enemies = airEnemies.Concat(groundEnemies).ToArray();
        // Wall is part of the mask, so a wall between the weapon and an enemy stops the ray first
        // and hides that enemy.
        LayerMask enemyMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        List<GameObject> visibleEnemies = new List<GameObject>();

        foreach (GameObject enemy in enemies)
        {
            Vector2 directionToEnemy = (enemy.transform.position - transform.position).normalized;
            float distanceToEnemy = Vector2.Distance(transform.position, enemy.transform.position);

            // The ray is cut off at the enemy's own distance. The first collider on these layers
            // decides what is visible.
            RaycastHit2D hit = Physics2D.Raycast(transform.position, directionToEnemy, distanceToEnemy, enemyMask);
            if (hit.collider != null)
            {
                // This adds the collider actually hit, which may be a nearer enemy standing in the
                // way rather than the one aimed at. The list can therefore hold the same enemy
                // more than once.
                if (hit.collider.tag == "AirEnemy" || hit.collider.tag == "GroundEnemy")
                {
                    visibleEnemies.Add(hit.collider.gameObject);
                }
            }
        }

        // The list is ascending by distance, so index 0 is the nearest visible enemy. This choice
        // does not look at weaponData.Range.
        visibleEnemies = visibleEnemies
            .OrderBy(e => Vector2.Distance(transform.position, e.transform.position))
            .ToList();

        return visibleEnemies;
    }

    private List<GameObject> GetEnemiesInRange(float range)
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("AirEnemy").Concat(GameObject.FindGameObjectsWithTag("GroundEnemy")).ToArray();
        List<GameObject> enemiesInRange = new List<GameObject>();

        foreach (GameObject enemy in enemies)
        {
            float distanceToEnemy = Vector2.Distance(transform.position, enemy.transform.position);
            // The comparison is inclusive: an enemy at exactly Range still counts.
            if (distanceToEnemy <= range)
            {
                enemiesInRange.Add(enemy);
            }
        }
        return enemiesInRange;
    }

    private void FireAxeAtTarget(GameObject targetEnemy)
    {
        GameObject newAxe = Instantiate(weaponData.Prefab, transform.position, Quaternion.identity);
        Vector3 weaponScale = weaponData.Prefab.transform.localScale;
        float attackSize = BaseStats.instance.CurrentAttackSize;
        // This is the prefab scale times CurrentAttackSize, e.g. a prefab at (1,1,1) with size 1.5
        // spawns at (1.5,1.5,1.5).
        newAxe.transform.localScale = weaponScale * attackSize;
        Vector2 direction = (targetEnemy.transform.position - transform.position).normalized;
        // The spawned prefab must carry AxeBehaviour. It receives the unit vector toward the
        // target as it stood at throw time.
        newAxe.GetComponent<AxeBehaviour>().DirectionChecker(direction);
    }
}
