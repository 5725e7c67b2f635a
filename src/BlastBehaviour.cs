/*
 * Melee blast that plays its fire sound at 0.7 volume when it starts, and whose damage rises with
 * the front-back stat.
 */
using UnityEngine;

public class BlastBehaviour : MeleeWeaponBehaviour
{
     protected override void Start()
    {
        base.Start();

        // Play the weapon fire sound 🎵
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f);
        }
    }

    void Update()
    {

    }

     public override float GetCurrentDamage()
    {
        // Example: currentDamage 10, might 1.2 and front-back 0.5 give 10 × 1.2 × 1.5 = 18.
        return currentDamage * BaseStats.instance.CurrentMight * (1 + BaseStats.instance.CurrentFrontBack);
    }
}
