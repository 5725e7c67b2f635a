/*
 * Runs the base package's delayed enabling, then adds fixed cooldown speed and move speed bonuses
 * to the shared BaseStats singleton and deactivates every WolfController GameObject found under
 * this object's parent. BaseStats.instance must already exist when Start runs; if it is null, only
 * an error is logged and the wolves are still disabled.
 */
using UnityEngine;

public class AlithLBPackage : LBPackage
{
    protected BaseStats baseStats; // Reference to the Player's Current Stats

    protected override void Start()
    {
        // Call the base class's Start method to apply the modifications
        base.Start();

        // Log the package application
        Debug.Log("Alith LB Package Applying");

        baseStats = BaseStats.instance;

        // Apply stat modifications -> Direct BaseStats
        if (baseStats != null)
        {
            baseStats.CurrentCooldownSpeed += 0.30f;      // Increases cooldown speed
            baseStats.CurrentMoveSpeed += 1.5f;           // Increases move speed
        }
        else
        {
            Debug.LogError("AlithLBPackage: BaseStats instance is null.");
        }

        DisableAllWolfControllers();
    }

    private void DisableAllWolfControllers()
    {
        Transform parent = transform.parent;

        if (parent != null)
        {
            // With true, inactive objects are found too, and the search covers the parent itself
            // and every sibling subtree, not only this object's own children.
            WolfController[] wolfControllers = parent.GetComponentsInChildren<WolfController>(true);
            if (wolfControllers.Length > 0)
            {
                foreach (WolfController wolf in wolfControllers)
                {
                    wolf.gameObject.SetActive(false);
                    Debug.Log(wolf.name + " (Wolf Controller) has been disabled.");
                }
                Debug.Log($"Total of {wolfControllers.Length} Wolf Controller(s) disabled.");
            }
            else
            {
                Debug.LogWarning("No Wolf Controllers found in the parent's children.");
            }
        }
        else
        {
            Debug.LogWarning("This GameObject has no parent.");
        }
    }
}
