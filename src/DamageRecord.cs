using UnityEngine;

/// <summary>
/// Stores a damage record for a specific weapon.
/// Tracks cumulative damage, timing, weapon level, and icon for display.
/// </summary>
[System.Serializable]
public class DamageRecord
{
    public string WeaponDisplayName { get; set; }
    public float TotalDamage { get; set; }
    public Sprite Icon { get; set; }
    public Sprite OwnerPortrait { get; set; }
    public float CreatedTime { get; set; }
    public float WeaponLevel { get; set; }

    /// <summary>
    /// Initializes a damage record for a specific weapon.
    /// </summary>
    /// <param name="weaponDisplayName">Display name for the weapon.</param>
    /// <param name="totalDamage">Cumulative damage dealt by the weapon.</param>
    /// <param name="weaponLevel">Current weapon level.</param>
    /// <param name="createdTime">Time when tracking began.</param>
    /// <param name="icon">Weapon icon.</param>
    /// <param name="ownerPortrait">Owner portrait for display.</param>
    public DamageRecord(string weaponDisplayName, float totalDamage, float weaponLevel, float createdTime, Sprite icon, Sprite ownerPortrait)
    {
        WeaponDisplayName = weaponDisplayName;
        TotalDamage = totalDamage;
        WeaponLevel = weaponLevel;
        CreatedTime = createdTime;
        Icon = icon;
        OwnerPortrait = ownerPortrait;
    }

    /// <summary>
    /// Calculates damage per second for this weapon based on cumulative damage and elapsed time.
    /// </summary>
    /// <param name="currentTime">Current game time.</param>
    /// <returns>Damage per second, or 0 if no time has elapsed.</returns>
    public float GetDPS(float currentTime)
    {
        float elapsedTime = currentTime - CreatedTime;
        // For example, 300 damage with CreatedTime 10 and currentTime 40 gives 10 DPS. Zero or
        // negative elapsed time returns 0.
        return elapsedTime > 0 ? TotalDamage / elapsedTime : 0f;
    }

    /// <summary>
    /// Resets this record's cumulative damage and resets the timing.
    /// </summary>
    public void ResetDamageStats(float newStartTime)
    {
        TotalDamage = 0f;
        // Moving the start time keeps DPS measured from the reset, not from creation.
        CreatedTime = newStartTime;
    }
}
