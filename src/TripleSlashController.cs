using System.Collections;
using System.Linq;
using UnityEngine;

// Assumes WeaponController (and its base classes) are defined and handle cooldown, enemy detection, ownership, etc.
public class TripleSlashController : WeaponController
{
    // Delay between successive slashes
    public float delayBetweenSlashes = 0.2f;
    // Maximum angular deviation for subsequent slashes (in degrees)
    public float deviationAngle = 10f;
    
       protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    // Override Update to check for enemies using CircleCast (ignoring Walls)
    protected override void Update()
    {
        // Get the owner's unit stats and check if killed.
        unitStats = GetComponentInParent<UnitsStats>();
        if (unitStats == null || unitStats.IsKilled())
        {
            // If the owner is dead, do nothing.
            return;
        }

        // Cooldown logic (same as base but calling our triple slash Attack).
        if (currentCooldown > 0f)
        {
            // The cooldown is only counted down here; resetting it is left to base.Attack.
            currentCooldown -= Time.deltaTime;
        }
        else
        {
            // If there is a CanFire delegate, check it.
            if (CanFire != null && !CanFire())
            {
                // Do nothing.
                return;
            }

            // Calculate the attack range scaled by the attack size multiplier.
            float scaledRange = GetScaledRange();

            // Use a CircleCast (via OverlapCircleAll) to check for enemies,
            // specifying only AirEnemy and GroundEnemy layers to ensure quick, generic detection.
            Collider2D[] hits = Physics2D.OverlapCircleAll(transform.position, scaledRange, (int)enemyLayerMask);
            bool detected = false;
            foreach (Collider2D hit in hits)
            {
                if (hit.CompareTag("GroundEnemy") || hit.CompareTag("AirEnemy"))
                {
                    detected = true;
                    break;
                }
            }

            if (detected)
            {
                Attack();
            }
        }
    }
    
    
    // Override Attack to only perform the triple slash sequence if the owner isn't dead.
    protected override void Attack()
    {
        unitStats = GetComponentInParent<UnitsStats>();
        // Attack repeats the owner and CanFire checks so that calls coming from outside Update are
        // guarded the same way.
        if (unitStats == null || unitStats.IsKilled())
        {
            // If the owner is dead, do nothing.
            return;
        }

        // If there is a CanFire delegate, check it.
        if (CanFire != null && !CanFire())
        {
            return;
        }

        // Call base Attack.
        base.Attack();

        // Start the triple slash coroutine.
        StartCoroutine(PerformTripleSlash());
    }

    IEnumerator PerformTripleSlash()
    {
        // Holds the first slash's facing; if the first slash finds no target, later slashes
        // deviate from identity instead of from the enemy direction.
        Quaternion originalRotation = Quaternion.identity;
        for (int i = 0; i < 3; i++)
        {
            // Stop if the owner dies mid-slash.
            if (unitStats != null && unitStats.IsKilled())
            {
                yield break;
            }

            // Using a raycast to find the closest valid enemy (target).
            GameObject target = GetClosestEnemyHitByRaycast();
            if (target != null)
            {
                Vector3 directionToEnemy = (target.transform.position - transform.position).normalized;

                if (i == 0)
                {
                    // First slash: use the straight direction
                    originalRotation = Quaternion.LookRotation(Vector3.forward, directionToEnemy);

                    // Instantiate the slash effect.
                    GameObject slashEffect = Instantiate(weaponData.Prefab, transform.position, originalRotation);

                    // Apply attack size multiplier
                    float sizeMult = BaseStats.instance.CurrentAttackSize;
                    Vector3 baseScale = weaponData.Prefab.transform.localScale;
                    slashEffect.transform.localScale = baseScale * sizeMult;

                    // IMPORTANT: Do not parent the slash effect to this controller.
                    // If you need to face the enemy differently for subsequent slashes,
                    // instantiate WITHOUT a parent and apply the rotation afterwards.
                }
                else
                {
                    // Calculate a random deviation for the current slash.
                    float randomDeviation = Random.Range(-deviationAngle, deviationAngle);

                    // Create a deviation rotation.
                    Quaternion deviationRotation = Quaternion.Euler(0, 0, randomDeviation);

                    // Apply the deviation to the original rotation.
                    Quaternion deviatedRotation = originalRotation * deviationRotation;

                    // Instantiate the slash effect with the deviated rotation.
                    GameObject slashEffect = Instantiate(weaponData.Prefab, transform.position, deviatedRotation);

                    // Apply attack size multiplier
                    float sizeMult = BaseStats.instance.CurrentAttackSize;
                    Vector3 baseScale = weaponData.Prefab.transform.localScale;
                    slashEffect.transform.localScale = baseScale * sizeMult;

                    // IMPORTANT: Do NOT parent the slash effect to avoid it following the owner's movement.
                    // The effect will spawn in the initial direction and remain there.
                }
            }

            // Wait before the next slash.
            yield return new WaitForSeconds(delayBetweenSlashes);
        }
    }

    private float GetScaledRange()
    {
        // For example, a range of 3 with an attack size of 1.2 gives a reach of 3.6.
        return weaponRange * BaseStats.instance.CurrentAttackSize;
    }
    
    /// <summary>
    /// Gets the closest enemy (with tags "AirEnemy" or "GroundEnemy") hit by a ray,
    /// ignoring enemies that are blocked by walls.
    /// </summary>
    private GameObject GetClosestEnemyHitByRaycast()
    {
        // Every enemy in the scene is scanned on each slash, so the cost grows with the total
        // enemy count, not only with nearby enemies.
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        GameObject[] possibleEnemies = airEnemies.Concat(groundEnemies).ToArray();

        GameObject closestEnemy = null;
        float shortestDistance = float.MaxValue;
        float scaledRange = GetScaledRange();

        // Step 1 & 2: Check each candidate enemy with a ray using only the AirEnemy, GroundEnemy, and Wall categories.
        int enemyAndWallLayerMask =
                LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        foreach (GameObject enemy in possibleEnemies)
        {
            Vector2 direction = (enemy.transform.position - transform.position).normalized;
            RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, scaledRange, enemyAndWallLayerMask);
            if (hit.collider != null)
            {
                if (hit.collider.CompareTag("AirEnemy") || hit.collider.CompareTag("GroundEnemy"))
                {
                    // The distance is measured to the point where the ray hit, and the hit object
                    // may be a different enemy standing in front of the one that was aimed at.
                    float distance = hit.distance;
                    if (distance < shortestDistance)
                    {
                        shortestDistance = distance;
                        closestEnemy = hit.collider.gameObject;
                    }
                }
            }
        }

        return closestEnemy;
    }
}
