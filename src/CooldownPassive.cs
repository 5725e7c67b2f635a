/*
 * Adds Multiplier percent to the shared BaseStats cooldown speed when the item's Start runs.
 */
using UnityEngine;

public class CooldownPassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Multiplier 10 adds 0.1; without a BaseStats instance only an error is logged.
            baseStats.CurrentCooldownSpeed += passiveItemData.Multiplier / 100;
            Debug.Log("Current Attack Size Total = " + baseStats.CurrentCooldownSpeed);

        }
        else
        {
            Debug.LogError("AoEPassiveItem: BaseStats instance is null.");
            return;
        }

    }
}
