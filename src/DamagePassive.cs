/*
 * Adds Multiplier percent to the shared BaseStats might value when the item starts.
 */
using UnityEngine;

public class DamagePassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Multiplier 20 adds 0.2 to CurrentMight; a missing instance leaves stats untouched.
            baseStats.CurrentMight += passiveItemData.Multiplier / 100;
            Debug.Log("Current Might Total = " + baseStats.CurrentMight);

        }
        else
        {
            Debug.LogError("SpinachPassiveItem: BaseStats instance is null.");
            return;
        }
    }
}
