/*
 * Adds Multiplier unscaled to the shared BaseStats move speed when the item starts.
 */
using UnityEngine;

public class SpeedPassive : PassiveItem
{
    protected BaseStats formation;

    protected override void ApplyPassiveModifier()
    {
        formation = BaseStats.instance;

        if (formation != null)
        {
            // Without a BaseStats instance nothing changes and nothing is logged.
            formation.CurrentMoveSpeed += passiveItemData.Multiplier;
            Debug.Log("Current Speed under modifier = " + formation.CurrentMoveSpeed);
        }

    }
}
