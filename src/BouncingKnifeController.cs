/*
 * Fires a volley of knives one at a time. Each Attack aims at the nearest enemy the ray can reach,
 * spawns a scaled knife toward it and counts amount down by one. While shots remain, it schedules
 * the next Attack after fireDelay; when amount reaches zero it restores the count from
 * initialAmount without scheduling another.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class BouncingKnifeController : WeaponController
{
    /// <summary>
    /// Copy of amount taken in Start, because amount is used as a countdown during a volley and
    /// must be restored afterwards.
    /// </summary>
    private int initialAmount;

    protected override void Start()
    {
        base.Start();
        ScoreManager.instance.CreateNewRecord(
            weaponData.WeaponDisplayName,
            weaponData.Damage,
            weaponData.Icon,
            weaponData.OwnerPortrait,
            weaponData.WeaponLevel
        );
        initialAmount = amount; // Ensure initialAmount is set correctly
    }

    protected override void Attack()
    {
        base.Attack();

        // Null when no enemy can be reached; the knife is skipped, but the shot still counts
        // toward the volley below.
        GameObject closestEnemy = GetClosestEnemyHitByRaycast();
        if (closestEnemy != null)
        {
            GameObject spawnedSpear = Instantiate(weaponData.Prefab);
            spawnedSpear.transform.position = transform.position; // Set the position to the character's position
            Vector3 spearscale = weaponData.Prefab.transform.localScale;
            // The knife scale is the prefab scale times the attack-size stat; for example, prefab
            // scale 1 and CurrentAttackSize 1.5 give 1.5 on each axis.
            float m_scale = BaseStats.instance.CurrentAttackSize;
            spawnedSpear.transform.localScale = spearscale * m_scale;
            Vector2 directionToEnemy = (closestEnemy.transform.position - transform.position).normalized;
            spawnedSpear.GetComponent<BouncingKnifeBehaviour>().DirectionChecker(directionToEnemy);
        }

        // With amount 3, the first two throws (3→2 and 2→1) each start a delayed Attack, and the
        // third (1→0) resets the count to 3 without scheduling another.
        amount--; // Decrease the amount after each attack
        Debug.Log("amount " + amount.ToString());
        if (amount > 0)
        {
            StartCoroutine(FireDelayCoroutine()); // Start coroutine for fire delay
        }
        else
        {
            ResetAmount();
        }
    }

    GameObject GetClosestEnemyHitByRaycast()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] enemiesB = GameObject.FindGameObjectsWithTag("GroundEnemy");
        // Air and ground enemies are merged so both kinds compete for the closest spot.
        enemies = enemies.Concat(enemiesB).ToArray();

        GameObject closestEnemy = null;
        float closestDistance = float.MaxValue;

        // Wall is in the mask so a wall in the way stops the ray first; that enemy then fails the
        // tag check below.
        int layerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        foreach (GameObject enemy in enemies)
        {
            Vector2 directionToEnemy = (enemy.transform.position - transform.position).normalized;
            RaycastHit2D hit = Physics2D.Raycast(transform.position, directionToEnemy, Mathf.Infinity, layerMask);
            
            if (hit.collider != null)
            {
                if (hit.collider.tag == "AirEnemy" || hit.collider.tag == "GroundEnemy")
                {
                    // This is the ray's hit distance to the collider surface, not the distance to
                    // the enemy's centre.
                    float distance = hit.distance;
                    if (distance < closestDistance)
                    {
                        closestDistance = distance;
                        // This keeps whatever the ray actually hit, which can be a different enemy
                        // standing in front of the one aimed at.
                        closestEnemy = hit.collider.gameObject;
                    }
                }
            }
        }
        return closestEnemy;
    }

    IEnumerator FireDelayCoroutine()
    {
        yield return new WaitForSeconds(fireDelay);
        Attack();
    }

    void ResetAmount()
    {
        amount = initialAmount; // Reset amount to initial value
        Debug.Log("amount reset to " + amount.ToString());
    }
}
