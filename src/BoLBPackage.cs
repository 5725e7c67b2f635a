using UnityEngine;

/// <summary>
/// Adds a flat evasion bonus once, when Start runs.
/// </summary>
public class BoLBPackage : LBPackage
{
    protected BaseStats baseStats; // Reference to the Player's Current Stats

    protected override void Start()
    {
        // Call the base class's Start method to apply the modifications
        base.Start();

        // Log the package application
        Debug.Log("Bo LB Package Applying");

        baseStats = BaseStats.instance;

        // Apply stat modifications -> Direct BaseStats
        if (baseStats != null)
        {
            // Additive, so every extra run of Start stacks another 0.1 on top.
            baseStats.CurrentEvasion += 0.1f;
        }
        else
        {
            Debug.LogError("BoLBPackage: BaseStats instance is null.");
        }
    }
}
