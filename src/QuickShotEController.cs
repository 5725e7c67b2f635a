using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Upgraded burst weapon. It tracks which enemy was hit last and how many times in a row, and its
/// projectiles use that for bonus damage.
/// </summary>
public class QuickShotEController : WeaponController
{
    private int initialAmount;
    private bool isAttacking = false;
    private Vector2 initialDirection;
    /// <summary>
    /// The count is shared by every projectile this controller spawns. Its range is 0 to
    /// maxConsecutiveHits, and it is 0 before the first hit.
    /// </summary>
    public int consecutiveHits { get; private set; } = 0;
    private GameObject lastEnemyRoot = null;
    public float damageIncreasePerHit = 0.1f;
    [Tooltip("Max stacks when hitting the same enemy in a row (damage uses consecutiveHits × damageIncreasePerHit).")]
    [SerializeField, Min(1)] private int maxConsecutiveHits = 15;
    private Coroutine attackCoroutine;

    protected override void Start()
    {
        base.Start();
        initialAmount = amount; // Store the initial amount for reset purposes
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    protected override void Update()
    {
        base.Update();
        // StopCoroutine does not run the coroutine's finally block, so the reset is repeated here.
        if (CanFire != null && !CanFire() && attackCoroutine != null)
        {
            StopCoroutine(attackCoroutine);
            attackCoroutine = null;
            isAttacking = false;
            amount = initialAmount;
            ResetCooldown();
        }
    }

    private void OnDisable()
    {
        // Stop the attack coroutine if it's running
        if (attackCoroutine != null)
        {
            StopCoroutine(attackCoroutine);
            attackCoroutine = null;
        }
        isAttacking = false;
        // The burst count is restored so the next enable starts fresh. The hit stacks are kept.
        amount = initialAmount;
    }

    protected override void Attack()
    {
        if (CanFire != null && !CanFire() )
            return;

        // isAttacking keeps bursts from overlapping.
        if (amount > 0 && !isAttacking)
        {
            if (weaponData.WeaponSound != null)
            {
                SoundManager.Instance.PlaySound(weaponData.WeaponSound, AudioEnums.SoundCategory.SFX);
            }
            attackCoroutine = StartCoroutine(FireMultipleShots());
        }
    }

    private System.Collections.IEnumerator FireMultipleShots()
    {
        try
        {
            isAttacking = true;

            // Find the closest enemy and compute the direction once
            GameObject closestEnemy = GetClosestEnemyHitByRaycast();
            // With no visible target nothing fires, but the finally block still resets the
            // cooldown.
            if (closestEnemy == null)
            {
                yield break;
            }
            // The direction is fixed once per burst.
            initialDirection = (closestEnemy.transform.position - transform.position).normalized;

            int shotsFired = 0;
            while (amount > 0)
            {
                if (CanFire != null && !CanFire())
                {
                    yield break;
                }
                // Instantiate the bullet from the given prefab
                GameObject bullet = Instantiate(weaponData.Prefab);
                bullet.transform.position = transform.position;

                // Scale the bullet based on the weapon's attack size
                Vector3 originalScale = weaponData.Prefab.transform.localScale;
                float scaleMultiplier = BaseStats.instance.CurrentAttackSize;
                bullet.transform.localScale = originalScale * scaleMultiplier;

                // Apply a slight directional variation for follow-up bullets
                Vector2 bulletDirection = initialDirection;
                // Only the follow-up shots get the ±7° spread.
                if (shotsFired > 0)
                {
                    float randomAngle = Random.Range(-7f, 7f);
                    bulletDirection = Quaternion.Euler(0, 0, randomAngle) * initialDirection;
                }
                bullet.GetComponent<QuickShotEBehaviour>().DirectionChecker(bulletDirection);

                // Initialize the bullet's behavior to notify the controller on hit
                bullet.GetComponent<QuickShotEBehaviour>().Initialize(this);

                amount--;
                shotsFired++;

                // If bullets remain, wait for the specified delay
                if (amount > 0)
                    yield return new WaitForSeconds(fireDelay);
            }
        }
        finally
        {
            // Reset after all bullets have been fired
            amount = initialAmount;
            ResetCooldown();
            isAttacking = false;
            attackCoroutine = null;
        }
    }

    /// <summary>
    /// Nearest enemy with a clear line of sight. Walls block the ray. Returns null when none is
    /// visible.
    /// </summary>
    private GameObject GetClosestEnemyHitByRaycast()
    {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");

        // Combine all enemy GameObjects into one array
        GameObject[] enemies = airEnemies.Concat(groundEnemies).ToArray();

        GameObject closestEnemy = null;
        float closestDistance = float.MaxValue;

        // Create a combined layer mask using named layers
        int combinedLayerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        // Iterate through all combined enemies
        foreach (GameObject enemy in enemies)
        {
            // Calculate the direction from the player to the enemy
            Vector2 direction = (enemy.transform.position - transform.position).normalized;

            // Shoot the raycast
            RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, Mathf.Infinity, combinedLayerMask);

            // Check if the raycast hits the current enemy
            if (hit.collider != null)
            {
                // Ensure the raycast hits either AirEnemy or GroundEnemy
                if (hit.collider.gameObject.tag == "AirEnemy" || hit.collider.gameObject.tag == "GroundEnemy")
                {
                    float distanceToEnemy = hit.distance;
                    // Update the closestEnemy if this enemy is closer
                    if (distanceToEnemy < closestDistance)
                    {
                        closestDistance = distanceToEnemy;
                        closestEnemy = hit.collider.gameObject;
                    }
                }
            }
        }
        return  closestEnemy;
    }

    /// <summary>
    /// Hitting the same enemy again adds one stack, up to the cap. A different enemy resets the
    /// count to 1. The count is never reset by time or between bursts.
    /// </summary>
    public void RegisterHit(Collider2D enemy)
    {
        GameObject enemyRoot = ResolveEnemyRoot(enemy);
        if (enemyRoot == null)
            return;

        if (enemyRoot == lastEnemyRoot)
        {
            // With a cap of 15, stacks stop at 15, which gives ×2.5 at 0.1 per hit.
            consecutiveHits = Mathf.Min(consecutiveHits + 1, maxConsecutiveHits);
        }
        else
        {
            lastEnemyRoot = enemyRoot;
            consecutiveHits = 1;
        }
    }

    /// <summary>
    /// Trigger collider may be on a child. Resolve to the prefab root for consistent hit tracking.
    /// </summary>
    private static GameObject ResolveEnemyRoot(Collider2D col)
    {
        // Lookup order: the EnemyStats owner first, then the attached Rigidbody, then the scene
        // root. A null collider gives null, and the hit is ignored.
        if (col == null)
            return null;

        EnemyStats stats = col.GetComponentInParent<EnemyStats>();
        if (stats != null)
            return stats.gameObject;

        if (col.attachedRigidbody != null)
            return col.attachedRigidbody.gameObject;

        return col.transform.root.gameObject;
    }
}
