/*
 * Adds Multiplier directly to the shared BaseStats heal bonus when the item starts.
 */
using UnityEngine;

public class HealPassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Unlike the percentage passives there is no division here: Multiplier 10 adds 10.
            baseStats.CurrentHealBonus += passiveItemData.Multiplier;
            Debug.Log("Current Might Total = " + baseStats.CurrentHealBonus);

        }
        else
        {
            Debug.LogError("SpinachPassiveItem: BaseStats instance is null.");
            return;
        }
    }
}
