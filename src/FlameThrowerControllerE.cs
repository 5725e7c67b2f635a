using System.Collections;
using UnityEngine;

/// <summary>
/// Fires a timed burst of flame projectiles while a jet effect follows the formation, then goes on
/// cooldown.
/// </summary>
public class FlameThrowerControllerE : WeaponController
{
    public GameObject dragonBreathPrefab;
    public GameObject jetPrefab;
    public float duration = 10f;
    public float density = 10f;
    public float deviationRange = 15f;

    [Tooltip("Local offset from this weapon transform; applied to flame breath and jet spawn positions.")]
    public Vector3 spawnOffset = Vector3.zero;

    private GameObject activeJet;
    private bool isAttacking = false;
    private Coroutine attackCoroutine;
    private Transform formation;

    /// <summary>
    /// Spawns relative to the formation when one exists, so flames track the group rather than this
    /// weapon's own transform.
    /// </summary>
    private Vector3 GetSpawnOrigin() =>
        (formation != null ? formation : transform).TransformPoint(spawnOffset);

    protected override void Start()
    {
        base.Start();
        ScoreManager.instance.CreateNewRecord(
            weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);

        // Throws if no object tagged "Formation" exists when Start runs.
        formation = GameObject.FindWithTag("Formation").transform;
        Suspend.OnSuspend += HandleSuspend;
        Suspend.OnResume += HandleResume;
    }

    private void OnDisable()
    {
        // Coroutines stop when the object is deactivated, so the burst cannot clear the flag itself.
        if (attackCoroutine != null)
        {
            StopCoroutine(attackCoroutine);
            attackCoroutine = null;
        }
        CleanupJet();
        isAttacking = false;
    }

    private void OnDestroy()
    {
        Suspend.OnSuspend -= HandleSuspend;
        Suspend.OnResume -= HandleResume;
        CleanupJet();
    }

    /// <summary>
    /// A suspend ends the burst outright rather than pausing it, so the jet and the attacking flag
    /// must be cleared here too.
    /// </summary>
    private void HandleSuspend(string caller)
    {
        // Stop the attack coroutine
        if (attackCoroutine != null)
        {
            StopCoroutine(attackCoroutine);
            attackCoroutine = null;
        }
        
        // Clean up the jet since we're stopping the attack
        CleanupJet();
        isAttacking = false;
    }

    private void HandleResume(string caller) 
    {
        // Reset cooldown when resuming to allow immediate attack if conditions are met
        currentCooldown = 0f;
    }

    private void CleanupJet()
    {
        if (activeJet != null)
        {
            Destroy(activeJet);
            activeJet = null;
        }
    }

    protected override void Update()
    {
        // Looked up every frame because the parent unit can change or be destroyed while this
        // weapon lives.
        unitStats = GetComponentInParent<UnitsStats>();
        if (unitStats == null || unitStats.IsKilled())
            return;

        if (Suspend.instance.IsSuspended())
            return;

        // cancel any longer-running attack if FireRate says we can't fire
        if (CanFire != null && !CanFire())
        {
            // Only a burst in progress is cancelled and put on cooldown; an idle weapon just keeps
            // ticking its cooldown down.
            if (attackCoroutine != null)
            {
                StopCoroutine(attackCoroutine);
                attackCoroutine = null;
                CleanupJet();
                isAttacking = false;
                // start a fresh cooldown on the base
                ResetCooldown();
            }
            if (currentCooldown > 0f)
                currentCooldown -= Time.deltaTime;
            return;
        }

        // decrement our local cooldown
        if (currentCooldown > 0f)
            currentCooldown -= Time.deltaTime;

        // while shooting, keep the jet following & rotated
        if (isAttacking && activeJet != null)
        {
            // The jet is not parented, so its position and rotation are pushed here every frame.
            activeJet.transform.position = GetSpawnOrigin();
            UpdateJetRotation();
        }

        // fire *immediately* if we’re not already attacking, cooldown is zero, and an enemy is in range
        else if (!isAttacking && currentCooldown <= 0f && IsEnemyInRange())
        {
            Attack();
        }
    }




protected override void Attack()
    {
        unitStats = GetComponentInParent<UnitsStats>();
        if (unitStats == null || unitStats.IsKilled())
            return;

        // if FireRateManager says “can’t fire,” bail out completely
        if (CanFire != null && !CanFire())
            return;

        // don’t start if already attacking or cooling down
        if (isAttacking || currentCooldown > 0f || Suspend.instance.IsSuspended())
            return;

        // start the flamethrower routine
        attackCoroutine = StartCoroutine(AttackRoutine());
    }

    private float CalculateDuration()
    {
        return duration * BaseStats.instance.CurrentDuration;
    }

    private IEnumerator AttackRoutine()
    {
        isAttacking = true;

        // Spawn the jet at the weapon position
        if (jetPrefab != null && activeJet == null)
        {
            activeJet = Instantiate(jetPrefab, GetSpawnOrigin(), Quaternion.identity);
        }

        // Interval between flames; density 10 gives one flame every 0.1 s. A density of zero gives
        // an infinite interval.
        float attackInterval = 1f / density;
        float elapsedTime = 0f;
        // Example: duration 10 with a duration bonus of 1.5 gives a 15 s burst, about 150 flames
        // at density 10.
        float totalDuration = CalculateDuration();

        while (elapsedTime < totalDuration)
        {
            // Check if character has been killed
            if (unitStats != null && unitStats.IsKilled())
            {
                CleanupJet();
                break;
            }

            if (CanFire != null && !CanFire())
            {
                CleanupJet();
                break;
            }

            if (Suspend.instance.IsSuspended())
            {
                // Time spent waiting here is not added to elapsedTime, so a pause does not shorten
                // the burst.
                yield return new WaitUntil(() => !Suspend.instance.IsSuspended());
            }

            SpawnProjectile();

            yield return new WaitForSeconds(attackInterval);
            // Counts nominal intervals rather than real time, so frame hitches can make the burst
            // run slightly longer.
            elapsedTime += attackInterval;
        }

        // Reached both on normal finish and after a break, so the jet is always removed and the
        // cooldown always starts.
        CleanupJet();
        isAttacking = false;
        attackCoroutine = null;

        // put the weapon on cooldown:
        ResetCooldown();
    }

    private void SpawnProjectile()
    {
        if (dragonBreathPrefab == null) return;

        Vector2 direction = (formation != null ? formation.up : transform.up).normalized;
        GameObject flame = Instantiate(dragonBreathPrefab, GetSpawnOrigin(), Quaternion.identity);

        // Spreads each flame up to deviationRange degrees either side; 15 gives a 30-degree cone.
        float randomDeviation = Random.Range(-deviationRange, deviationRange);
        float angle = (Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg) + randomDeviation;
        angle *= Mathf.Deg2Rad;
        direction = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));

        // SET THE SIZE AND DIRECTION:
        flame.transform.localScale *= BaseStats.instance.CurrentAttackSize;
        // Throws if the prefab has no DragonBreathBehaviourE component.
        flame.GetComponent<DragonBreathBehaviourE>().DirectionChecker(direction);
    }


    private void UpdateJetRotation()
    {
        if (activeJet == null) return;

        Vector2 direction = (formation != null ? formation.up : transform.up).normalized;

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        activeJet.transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }
}
