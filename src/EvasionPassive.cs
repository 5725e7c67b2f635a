/*
 * Raises the shared BaseStats evasion by Multiplier percent when the item starts.
 */
using UnityEngine;

public class EvasionPassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Multiplier 8 adds 0.08; each instance adds its own share, so copies stack.
            baseStats.CurrentEvasion += passiveItemData.Multiplier / 100;
            Debug.Log("Current Might Total = " + baseStats.CurrentEvasion);

        }
        else
        {
            Debug.LogError("SpinachPassiveItem: BaseStats instance is null.");
            return;
        }
    }
}
