using UnityEngine;

/// <summary>
/// Bullet fired by the back ghosts; damage is reduced by the front-back stat.
/// </summary>
public class GhostBulletBackBehaviour : ProjectileWeaponBehaviour
{
    public float acceleration = 5f; // Constant acceleration rate

    protected override void Start()
    {
        base.Start();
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
        // Each point of front-back removes 40% of the damage; at 0.5 the factor is 0.8, and from
        // 2.5 up it is zero or negative.
        return currentDamage * BaseStats.instance.CurrentMight * (1 - BaseStats.instance.CurrentFrontBack * 0.4f); // Apply Might buff and front-back modifier
    }
}
