using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves evolves from EvolvePool into validEvolves once every condition's upgrade reaches its pick
/// count. Each evolve is promoted at most once.
/// </summary>
public class RogueEvolveChecker : MonoBehaviour
{
    private RogueChoiceManager rogueChoiceManager;  // Reference to RogueChoiceManager
    public GameObject evolveScreen;  // UI Screen for displaying evolves

    // List to store valid evolves that meet the conditions
    public List<RogueEvolvePool.EvolveEntry> validEvolves = new List<RogueEvolvePool.EvolveEntry>();

    [SerializeField] private List<RogueEvolvePool.EvolveEntry> evolvePool;  // List of all evolves
    [SerializeField] private RogueEvolvePool evolvePoolAsset;  // Reference to the ScriptableObject for evolves

    public List<RogueEvolvePool.EvolveEntry> EvolvePool { get; private set; }

    void Awake()
    {
        // Initialize the EvolvePool list with the evolves loaded from evolvePoolAsset
        EvolvePool = new List<RogueEvolvePool.EvolveEntry>(evolvePoolAsset.evolves);
    }

    void Start()
    {
        // CheckEvolves relies on this reference. A call from RogueChoiceManager before Start has
        // run would meet a null reference here.
        rogueChoiceManager = RogueChoiceManager.Instance;  // Get RogueChoiceManager instance
        CheckEvolves();  // Check for valid evolves upon start
    }
    public void CheckEvolves()
    {
        // Iterate over all evolves in the pool in reverse to avoid issues with modifying the list
        for (int i = EvolvePool.Count - 1; i >= 0; i--)
        {
            var evolve = EvolvePool[i];

            // Check if conditions are met for each evolve entry
            if (AreConditionsMet(evolve.condition))
            {
                // If conditions are met, add this evolve to validEvolves if not already present
                if (!validEvolves.Contains(evolve))
                {
                    validEvolves.Add(evolve);  // Add to valid evolves
                    EvolvePool.RemoveAt(i);  // Remove from the pool
                }
            }
        }

        // Log the evolveIds for validation
        foreach (var evolve in validEvolves)
        {
            Debug.Log("Valid Evolve UpgradeID: " + evolve.evolveId);
        }
    }

    // Helper method to check if the conditions for a specific evolve are met
    private bool AreConditionsMet(List<RogueEvolvePool.Condition> conditions)
    {
        // Loop through each condition to ensure the upgrade ID exists in ChosenRogue with the correct count
        foreach (var condition in conditions)
        {
            // A condition is met when the picks reach or exceed its count. An upgrade that was
            // never picked always fails.
            if (!rogueChoiceManager.ChosenRogue.TryGetValue(condition.upgradeId, out int count) || count < condition.counts)
            {
                return false;  // Conditions not met
            }
        }
        return true;  // All conditions met for this evolve entry
    }

    // Remove the chosen evolve from the validEvolves list
    public void RemoveChosenEvolve(string upgradeId)
    {
        // Iterate over validEvolves list and remove the evolve with the matching upgradeId
        for (int i = validEvolves.Count - 1; i >= 0; i--)
        {
            if (validEvolves[i].evolveId == upgradeId)
            {
                validEvolves.RemoveAt(i);  // Remove the evolve from the list
                Debug.Log($"Removed evolve: {upgradeId} from validEvolves.");
                return;  // Exit once the evolve is removed
            }
        }

        // Log if the upgrade was not found
        Debug.LogWarning($"Evolve: {upgradeId} not found in validEvolves.");
    }

    // Show the evolve screen when triggered
    public void EvolveOrbGet()
    {
        if (evolveScreen != null)  // Check if evolveScreen is assigned
        {
            evolveScreen.SetActive(true);  // Show the evolve screen
            Debug.Log("Evolve screen set to active.");
        }
        else
        {
            Debug.LogWarning("Evolve screen is not assigned!");
        }
    }
}
