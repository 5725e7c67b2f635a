/*
 * Registers a score record, shortens its damage interval by the cooldown speed stat, and ties its
 * size to the attack size stat every frame.
 */
using UnityEngine;

public class VortexBehaviour : MeleeWeaponBehaviour
{
    private Vector3 baseScale;

    protected override void Start()
    {
        // Create score record for Vortex
        if (weaponData != null && ScoreManager.instance != null)
        {
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        }
        
        // Example: an interval of 0.5 with cooldown speed 2 becomes 0.25.
        damageInterval /= BaseStats.instance.CurrentCooldownSpeed;
        
        // The base scale is stored once, so multiplying it each frame never compounds.
        if (weaponData != null && weaponData.Prefab != null)
        {
            baseScale = weaponData.Prefab.transform.localScale;
        }
        else
        {
            baseScale = transform.localScale;
        }
    }

    protected virtual void Update()
    {
        if (BaseStats.instance == null) return;
        
        // Just apply the attack size multiplier continuously
        transform.localScale = baseScale * BaseStats.instance.CurrentAttackSize;
    }
}
