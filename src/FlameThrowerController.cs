/*
 * Fires bursts of dragon breath from the formation, or from this weapon when there is no
 * formation. Update counts down the cooldown and starts a burst when an enemy is in range.
 * AttackRoutine spawns one breath every 1/density seconds for a duration scaled by the duration
 * stat, then resets the cooldown. isAttacking and attackCoroutine together mark a running burst.
 * Suspending, a false CanFire, disabling and destroying each clear both, and resuming zeroes the
 * cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlameThrowerController : WeaponController
{
    public GameObject dragonBreathPrefab;

    public float duration = 10f; // Duration of 10 seconds
    /// <summary>
    /// Shots per second; 10 gives a 0.1s gap between breaths.
    /// </summary>
    public float density = 10f;      // Adjust to control fire rate
    /// <summary>
    /// Degrees either side of the forward direction.
    /// </summary>
    public float deviationRange = 15f; // Random deviation angle

    [Tooltip("Local offset from this weapon transform; applied to flame breath spawn position.")]
    public Vector3 spawnOffset = Vector3.zero;

    private bool isAttacking = false;
    private Coroutine attackCoroutine;
    private Transform formation;

    private Vector3 GetSpawnOrigin()
    {
        // TransformPoint applies rotation and scale, so the offset turns with the formation.
        return formation != null ? formation.TransformPoint(spawnOffset) : transform.TransformPoint(spawnOffset);
    }

    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        formation = GameObject.FindWithTag("Formation").transform;
        // These events are subscribed through the type, so OnDestroy must remove the handlers.
        Suspend.OnSuspend += HandleSuspend;
        Suspend.OnResume   += HandleResume;
    }

    private void HandleSuspend(string caller)
    {
        if (attackCoroutine != null)
        {
            StopCoroutine(attackCoroutine);
            attackCoroutine = null;
        }
        isAttacking = false;
    }

    private void HandleResume(string caller)
    {
        // Zeroing the cooldown lets the first Update after a resume fire at once if an enemy is in
        // range.
        currentCooldown = 0;
    }

    protected override void Update()
    {
        unitStats = GetComponentInParent<UnitsStats>();
        if (unitStats == null || unitStats.IsKilled()) return;

        if (Suspend.instance.IsSuspended()) return;

        if (CanFire != null && !CanFire())
        {
            // If firing becomes blocked mid-burst, the burst stops and a full cooldown starts,
            // which keeps ticking while blocked.
            if (attackCoroutine != null) { StopCoroutine(attackCoroutine); attackCoroutine = null; isAttacking = false; ResetCooldown(); }
            if (currentCooldown > 0) currentCooldown -= Time.deltaTime;
            return;
        }

        if (currentCooldown > 0)
        {
            currentCooldown -= Time.deltaTime;
            return;
        }

        // isAttacking keeps bursts from overlapping.
        if (!isAttacking && IsEnemyInRange())
            Attack();
    }

    protected override void Attack()
    {
        unitStats = GetComponentInParent<UnitsStats>();
        if (unitStats == null || unitStats.IsKilled()) return;
        if (CanFire != null && !CanFire())
        {
            return;
        }

        // These guards repeat Update's checks, so Attack keeps the same rules when called on its
        // own.
        if (isAttacking) return;
        if (Suspend.instance.IsSuspended()) return;

        attackCoroutine = StartCoroutine(AttackRoutine());
    }

    // Calculates the duration of the attack based on the density and utilizes the stats
    private float CalculateDuration()
    {
        return duration * BaseStats.instance.CurrentDuration;
    }

    IEnumerator AttackRoutine()
    {
        isAttacking = true;    // Mark as attacking
        float attackInterval = 1f / density; // Time between shots
        float elapsedTime = 0f;
        // With duration 10 and a duration stat of 1.2, the target is 12s, which at density 10 is
        // about 120 shots.
        float targetDuration = CalculateDuration();

        while (elapsedTime < targetDuration)
        {
            if ((unitStats != null && unitStats.IsKilled()) || (CanFire != null && !CanFire()))
                break;

            if (Suspend.instance.IsSuspended())
            {
                // Time spent waiting here is not added to elapsedTime, which counts only shot
                // intervals.
                yield return new WaitUntil(() => !Suspend.instance.IsSuspended());
            }

            SpawnProjectile(); // Spawn each shot
            yield return new WaitForSeconds(attackInterval);
            elapsedTime += attackInterval;
        }

        isAttacking = false; // Mark as not attacking
        attackCoroutine   = null;
        // The cooldown starts from the end of the burst, not from its start.
        ResetCooldown(); // Reset currentCooldown after finished
    }

    void SpawnProjectile()
    {
        if (dragonBreathPrefab == null) return;

        // Use formation-aligned direction so breath aligns with formation, not player.
        Vector2 forward = formation != null ? (Vector2)formation.up : (Vector2)transform.up;
        forward.Normalize();

        GameObject breath = Instantiate(dragonBreathPrefab, GetSpawnOrigin(), Quaternion.identity);

        // Apply small random deviation
        float randomDeviation = Random.Range(-deviationRange, deviationRange);
        // For a forward of (0,1) the base angle is 90°, and a deviation of 15 turns the shot to
        // 105°.
        float baseAngle = Mathf.Atan2(forward.y, forward.x) * Mathf.Rad2Deg;
        float angle = (baseAngle + randomDeviation) * Mathf.Deg2Rad;
        forward = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));

        // Scale the projectile using attackSize variable
        breath.transform.localScale *= BaseStats.instance.CurrentAttackSize;

        // The prefab must carry DragonBreathBehaviour, or this call throws.
        breath.GetComponent<DragonBreathBehaviour>().DirectionChecker(forward);
    }

    private void OnDisable()
    {
        // Coroutines stop when the object is deactivated, so the burst cannot clear the flag itself.
        if (attackCoroutine != null)
        {
            StopCoroutine(attackCoroutine);
            attackCoroutine = null;
        }
        // Clearing the flag lets a re-enabled weapon start a new burst.
        isAttacking = false;
    }

    void OnDestroy()
    {
        // Removing the handlers stops the events from calling into a destroyed weapon.
        Suspend.OnSuspend -= HandleSuspend;
        Suspend.OnResume   -= HandleResume;

        if (attackCoroutine != null)
        {
            StopCoroutine(attackCoroutine);
            attackCoroutine = null;
        }

        isAttacking = false;
    }
}
