/*
 * Spawns a copy of the weapon prefab at the controller's position on each attack, scaled by the
 * shared attack-size stat, and registers a score record at startup when weapon data is set.
 */
using UnityEngine;

public class RopeDartController : WeaponController
{
    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    protected override void Attack()
    {
        base.Attack();

        GameObject spawnedMeleeWeapon = Instantiate(weaponData.Prefab);

        spawnedMeleeWeapon.transform.position = transform.position;

        // Scale comes from the prefab rather than the instance, so a prefab scale of (1,1,1) with
        // attack size 1.5 gives (1.5,1.5,1.5).
        Vector3 originalScale = weaponData.Prefab.transform.localScale;
        float sizeMultiplier = BaseStats.instance.CurrentAttackSize;

        spawnedMeleeWeapon.transform.localScale = originalScale * sizeMultiplier;
    }
}
