/*
 * Plays the weapon sound once at 0.7 volume when it starts, after the melee base setup.
 */
using UnityEngine;

public class ShockTrapTriggerBehaviour : MeleeWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, volume: 0.7f);
        }
    }
}
