using UnityEngine;
using AudioEnums;

/// <summary>
/// Same firing pattern as SwordWindController, but with its own Update that honours CanFire.
/// </summary>
public class SwordWindControllerSakura : WeaponController
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    protected override void Start()
    {
        base.Start();

        // Create a new record entry in Score Manager
        ScoreManager.instance.CreateNewRecord(
                                                weaponData.WeaponDisplayName, 
                                                weaponData.Damage,
                                                weaponData.Icon, 
                                                weaponData.OwnerPortrait,
                                                weaponData.WeaponLevel);
    }

    /// <summary>
    /// Replaces base Update entirely, so any other per-frame work in WeaponController does not run
    /// here.
    /// </summary>
    protected override void Update()
    {
        // While cooling down the frame ends early, so CanFire and range are checked only once the
        // cooldown is over.
        if (currentCooldown > 0)
        {
            currentCooldown -= Time.deltaTime;
            return;
        }

        // Skip firing if blocked by external conditions (e.g., suppressed during a charge hold)
        if (CanFire != null && !CanFire()) return;

        // If an enemy is in range, fire
        if (IsEnemyInRange())
        {
            // Attack resets the cooldown, so this fires at most once per cooldown period.
            Attack();
        }
    }

    protected override void Attack()
    {
        // Generate a random direction within the unit circle
        Vector3 direction = Random.insideUnitCircle.normalized;

        // Instantiate the projectiles
        InstantiateProjectile(direction);

        // Reset cooldown
        ResetCooldown();
    }

    private void InstantiateProjectile(Vector3 direction)
    {
        // Instantiate a wind projectile
        GameObject projectile = Instantiate(
                                            weaponData.Prefab,
                                            transform.position,
                                            Quaternion.identity
                                            );

        // Get the SwordWindBehaviour component of the instantiated projectile and set its direction
        SwordWindBehaviour windBehaviour = projectile.GetComponent<SwordWindBehaviour>();
        if (windBehaviour != null)
        {
            windBehaviour.SetDirection(direction);
        }
        else
        {
            // A projectile without the component still exists but never moves.
            Debug.LogError("SwordWindControllerSakura: The instantiated projectile does not have a SwordWindBehaviour component.");
        }
    }
}
