using UnityEngine;

/// <summary>
/// Specialized version of FullChargeBehaviour for the Wakeup weapon.
/// Damage scales with the current level from LevelingStat instead of BaseStats.Might.
/// Formula: Damage = BaseDamage * (1 + Level * 0.3)
/// </summary>
public class WakeupAttackBehaviour : FullChargeBehaviour
{
    /// <summary>
    /// Override to use LevelingStat directly instead of BaseStats.Might
    /// Damage formula: baseDamage * (1 + level * 0.3)
    /// </summary>
    public override float GetCurrentDamage()
    {
        // Returns no damage rather than throwing when no weapon data is set.
        if (weaponData == null)
        {
            return 0f;
        }

        // Get current level from LevelingStat
        int currentLevel = LevelingStat.Instance != null ? 
            LevelingStat.Instance.CurrentLevel : 1;

        // Formula: BaseDamage * (1.0 + Level * 0.3)
        // Example: Wakeup Lv5 = BaseDamage * (1.0 + 5 * 0.3) = BaseDamage * 2.5
        float damage = weaponData.Damage * (1f + (currentLevel * 0.3f));
        
        return damage;
    }

    /// <summary>
    /// Enemies are handled by the base class, which calls the overridden GetCurrentDamage;
    /// breakables are hit every frame they stay in contact.
    /// </summary>
    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            // Let base class handle enemy damage with our custom GetCurrentDamage()
            base.OnTriggerStay2D(col);
        }
        else if (col.CompareTag("Breakable"))
        {
            BreakableProps breakable;
            if (col.gameObject.TryGetComponent<BreakableProps>(out breakable))
            {
                // Breakables use the level-scaled damage, unlike the projectile path which uses
                // the raw value.
                breakable.TakeDamage(GetCurrentDamage());
            }
        }
    }
}
