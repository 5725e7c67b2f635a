using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;

/// <summary>
/// Shows up to three distinct evolves drawn from the checker's valid list and switches combat into
/// the choice state.
/// </summary>
public class RogueChoiceEvolve : MonoBehaviour
{
    public GameObject rogueEvolveScreen;  // The UI screen for showing evolves
    public GameObject evolvePrefab;      // Prefab for each potential evolve in the UI
    public Transform evolveContainer;    // Container for the 3 potential evolve options

    private RogueEvolveChecker evolveChecker;  // Reference to RogueEvolveChecker

    void Awake()
    {
        evolveChecker = FindObjectOfType<RogueEvolveChecker>();
        if (evolveChecker == null)
        {
            Debug.LogError("RogueEvolveChecker not found in the scene.");
        }
    }

    private void OnEnable()
    {
        // State changes on every enable, even when no evolve is available and the screen is hidden
        // again.
        CombatManager.instance.ChangeState(CombatManager.GameState.RogueChoice);
        ShowEvolveChoices();
    }

    void OnDisable()
    {
        // Properly clear the instantiated children
        foreach (Transform child in evolveContainer)
        {
            Destroy(child.gameObject);
        }
    }

    // Show the available evolve options to the player
    public void ShowEvolveChoices()
    {
        // Awake found no checker, so there is nothing to show.
        if (evolveChecker == null)
        {
            Debug.LogError("evolveChecker is not initialized.");
            return;
        }

        // Get the list of active and valid evolves
        List<RogueEvolvePool.EvolveEntry> activeEvolves = evolveChecker.validEvolves;

        Debug.Log($"Found {activeEvolves.Count} valid evolves.");

        // If no valid evolves, hide the evolve screen
        if (activeEvolves.Count == 0)
        {
            rogueEvolveScreen.SetActive(false);
            Debug.Log("No valid evolves available, hiding evolve screen.");
            return;
        }

        rogueEvolveScreen.SetActive(true);  // Show the evolve screen
        Debug.Log("Displaying evolve screen.");

        // Shuffle and pick 3 random evolves for the UI display
        List<RogueEvolvePool.EvolveEntry> randomEvolves = new List<RogueEvolvePool.EvolveEntry>();

        // Ensure we only ever pick up to 3 evolves (or less if there are fewer evolves available)
        int numberOfChoices = Mathf.Min(3, activeEvolves.Count);

        // Debugging log to see how many options will be shown
        Debug.Log($"Number of choices to display: {numberOfChoices}");

        // Randomly select evolves without duplicates
        while (randomEvolves.Count < numberOfChoices)
        {
            var randomEvolve = activeEvolves[Random.Range(0, activeEvolves.Count)];
            if (!randomEvolves.Contains(randomEvolve))
            {
                randomEvolves.Add(randomEvolve);
                Debug.Log($"Added choice: {randomEvolve.evolveId}");
            }
        }

        // Populate the 3 choices in the UI
        foreach (var evolveEntry in randomEvolves)
        {
            GameObject newEvolveBox = Instantiate(evolvePrefab, evolveContainer);
            Debug.Log($"Instantiated evolve box for: {evolveEntry.evolveId}");

            // Get the EvolveRogueBox component from the instantiated prefab
            EvolveRogueBox evolveBoxScript = newEvolveBox.GetComponent<EvolveRogueBox>();
            if (evolveBoxScript != null)
            {
                evolveBoxScript.PopulateEvolveBox(evolveEntry);
                Debug.Log($"Populated evolve box for: {evolveEntry.evolveId}");
            }
            else
            {
                Debug.LogError("EvolveRogueBox component not found on instantiated prefab.");
            }
        }
    }

    // Apply the selected evolve (called when the player chooses one)
    void ApplyEvolve(RogueEvolvePool.EvolveEntry evolveEntry)
    {
        Debug.Log($"Applying evolve: {evolveEntry.evolveId}");



        // Hide the evolve screen after evolving
        rogueEvolveScreen.SetActive(false);
    }
}
