/*
 * Each attack spawns `amount` blood pool prefabs one after another, spaced by fireDelay, at random
 * points between 2 and weaponRange from the weapon. Each pool is scaled by the current attack
 * size. Placement first tries 15 candidates under strict rules: no wall or obstacle at the point
 * or in the line to it, and enough distance from pm and from living pools. It then tries 20 more
 * candidates with only the wall checks. If both passes fail, it uses the weapon's own position.
 * spawnedBloodPools is the shared record of placed pools and is pruned of destroyed ones before
 * each search.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BloodPoolController : WeaponController
{
    [Header("Distance Validation")]
    [SerializeField] private float minDistanceFromPlayer = 3f;
    [SerializeField] private float minDistanceBetweenPools = 4f;
    
    /// <summary>
    /// Destroyed pools turn into Unity nulls here until CleanupDestroyedPools removes them.
    /// </summary>
    private List<GameObject> spawnedBloodPools = new List<GameObject>();
    
    protected override void Start()
    {
        base.Start();
        // Skipped when no weapon data is assigned; weaponData.Prefab is still required later by
        // SpawnBloodPools.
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
        // A coroutine lets fireDelay pass between pools without blocking the frame; each Attack
        // starts its own independent sequence.
        StartCoroutine(SpawnBloodPools());
    }
    
    private IEnumerator SpawnBloodPools()
    {
        for (int i = 0; i < amount; i++)
        {
            Vector3 spawnPosition = FindValidSpawnPosition();
            
            // Instantiated with no parent, so the pool stays where it landed instead of following
            // the weapon.
            GameObject spawnedPool = Instantiate(weaponData.Prefab, spawnPosition, Quaternion.identity);

            float sizeMultiplier = BaseStats.instance.CurrentAttackSize;
            // The prefab's scale is read rather than the instance's, so the multiplier is applied
            // once: a prefab scale of 1 with attack size 1.5 gives 1.5.
            Vector3 originalScale = weaponData.Prefab.transform.localScale;
            spawnedPool.transform.localScale = originalScale * sizeMultiplier;
            
            spawnedBloodPools.Add(spawnedPool);

            // No wait follows the last pool, so three pools give two delays.
            if (i < amount - 1)
            {
                yield return new WaitForSeconds(fireDelay);
            }
        }
    }
    
    private Vector3 FindValidSpawnPosition()
    {
        // Pruning first keeps the spacing check from measuring against pools that are already
        // gone.
        CleanupDestroyedPools();
        
        int maxAttempts = 15;
        for (int i = 0; i < maxAttempts; i++)
        {
            // A normalized direction makes randomDistance alone decide how far away the candidate
            // is; the offset lies in the XY plane and keeps the weapon's z.
            Vector2 randomDirection = Random.insideUnitCircle.normalized;
            float randomDistance = Random.Range(2f, weaponRange);
            Vector3 candidatePosition = transform.position + new Vector3(randomDirection.x, randomDirection.y, 0f) * randomDistance;
            
            if (IsPositionValid(candidatePosition))
            {
                return candidatePosition;
            }
        }

        // The second pass drops the pm and pool spacing rules but keeps the wall checks.
        Debug.Log("BloodPoolController: No position found with distance rules, bypassing distance restrictions");
        
        for (int i = 0; i < 20; i++)
        {
            Vector2 randomDirection = Random.insideUnitCircle.normalized;
            float randomDistance = Random.Range(2f, weaponRange);
            Vector3 candidatePosition = transform.position + new Vector3(randomDirection.x, randomDirection.y, 0f) * randomDistance;
            
            if (IsPositionValidForFallback(candidatePosition))
            {
                return candidatePosition;
            }
        }
        
        Debug.LogWarning("BloodPoolController: All attempts failed, spawning at weapon position");
        // This last resort ignores every rule, including walls and spacing.
        return transform.position;
    }
    
    private bool IsPositionValid(Vector3 position)
    {
        int wallMask = LayerMask.GetMask("Wall", "Obstacle");
        
        // Rejects a candidate that lies inside a Wall or Obstacle collider.
        if (Physics2D.OverlapPoint(position, wallMask) != null)
        {
            return false;
        }
        
        Vector2 directionToCandidate = (position - transform.position).normalized;
        float distanceToCandidate = Vector2.Distance(transform.position, position);
        
        // A ray from the weapon to the candidate rejects points behind a wall, even when the point
        // itself is free.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, directionToCandidate, 
                                           distanceToCandidate, wallMask);
        
        if (hit.collider != null)
        {
            return false;
        }
        
        // Skipped when pm is null; otherwise the candidate must be at least minDistanceFromPlayer
        // from pm, 3 by default.
        if (pm != null)
        {
            float distanceToPlayer = Vector2.Distance(position, pm.transform.position);
            if (distanceToPlayer < minDistanceFromPlayer)
            {
                return false;
            }
        }
        
        // Distances are 2D, so z is ignored; a candidate 3.9 from a live pool fails the default
        // spacing of 4.
        foreach (GameObject existingPool in spawnedBloodPools)
        {
            if (existingPool != null)
            {
                float distanceToPool = Vector2.Distance(position, existingPool.transform.position);
                if (distanceToPool < minDistanceBetweenPools)
                {
                    return false;
                }
            }
        }
        
        return true;
    }
    
    private bool IsPositionValidForFallback(Vector3 position)
    {
        // These are the same two wall tests as IsPositionValid, without the spacing rules.
        int wallMask = LayerMask.GetMask("Wall", "Obstacle");
        
        if (Physics2D.OverlapPoint(position, wallMask) != null)
        {
            return false;
        }
        
        Vector2 directionToCandidate = (position - transform.position).normalized;
        float distanceToCandidate = Vector2.Distance(transform.position, position);
        
        RaycastHit2D hit = Physics2D.Raycast(transform.position, directionToCandidate, 
                                           distanceToCandidate, wallMask);
        
        if (hit.collider != null)
        {
            return false;
        }
        
        return true;
    }

    private void CleanupDestroyedPools()
    {
        spawnedBloodPools.RemoveAll(pool => pool == null);
    }
}
