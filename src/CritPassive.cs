/*
 * Raises the shared BaseStats crit chance by Multiplier percent when the item starts.
 */
using UnityEngine;


public class CritPassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Multiplier 5 adds 0.05; additions accumulate across instances and are not undone
            // here.
            baseStats.CurrentCritChance += passiveItemData.Multiplier / 100;
            Debug.Log("Current Attack Size Total = " + baseStats.CurrentCritChance);

        }
        else
        {
            Debug.LogError("AoEPassiveItem: BaseStats instance is null.");
            return;
        }

    }
}
