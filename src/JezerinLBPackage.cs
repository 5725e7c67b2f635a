using UnityEngine;

/// <summary>
/// Adds a flat cooldown-speed bonus once, when Start runs.
/// </summary>
public class JezerinLBPackage : LBPackage
{
    protected BaseStats baseStats; // Reference to the Player's Current Stats

    protected override void Start()
    {
        // Call the base class's Start method to apply the modifications
        base.Start();

        // Log the package application
        Debug.Log("Jezerin LB Package Applying");

        baseStats = BaseStats.instance;

        // Apply stat modifications -> Direct BaseStats
        if (baseStats != null)
        {
            // Additive, so every extra run of Start stacks another 0.20 on top.
            baseStats.CurrentCooldownSpeed += 0.20f;        // Increases Cooldown Speed
        }
        else
        {
            Debug.LogError("JezerinLBPackage: BaseStats instance is null.");
        }
    }
}
