/*
 * Runs a burst attack that picks enemies within weaponRange one at a time, one per fireDelay,
 * preferring those not yet struck in the burst, and spawns a prefab parented to each. A coroutine
 * runs the burst while isAttacking blocks overlapping bursts. ResetController ends a burst by
 * resetting the cooldown, restoring amount and clearing the struck list. Update acts as a watchdog
 * that stops and resets a burst still running after stuckDetectionTime seconds.
 * HandleAttackRedirection places a replacement strike on the enemy nearest a lost target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShadowAssaultController : WeaponController
{
    /// <summary>
    /// Colliders struck during the current burst; it is cleared on each reset and used to favour
    /// fresh targets.
    /// </summary>
    private List<Collider2D> attackedEnemies = new List<Collider2D>();
    /// <summary>
    /// Burst size captured in Start, since amount counts down during a burst.
    /// </summary>
    private int initialAmount;
    private bool isAttacking = false;
    /// <summary>
    /// Set when a burst starts and not refreshed per strike, so the watchdog measures the length of
    /// the whole burst.
    /// </summary>
    private float lastAttackTime;
    private float stuckDetectionTime = 4f; // Time in seconds before considering the controller stuck
    private bool isStuck = false;
    /// <summary>
    /// Handle kept so the watchdog can stop the running burst.
    /// </summary>
    private Coroutine attackRoutine;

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
        initialAmount = amount;
        lastAttackTime = Time.time;
    }

    protected override void Update()
    {
        base.Update();

        // Check for stuck state
        if (isAttacking && Time.time - lastAttackTime > stuckDetectionTime)
        {
            // With amount 5 and fireDelay 1, the burst waits 1 second after each of its 5 strikes,
            // so it passes 4 seconds and is stopped and reset here before it ends by itself.
            Debug.LogWarning($"ShadowAssaultController stuck for {stuckDetectionTime} seconds. Resetting controller.");
            if (attackRoutine != null)
            {
                // The coroutine is stopped first so it cannot call ResetController again after
                // this reset.
                StopCoroutine(attackRoutine);
                attackRoutine = null;
            }
            ResetController();
        }
    }

    protected override void Attack()
    {
        // Calls made while a burst is running are ignored, so parallel sequences never start.
        if (!isAttacking)
        {
            attackRoutine = StartCoroutine(AttackSequence());
        }
    }

    IEnumerator AttackSequence()
    {
        isAttacking = true;
        lastAttackTime = Time.time;

        while (amount > 0)
        {
            bool hasAttacked = false;
            try
            {
                // A fresh overlap test runs for each strike, so enemies that enter or leave range
                // between strikes are accounted for.
                Collider2D[] enemiesInRange = Physics2D.OverlapCircleAll(transform.position, weaponRange, enemyLayerMask);
                
                if (enemiesInRange.Length > 0)
                {
                    List<Collider2D> availableEnemies = new List<Collider2D>();
                    foreach (Collider2D enemy in enemiesInRange)
                    {
                        if (!attackedEnemies.Contains(enemy))
                        {
                            availableEnemies.Add(enemy);
                        }
                    }

                    // If every enemy in range was already struck, one is picked again at random;
                    // for example, 3 in range with 2 already struck leaves one fresh candidate.
                    Collider2D selectedEnemy;
                    if (availableEnemies.Count > 0)
                    {
                        selectedEnemy = availableEnemies[Random.Range(0, availableEnemies.Count)];
                    }
                    else
                    {
                        selectedEnemy = enemiesInRange[Random.Range(0, enemiesInRange.Length)];
                    }

                    GameObject spawnedA = Instantiate(weaponData.Prefab, selectedEnemy.transform.position, Quaternion.identity);
                    // Parenting makes the effect follow the enemy. Dividing by the parent's scale
                    // cancels the scale it inherits: prefab scale 1, attack size 2 and enemy scale
                    // 4 give local 0.5 and world size 2.
                    spawnedA.transform.SetParent(selectedEnemy.transform);
                    Vector3 originalScaleA = weaponData.Prefab.transform.localScale;
                    float m_scale = BaseStats.instance.CurrentAttackSize;
                    Vector3 parentScale = selectedEnemy.transform.localScale;
                    Vector3 adjustedScale = originalScaleA * m_scale;
                    spawnedA.transform.localScale = new Vector3(
                        adjustedScale.x / parentScale.x,
                        adjustedScale.y / parentScale.y,
                        adjustedScale.z / parentScale.z
                    );

                    Debug.Log("Attacking enemy: " + selectedEnemy.name);
                    attackedEnemies.Add(selectedEnemy);
                    amount--;
                    hasAttacked = true;
                }
                else
                {
                    Debug.Log("No enemies in range, breaking the attack sequence.");
                }
            }
            catch (System.Exception e)
            {
                // Any exception leaves hasAttacked false, so the burst ends instead of retrying.
                Debug.LogError($"Error in ShadowAssaultController AttackSequence: {e.Message}");
            }

            if (!hasAttacked)
            {
                break; // Stop the sequence if no enemies are in range or an error occurred
            }

            // This wait also runs after the last strike, so ResetController runs fireDelay later.
            yield return new WaitForSeconds(fireDelay);
        }

        // Reached once amount runs out or a pass makes no strike.
        ResetController();
    }

    private void ResetController()
    {
        isAttacking = false;
        ResetCooldown();
        amount = initialAmount;
        attackedEnemies.Clear();
        isStuck = false;
        Debug.Log("ShadowAssaultController reset completed. Cooldown reset and amount restored.");
    }

    // Public method to force reset from external sources if needed
    public void ForceReset()
    {
        // Unlike the watchdog, this leaves attackRoutine running.
        Debug.Log("Force resetting ShadowAssaultController");
        ResetController();
    }

    /// <summary>
    /// Searches within weaponRange of the lost target's position, not the player's, and strikes
    /// only the closest enemy found; the strike does not use up amount.
    /// </summary>
    public void HandleAttackRedirection(Transform originalTarget)
    {
        // Under Unity's overloaded equality, a destroyed target also compares equal to null here.
        if (originalTarget == null)
        {
            Debug.LogWarning("ShadowAssaultController: HandleAttackRedirection called with null originalTarget");
            return;
        }

        Debug.Log($"ShadowAssaultController: Handling redirection for destroyed target: {originalTarget.name}");

        // Find closest enemy to use for redirection
        Collider2D[] enemiesInRange = Physics2D.OverlapCircleAll(originalTarget.position, weaponRange, enemyLayerMask);
        
        if (enemiesInRange.Length > 0)
        {
            // Find the closest enemy to the original position
            Collider2D closestEnemy = null;
            float closestDistance = float.MaxValue;

            foreach (Collider2D enemy in enemiesInRange)
            {
                float distance = Vector2.Distance(originalTarget.position, enemy.transform.position);
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    closestEnemy = enemy;
                }
            }

            if (closestEnemy != null)
            {
                Debug.Log($"ShadowAssaultController: Redirecting attack to closest enemy: {closestEnemy.name} at distance {closestDistance}");
                
                // Create redirected impact
                GameObject spawnedA = Instantiate(weaponData.Prefab, closestEnemy.transform.position, Quaternion.identity);
                // Uses the same parenting and inverse-scale adjustment as AttackSequence.
                spawnedA.transform.SetParent(closestEnemy.transform);
                Vector3 originalScaleA = weaponData.Prefab.transform.localScale;
                float m_scale = BaseStats.instance.CurrentAttackSize;
                Vector3 parentScale = closestEnemy.transform.localScale;
                Vector3 adjustedScale = originalScaleA * m_scale;
                spawnedA.transform.localScale = new Vector3(
                    adjustedScale.x / parentScale.x,
                    adjustedScale.y / parentScale.y,
                    adjustedScale.z / parentScale.z
                );

                // Add the redirected enemy to attacked list to prevent double-targeting
                if (!attackedEnemies.Contains(closestEnemy))
                {
                    // Recorded so that a burst in progress favours other enemies afterwards.
                    attackedEnemies.Add(closestEnemy);
                }
            }
        }
        else
        {
            Debug.Log("ShadowAssaultController: No enemies found in range for redirection");
        }
    }
}
