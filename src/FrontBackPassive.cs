/*
 * Adds Multiplier percent to the shared BaseStats front-back value once the item starts.
 */
using UnityEngine;

public class FrontBackPassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Multiplier 50 adds 0.5; a missing BaseStats instance only produces an error log.
            baseStats.CurrentFrontBack += passiveItemData.Multiplier / 100;
            Debug.Log("Current FrontBack Total = " + baseStats.CurrentFrontBack);

        }
        else
        {
            Debug.LogError("SpinachPassiveItem: BaseStats instance is null.");
            return;
        }
    }
}
