/*
 * A melee weapon that plays its sound once at start and deals less damage from the back.
 */
using UnityEngine;

public partial class DashBurstBehaviour : MeleeWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, category: AudioEnums.SoundCategory.SFX, 0.7f, true, false, 0, false);
        }
    }

    /// <summary>
    /// Example: 10 damage, might 1.5, back (1) gives 10 × 1.5 × 0.6 = 9.
    /// </summary>
    public override float GetCurrentDamage()
    {
        //front = 0, back = 1. >> 1-(CurrentFrontBack * 0.4f)

        return currentDamage * BaseStats.instance.CurrentMight * (1 - BaseStats.instance.CurrentFrontBack * 0.4f);
    }
}
