/*
 * Moves a piercing projectile each frame along its direction at weapon speed times the current
 * projectile-speed stat, and scales its damage by might and the front-back stat.
 */
using UnityEngine;

public class PiercingShotBehaviour : ProjectileWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();

        if (weaponSound != null)
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f);
    }

    private void Update()
    {
        transform.position += direction * (weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed) * Time.deltaTime;
    }

    public override float GetCurrentDamage()
    {
        // Example: currentDamage 10, might 1.5, front-back 0.2 gives 10 × 1.5 × 1.2 = 18.
        return currentDamage * (BaseStats.instance.CurrentMight) * (1f + BaseStats.instance.CurrentFrontBack);
    }

}
