/*
 * Moves the bullet along its direction each frame at weapon speed times stat speed; damage falls
 * by 0.4 × front-back, so 0.5 leaves 80%.
 */
using UnityEngine;

public class QuickShotBehaviour : ProjectileWeaponBehaviour
{
    private void Update()
    {
        // Movement
        transform.position += direction * (weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed) * 
                              Time.deltaTime;
    }

    public override float GetCurrentDamage()
    {
        return currentDamage * BaseStats.instance.CurrentMight *
               (1 - (BaseStats.instance.CurrentFrontBack * 0.4f));
    }
}
