using System.Linq;
using UnityEngine;

/// <summary>
/// Same targeting as GhostBackBehaviour, plus a split effect and sound when the ghost is destroyed.
/// </summary>
public class GhostBackBehaviourE : ProjectileWeaponBehaviour
{
    public GameObject projectilePrefab;
    protected float currentCooldown;
    protected BaseStats baseStats;

    [SerializeField]
    private float fireRange = 5f; // The max range for target detection

    private Quaternion rotation;

    [Header("Destruction Behavior")]
    [SerializeField] private GameObject splitEffectPrefab; // The split effect prefab to spawn when the projectile is destroyed
    private bool isQuitting; // Set when the application is quitting.

    protected override void Start()
    {
        base.Start();
        // Captured so LateUpdate can undo any rotation applied during the frame.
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
        // No target means the cooldown is never reset, so targeting repeats every frame.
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
        // Half the base duration over cooldown speed, e.g. 2 / 2 / 1.25 = 0.8 seconds.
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

        // Throws if the projectile prefab lacks GhostBulletBackBehaviour.
        projectileObj.GetComponent<GhostBulletBackBehaviour>().DirectionChecker(directionToEnemy);

        // Scaling uses the prefab's scale so the multiplier is applied once per bullet.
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

    private void OnApplicationQuit()
    {
        isQuitting = true;
    }

    /// <summary>
    /// OnDestroy also runs on scene unload and on quit; the effect and sound are skipped then.
    /// </summary>
    private void OnDestroy()
    {
        if (splitEffectPrefab != null && !isQuitting && gameObject.scene.isLoaded)
        {
            Instantiate(splitEffectPrefab, transform.position, Quaternion.identity);

            if (onHitSound != null)
            {
                // The hit sound plays only when a split effect is assigned.
                SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX, 0.6f, true, false, 0, false);
            }
        }
    }
}
