using UnityEngine;
using AudioEnums;

/// <summary>
/// Fires one wind projectile in a random direction per attack.
/// </summary>
public class SwordWindController : WeaponController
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
            // The projectile is still spawned without a direction when the component is missing.
            Debug.LogError("SwordWindController: The instantiated projectile does not have a SwordWindBehaviour component.");
        }
    }
}
