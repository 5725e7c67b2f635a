/*
 * Raises the shared BaseStats attack size once when the item starts, treating Multiplier as a
 * percentage.
 */
using UnityEngine;


public class AoePassive : PassiveItem
{
    protected BaseStats baseStats; 


    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Float division, so Multiplier 25 adds 0.25; each instance adds again, so copies
            // stack.
            baseStats.CurrentAttackSize += passiveItemData.Multiplier / 100;
            Debug.Log("Current Attack Size Total = " + baseStats.CurrentAttackSize);

        }
        else
        {
            Debug.LogError("AoEPassiveItem: BaseStats instance is null.");
            return;
        }
      
    }
}
