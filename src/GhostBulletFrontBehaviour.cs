using UnityEngine;

/// <summary>
/// Bullet fired by the front ghosts; damage grows with the front-back stat.
/// </summary>
public class GhostBulletFrontBehaviour : ProjectileWeaponBehaviour
{
    public float acceleration = 5f; // Constant acceleration rate

    protected override void Start()
    {
        base.Start();
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySingleSound(weaponSound, AudioEnums.SoundCategory.SFX, 0.6f);
        }
    }

    private void Update()
    {
        // Gradually increase speed over time
        currentSpeed += acceleration * Time.deltaTime;

        // Move the projectile forward in its direction based on its current speed
        transform.position += direction * (currentSpeed * BaseStats.instance.CurrentProjectileSpeed) * Time.deltaTime;
    }

    public override float GetCurrentDamage()
    {
        // Damage scales by one plus front-back, so 0.5 gives 1.5 times might-scaled damage.
        return currentDamage * BaseStats.instance.CurrentMight * (1 + BaseStats.instance.CurrentFrontBack); // Apply Might buff and front-back modifier
    }
}
