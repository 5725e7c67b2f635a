/*
 * Raises the shared BaseStats damage mitigation by Multiplier percent when the item starts.
 */
using UnityEngine;

public class DefendPassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Multiplier 15 adds 0.15; repeated instances stack additively on the single shared
            // BaseStats.
            baseStats.CurrentDamageMitigation += passiveItemData.Multiplier / 100;
            Debug.Log("Current Might Total = " + baseStats.CurrentDamageMitigation);

        }
        else
        {
            Debug.LogError("SpinachPassiveItem: BaseStats instance is null.");
            return;
        }
    }
}
