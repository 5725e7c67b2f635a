using UnityEngine;

/// <summary>
/// Creates one UmbrellaOrbit and asks it to respawn the full set of umbrellas on each attack.
/// </summary>
public class UmbrellaController : WeaponController
{
    public GameObject umbrellaOrbitPrefab; // Prefab for the umbrella orbit controller
    public GameObject umbrellaPrefab; // Prefab for individual umbrellas

    private UmbrellaOrbit umbrellaOrbit; // Reference to the orbit controller

    protected override void Start()
    {
        base.Start(); // Call the parent Start method

        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);

        // Instantiate the umbrella orbit as a child of the player
        GameObject orbitObj = Instantiate(umbrellaOrbitPrefab, transform.position, Quaternion.identity);
        // The orbit is created with no parent. It follows the formation by itself in
        // UmbrellaOrbit.Update.
        umbrellaOrbit = orbitObj.GetComponent<UmbrellaOrbit>();

        // Pass the umbrella prefab to the OrbitGrenade
        umbrellaOrbit.SetUmbrellaPrefab(umbrellaPrefab);
    }

    protected override void Attack()
    {
        base.Attack();
        // Attacks only happen after Start, so umbrellaOrbit is always set by then.
        umbrellaOrbit.SpawnUmbrellas(amount); // Tell the orbit to spawn umbrellas based on the amount
        ResetCooldown(); // Reset cooldown after attack
    }

    protected override void Update()
    {
        base.Update();

        // Fires only when the cooldown has run out and an enemy is in range, so with no enemies
        // nearby the cooldown just stays expired.
        if (currentCooldown <= 0 && IsEnemyInRange())
        {
            Attack();

        }
    }
}
