/*
 * Adds Multiplier percent to the shared BaseStats duration when the item starts.
 */
using UnityEngine;

public class DurationPassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Multiplier 30 adds 0.3; with no BaseStats instance only an error is logged.
            baseStats.CurrentDuration += passiveItemData.Multiplier / 100;
            Debug.Log("Current Might Total = " + baseStats.CurrentDuration);

        }
        else
        {
            Debug.LogError("SpinachPassiveItem: BaseStats instance is null.");
            return;
        }
    }
}
