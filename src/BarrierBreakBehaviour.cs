/*
 * Runs the inherited melee weapon setup, then plays the weapon sound, if one is assigned, as an
 * SFX.
 */
using UnityEngine;

public class BarrierBreakBehaviour : MeleeWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();

        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f, true);
        }
    }
}
