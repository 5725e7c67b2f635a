using System.Linq;
using UnityEngine;

/// <summary>
/// Stationary helper that fires at the nearest enemy with a clear line of sight within fireRange,
/// on a cooldown.
/// </summary>
public class GhostBackBehaviour : ProjectileWeaponBehaviour
{
    public GameObject projectilePrefab;
    protected float currentCooldown;
    protected BaseStats baseStats;

    [SerializeField]
    private float fireRange = 5f;

    private Quaternion rotation;

    protected override void Start()
    {
        base.Start();
        // The spawn rotation is captured here and reapplied in LateUpdate so parent motion or
        // physics cannot turn the ghost.
        rotation = transform.rotation;
        currentCooldown = 0f;
        baseStats = BaseStats.instance;
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.4f, true, false, 0, false);
        }
    }

    private void Update()
    {
        // When no enemy is found the cooldown stays at or below zero, so the search repeats every
        // frame until a target appears.
        if (currentCooldown > 0)
        {
            currentCooldown -= Time.deltaTime;
            return;
        }

        FireProjectile();  // Try to fire only when the cooldown has reset
    }

    private void LateUpdate()
    {
        transform.rotation = rotation;
    }

    private float CalculateCooldown()
    {
        // Half the base duration scaled by cooldown speed; for example a duration of 2 and a speed
        // of 1.25 gives 0.8 seconds.
        return currentCooldownDuration / 2f / baseStats.CurrentCooldownSpeed;
    }

    protected void ResetCooldown()
    {
        currentCooldown = CalculateCooldown();
    }

    private void FireProjectile()
    {
        // Find the closest enemy and direction if no valid enemy is found
        GameObject closestEnemyInRange = GetClosestEnemyHitByRaycast();
        if (closestEnemyInRange == null)
        {
            return; // No enemy in range, don't fire
        }

        // Calculate direction towards the closest enemy
        GameObject projectileObj = Instantiate(projectilePrefab, transform.position, Quaternion.identity);

        Vector2 directionToEnemy = (closestEnemyInRange.transform.position - transform.position).normalized;

        // The prefab must carry GhostBulletBackBehaviour or this call throws after the bullet is
        // already instantiated.
        projectileObj.GetComponent<GhostBulletBackBehaviour>().DirectionChecker(directionToEnemy);

        Vector3 originalScale = projectilePrefab.transform.localScale;
        float sizeMultiplier = BaseStats.instance.CurrentAttackSize;

        projectileObj.transform.localScale = originalScale * sizeMultiplier;

        ResetCooldown();
    }

    private GameObject GetClosestEnemyHitByRaycast()
    {
        // Find all enemies with the specified tags
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        // Every tagged enemy in the scene is cast against every time a shot is attempted, so the
        // cost grows with enemy count.
        GameObject[] allEnemies = airEnemies.Concat(groundEnemies).ToArray();

        GameObject closestEnemy = null;
        float closestDistance = float.MaxValue;

        // Create a LayerMask to include only "AirEnemy", "GroundEnemy", and "Wall" layers
        int layerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        foreach (GameObject enemy in allEnemies)
        {
            // Calculate the direction from the projectile to the enemy
            Vector2 direction = (enemy.transform.position - transform.position).normalized;

            // Perform a raycast from the projectile to the enemy, including "Wall" layer
            RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, fireRange, layerMask);

            if (hit.collider != null)
            {
                // If the ray hits an enemy and calculate its distance
                if (hit.collider.tag == "AirEnemy" || hit.collider.tag == "GroundEnemy")
                {
                    float distance = hit.distance;

                    // Update the closest enemy if the current hit distance is shorter
                    if (distance < closestDistance)
                    {
                        closestDistance = distance;
                        closestEnemy = hit.collider.gameObject;
                    }
                }
   
            }
        }

        // Return the closest enemy (or null if no enemies were hit within range)
        return closestEnemy;
    }
}
