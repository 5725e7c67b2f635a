/*
 * A pickup that grants experience, scaled by the yield bonus, to the LevelingStat on the collector
 * or its parents.
 */
using UnityEngine;

public class ExperienceGem : Pickup
{
    public int experienceGranted;

    public override void Collect(GameObject player)
    {
        LevelingStat exp = player.GetComponentInParent<LevelingStat>();
        if (!exp) { Debug.LogError("LevelingStat not found in parent object"); return; }

        // RoundToInt sends halves to even: 10 × 1.25 = 12.5 gives 12.
        int calculatedXP = Mathf.RoundToInt(experienceGranted * BaseStats.instance.CurrentYieldBonus);
        exp.IncreaseExperience(calculatedXP);
    }
}
