/*
 * Works like the plain axe controller, but adds a three-attack cycle counted in attackCounter.
 * Every third attack throws a single axe built from Prefab2 at a random enemy in Range. The other
 * attacks throw up to Amount axes from Prefab at random in-range enemies, FireDelay apart. Targets
 * are picked by tag and distance only, and each axe is scaled by CurrentAttackSize and aimed at
 * its target when spawned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AxeControllerE : WeaponController
{
    /// <summary>
    /// Reset in Start, so the first special throw is the third attack that actually fires.
    /// </summary>
    private int attackCounter;

    protected override void Start()
    {
        base.Start();
        attackCounter = 0;
    }

    protected override void Attack()
    {
        base.Attack();
        ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        StartCoroutine(FireAxesInSequence());
    }

    private System.Collections.IEnumerator FireAxesInSequence()
    {
        if (weaponData.Amount <= 0)
        {
            yield break;
        }

        // The counter advances only after the Amount check, so empty attacks do not move the
        // cycle. Counter values 3, 6, 9 and so on select Prefab2.
        attackCounter++;
        bool isThirdAttack = attackCounter % 3 == 0;
        GameObject prefabToUse = isThirdAttack ? weaponData.Prefab2 : weaponData.Prefab;

        // The special throw fires one axe whatever Amount is, with no delay, and fires nothing
        // when no enemy is in range.
        if (isThirdAttack)
        {
            // Fire a single axe at a random enemy in range
            List<GameObject> enemiesInRange = GetEnemiesInRange(weaponData.Range);
            if (enemiesInRange.Count > 0)
            {
                GameObject randomEnemy = enemiesInRange[Random.Range(0, enemiesInRange.Count)];
                FireAxeAtTarget(randomEnemy, prefabToUse);
            }
        }
        else
        {
            // Fire each axe at a random enemy in range
            for (int i = 0; i < weaponData.Amount; i++)
            {
                // The list is rebuilt before each throw because enemies may have died or moved
                // during the previous wait.
                List<GameObject> enemiesInRange = GetEnemiesInRange(weaponData.Range);
                if (enemiesInRange.Count > 0)
                {
                    // Integer Random.Range excludes its upper bound, so indices 0 to Count - 1 are
                    // possible, and the same enemy can be picked repeatedly.
                    GameObject randomEnemy = enemiesInRange[Random.Range(0, enemiesInRange.Count)];
                    FireAxeAtTarget(randomEnemy, prefabToUse);
                    yield return new WaitForSeconds(weaponData.FireDelay); // Wait for the fire delay
                }
                else
                {
                    // If there are no enemies left in range, stop firing
                    break;
                }
            }
        }
    }

    private List<GameObject> GetClosestEnemiesSorted()
    {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        GameObject[] enemies = airEnemies.Concat(groundEnemies).ToArray();
        LayerMask enemyMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        List<GameObject> visibleEnemies = new List<GameObject>();

        foreach (GameObject enemy in enemies)
        {
            Vector2 directionToEnemy = (enemy.transform.position - transform.position).normalized;
            float distanceToEnemy = Vector2.Distance(transform.position, enemy.transform.position);

            RaycastHit2D hit = Physics2D.Raycast(transform.position, directionToEnemy, distanceToEnemy, enemyMask);
            if (hit.collider != null)
            {
                if (hit.collider.tag == "AirEnemy" || hit.collider.tag == "GroundEnemy")
                {
                    visibleEnemies.Add(hit.collider.gameObject);
                }
            }
        }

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
            // The comparison is inclusive: an enemy at exactly Range is a valid target.
            if (distanceToEnemy <= range)
            {
                enemiesInRange.Add(enemy);
            }
        }
        return enemiesInRange;
    }

    private void FireAxeAtTarget(GameObject targetEnemy, GameObject prefab)
    {
        GameObject newAxe = Instantiate(prefab, transform.position, Quaternion.identity);
        // The base size comes from whichever prefab was chosen, so Prefab and Prefab2 can differ
        // before both are multiplied by CurrentAttackSize.
        Vector3 weaponScale = prefab.transform.localScale;
        float attackSize = BaseStats.instance.CurrentAttackSize;
        newAxe.transform.localScale = weaponScale * attackSize;
        Vector2 direction = (targetEnemy.transform.position - transform.position).normalized;
        // Both prefabs are looked up through AxeBehaviour here, so whichever prefab is used needs
        // that component.
        newAxe.GetComponent<AxeBehaviour>().DirectionChecker(direction);
    }
}
