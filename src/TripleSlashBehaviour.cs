/*
 * A melee slash that plays its weapon sound once on Start and deals less damage as FrontBack
 * rises.
 */
using UnityEngine;

public class TripleSlashBehaviour : MeleeWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();
     
    if (weaponSound != null)
    {
        SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f, true, false, 0, false);
    }
    }
         /// <summary>
         /// Example: FrontBack 0.5 gives a factor of 0.8, so 10 damage becomes 8.
         /// </summary>
         public override float GetCurrentDamage()
    {
        // Apply the triple slash modifier: effective damage = currentDamage * CurrentMight * (1 - CurrentFrontBack*0.4)
        return currentDamage * BaseStats.instance.CurrentMight * (1f - BaseStats.instance.CurrentFrontBack * 0.4f);
    }
}
