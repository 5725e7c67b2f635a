using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Fires a burst of `amount` shots at the nearest visible enemy, with fireDelay between shots. The
/// count is restored after each burst.
/// </summary>
public class QuickShotController : WeaponController
{
    [SerializeField] private bool isAttacking = false;
    private int initialAmount;
    private Vector2 initialDirection;
    private Coroutine attackCoroutine;

    protected override void Start()
    {
        base.Start();
        // `amount` counts down during a burst. This saved value is what every reset puts back.
        initialAmount = amount; // Store the initial amount for reset purposes
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon,weaponData.OwnerPortrait,weaponData.WeaponLevel); // Create a new record in the ScoreManager for this weapon
    }

    protected override void Update()
    {
        base.Update();
        // When firing becomes disallowed mid-burst the burst is stopped right away. The cleanup is
        // repeated here because StopCoroutine does not run the coroutine's finally block.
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
        if (attackCoroutine != null)
        {
            StopCoroutine(attackCoroutine);
            attackCoroutine = null;
        }
        isAttacking = false;
        // Resetting the count here makes the next enable start with a full burst.
        amount = initialAmount;
    }

    protected override void Attack()
    {
        // The check runs before the sound so a blocked attack stays silent.
        if (CanFire != null && !CanFire())
            return;

        // isAttacking stops a second burst from starting while one is running.
        if (amount > 0 && !isAttacking)
        {
            if (weaponData.WeaponSound != null)
            {
                SoundManager.Instance.PlaySound(weaponData.WeaponSound, AudioEnums.SoundCategory.SFX);
            }
            attackCoroutine = StartCoroutine(FireMultipleShots());
        }
    }

    /// <summary>
    /// The finally block restores the state when the burst ends, whether it finishes or breaks out
    /// early.
    /// </summary>
    private System.Collections.IEnumerator FireMultipleShots()
    {
        try
        {
            isAttacking = true;

            // Get the closest enemy and its direction
            GameObject closestEnemy = GetClosestEnemyHitByRaycast();
            if (closestEnemy == null)
            {
                // With no visible target no shots are fired. The finally block still resets the
                // cooldown.
                yield break;
            }

            // Aim is fixed once per burst. Later shots do not follow a moving target.
            initialDirection = (closestEnemy.transform.position - transform.position).normalized;

            int shotsFired = 0;
            while (amount > 0)
            {
                if (CanFire != null && !CanFire())
                {
                    yield break;
                }
                // Spawn bullet
                GameObject bullet = Instantiate(weaponData.Prefab);
                bullet.transform.position = transform.position;

                // Adjust scale
                Vector3 originalScale = weaponData.Prefab.transform.localScale;
                float scaleMultiplier = BaseStats.instance.CurrentAttackSize;
                bullet.transform.localScale = originalScale * scaleMultiplier;

                // Add some random angle variance for follow-up shots
                Vector2 bulletDir = initialDirection;
                // The first shot goes straight at the target. Each follow-up gets a random spread
                // of up to ±7°.
                if (shotsFired > 0)
                {
                    float randomAngle = Random.Range(-7f, 7f);
                    bulletDir = Quaternion.Euler(0, 0, randomAngle) * initialDirection;
                }

                bullet.GetComponent<QuickShotBehaviour>().DirectionChecker(bulletDir);

                amount--;
                shotsFired++;

                // Wait between shots if any remain
                if (amount > 0)
                    yield return new WaitForSeconds(fireDelay);
            }
        }
        finally
        {
            // Cleanup
            amount = initialAmount;
            ResetCooldown();
            isAttacking = false;
            attackCoroutine = null;
        }
    }

    /// <summary>
    /// Nearest enemy with a clear line of sight. Walls in the mask block the ray. Returns null when
    /// none is visible.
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
        return closestEnemy;
    }
}
