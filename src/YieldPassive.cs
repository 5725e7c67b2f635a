/*
 * Raises the shared BaseStats yield bonus by Multiplier percent when the item starts.
 */
using UnityEngine;

public class YieldPassive : PassiveItem
{
    protected BaseStats baseStats;

    protected override void ApplyPassiveModifier()
    {
        baseStats = BaseStats.instance;

        if (baseStats != null)
        {
            // Multiplier 40 adds 0.4; a missing instance leaves stats unchanged apart from an
            // error log.
            baseStats.CurrentYieldBonus += passiveItemData.Multiplier/100;
            Debug.Log("Current Might Total = " + baseStats.CurrentYieldBonus);

        }
        else
        {
            Debug.LogError("SpinachPassiveItem: BaseStats instance is null.");
            return;
        }
    }
}
