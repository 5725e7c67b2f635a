/*
 * Fires three slashes in quick succession at the nearest enemy in line of sight, in a form that
 * works when no owner stats or BaseStats exist. Update counts the cooldown down; once it reaches
 * zero, Update checks a circle of the scaled range for tagged enemies and calls Attack, which
 * starts the slash coroutine. Attack size comes from BaseStats when it is present and from
 * npcAttackSizeMultiplier otherwise, and it scales both the detection range and the slash size.
 * The first slash fixes a direction toward the target, and the next two scatter randomly around
 * it.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

// Assumes WeaponController (and its base classes) are defined and handle cooldown, enemy detection, ownership, etc.
public class TripleSlashNPC : WeaponController
{
    // Delay between successive slashes
    public float delayBetweenSlashes = 0.2f;
    // Maximum angular deviation for subsequent slashes (in degrees)
    public float deviationAngle = 10f;

    [Tooltip("Attack size multiplier when BaseStats is not available (e.g. NPC-only scene).")]
    public float npcAttackSizeMultiplier = 1f;

    /// <summary>
    /// Copies range, cooldown, amount and fire delay from weaponData once. While weaponData is null
    /// it returns without setting initialized, so a later call can finish the setup.
    /// </summary>
    protected override void EnsureInitialized()
    {
        if (initialized) return;
        if (weaponData == null) return;

        unitStats = null; // NPC scene has no unit stats
        pm = FindObjectOfType<PlayerMovement>();
        // May be null when no BaseStats exists; GetAttackSizeMultiplier then falls back to
        // npcAttackSizeMultiplier.
        baseStats = BaseStats.instance;
        weaponRange = weaponData.Range;
        weaponCooldown = weaponData.CooldownDuration;
        amount = weaponData.Amount;
        fireDelay = weaponData.FireDelay;
        // Starting at zero lets the first detected enemy trigger an attack at once.
        currentCooldown = 0f;
        enemyLayerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy");
        mainCamera = Camera.main;
        initialized = true;
    }

    protected override void Start()
    {
        base.Start();
        if (ScoreManager.instance != null && weaponData != null)
        {
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        }
    }

    /// <summary>NPC has no unit stats or killed state; allows Update and Attack to run in NPC scene.</summary>
    protected override void Update()
    {
        // Cooldown logic (same as TripleSlashController but NPC-safe: no unitStats).
        if (currentCooldown > 0f)
        {
            currentCooldown -= Time.deltaTime;
            // No detection runs on a frame spent counting down.
            return;
        }

        if (CanFire != null && !CanFire())
            return;

        float scaledRange = GetScaledRange();
        // Detection ignores walls. An attack can therefore start even when
        // GetClosestEnemyHitByRaycast later finds every enemy blocked, and then no slash spawns.
        Collider2D[] hits = Physics2D.OverlapCircleAll(transform.position, scaledRange, enemyLayerMask);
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
            Attack();
    }

    /// <summary>NPC-safe: no killed check; uses NPC attack size when BaseStats is unavailable.</summary>
    protected override void Attack()
    {
        if (CanFire != null && !CanFire())
            return;

        base.Attack();

        StartCoroutine(PerformTripleSlash());
    }

    IEnumerator PerformTripleSlash()
    {
        Quaternion originalRotation = Quaternion.identity;
        // Read once, so all three slashes share one scale even if attack size changes
        // mid-sequence.
        float sizeMult = GetAttackSizeMultiplier();

        for (int i = 0; i < 3; i++)
        {
            // The target is searched for again before each slash. If none is in sight at that
            // moment the slash is skipped, but the wait still happens.
            GameObject target = GetClosestEnemyHitByRaycast();
            if (target != null)
            {
                Vector3 directionToEnemy = (target.transform.position - transform.position).normalized;

                if (i == 0)
                {
                    // Using forward as the view axis turns the slash's up axis toward the enemy in
                    // the 2D plane.
                    originalRotation = Quaternion.LookRotation(Vector3.forward, directionToEnemy);
                    GameObject slashEffect = Instantiate(weaponData.Prefab, transform.position, originalRotation);
                    Vector3 baseScale = weaponData.Prefab.transform.localScale;
                    slashEffect.transform.localScale = baseScale * sizeMult;
                }
                else
                {
                    // Later slashes ignore the current target direction and turn away from the
                    // first slash's rotation. For example, deviationAngle 10 gives a random turn
                    // between -10 and 10 degrees about z. If the first slash found no target, they
                    // turn away from the identity rotation instead.
                    float randomDeviation = Random.Range(-deviationAngle, deviationAngle);
                    Quaternion deviationRotation = Quaternion.Euler(0, 0, randomDeviation);
                    Quaternion deviatedRotation = originalRotation * deviationRotation;
                    GameObject slashEffect = Instantiate(weaponData.Prefab, transform.position, deviatedRotation);
                    Vector3 baseScale = weaponData.Prefab.transform.localScale;
                    slashEffect.transform.localScale = baseScale * sizeMult;
                }
            }

            // With the default 0.2 s delay, slashes spawn at 0, 0.2 and 0.4 s after the attack
            // starts.
            yield return new WaitForSeconds(delayBetweenSlashes);
        }
    }

    private float GetAttackSizeMultiplier()
    {
        if (baseStats != null)
            return baseStats.CurrentAttackSize;
        // Example: weaponRange 3 with no BaseStats and npcAttackSizeMultiplier 1.5 gives a range
        // of 4.5.
        return npcAttackSizeMultiplier;
    }

    private float GetScaledRange()
    {
        return weaponRange * GetAttackSizeMultiplier();
    }

    /// <summary>Same logic as TripleSlashController.</summary>
    private GameObject GetClosestEnemyHitByRaycast()
    {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        GameObject[] possibleEnemies = airEnemies.Concat(groundEnemies).ToArray();

        GameObject closestEnemy = null;
        float shortestDistance = float.MaxValue;
        float scaledRange = GetScaledRange();

        int enemyAndWallLayerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        foreach (GameObject enemy in possibleEnemies)
        {
            Vector2 direction = (enemy.transform.position - transform.position).normalized;
            // The ray stops at the first enemy or wall on its path. A wall in front therefore
            // hides the enemy, and a nearer enemy on the same line is taken instead.
            RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, scaledRange, enemyAndWallLayerMask);
            if (hit.collider != null)
            {
                if (hit.collider.CompareTag("AirEnemy") || hit.collider.CompareTag("GroundEnemy"))
                {
                    // Keeps the hit with the smallest distance. Enemies beyond the scaled range
                    // are never reached by the ray.
                    if (hit.distance < shortestDistance)
                    {
                        shortestDistance = hit.distance;
                        closestEnemy = hit.collider.gameObject;
                    }
                }
            }
        }

        return closestEnemy;
    }
}
