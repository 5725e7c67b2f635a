using UnityEngine;

public class KiritsukiLBPackage : LBPackage
{
    protected BaseStats baseStats; // Reference to the Player's Current Stats
    /// <summary>
    /// Guards against a double bonus, since both OnEnable and Start call ApplyStats.
    /// </summary>
    private bool statsApplied = false; // Track if we've already applied stats

    protected override void Start()
    {
        // Call the base class's Start method to apply the modifications
        base.Start();
        ApplyStats();
    }

    /// <summary>
    /// OnEnable runs before Start, so the first attempt usually happens here; if the stats
    /// singleton does not exist yet, the later calls retry.
    /// </summary>
    private void OnEnable()
    {
        // Apply stats when the object is enabled (happens after the player instantiates)
        ApplyStats();
    }

    /// <summary>
    /// The flag is set only after the stats are applied, so a missing singleton leaves it false and
    /// the next call tries again.
    /// </summary>
    private void ApplyStats()
    {
        // Only apply once
        if (statsApplied) return;

        // Log the package application
        Debug.Log("Kiritsuki LB Package Applying Stats...");

        // Adds crit bonuses once and turns off the lizard and umbrella weapons.
        baseStats = BaseStats.instance;

        // Apply stat modifications -> Direct BaseStats
        if (baseStats != null)
        {
            baseStats.CurrentCritChance += 0.15f;          // Increases crit chance
            baseStats.CurrentCritDamage += 0.5f;           // Increases Crit Damage
            statsApplied = true;

            Debug.Log($"Stats applied successfully. New values: Crit Chance: {baseStats.currentCritChance}, Crit Damage: {baseStats.currentCritDamage}");
        }
        else
        {
            Debug.LogError("KiritsukiLBPackage: BaseStats instance is null. Will retry on next enable.");
        }

        // Disable LizardIaidoController and UmbrellaController
        DisableLizardIaidoAndUmbrellaControllers();
    }

    private void DisableLizardIaidoAndUmbrellaControllers()
    {
        // Get the parent of this GameObject
        Transform parent = transform.parent;

        if (parent != null)
        {
            // Get all LizardIaidoController components in parent's children
            LizardIaidoController[] lizardControllers = parent.GetComponentsInChildren<LizardIaidoController>(true);

            // Get all UmbrellaController components in parent's children
            UmbrellaController[] umbrellaControllers = parent.GetComponentsInChildren<UmbrellaController>(true);

            int totalDisabled = 0;

            // Disable all LizardIaidoControllers
            foreach (LizardIaidoController controller in lizardControllers)
            {
                controller.gameObject.SetActive(false);
                Debug.Log(controller.name + " (LizardIaidoController) has been disabled.");
                totalDisabled++;
            }

            // Disable all UmbrellaControllers
            foreach (UmbrellaController controller in umbrellaControllers)
            {
                controller.gameObject.SetActive(false);
                Debug.Log(controller.name + " (UmbrellaController) has been disabled.");
                totalDisabled++;
            }

            Debug.Log($"Total of {totalDisabled} controller(s) disabled ({lizardControllers.Length} LizardIaido, {umbrellaControllers.Length} Umbrella).");
        }
        else
        {
            Debug.LogWarning("This GameObject has no parent.");
        }
    }
}
