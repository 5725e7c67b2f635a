using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Decides which screen each draw opens: a pending limit break first, otherwise character, choice
/// or fallback screens by draw count and pool state.
/// </summary>
public class RogueInitializeRandomizer : MonoBehaviour
{
    public GameObject rogueCharScreen;  // Prefab for character screen
    public GameObject rogueChoiceScreen;  // Prefab for choice screen
    public GameObject lbScreen;  // Prefab for LB screen

    private bool isCharacterRoll;  // To track whether we're rolling a character or not
    private bool isLBTaken = false;  // Flag to track if LB screen has been taken
    private int drawCount = 0;  // Draw count to track the number of draws
    private int characterScreenShowCount = 0;  // Track how many times the character screen has been shown

    // Singleton instance
    public static RogueInitializeRandomizer Instance { get; private set; }

    // List to store valid LBs
    public List<string> ValidLB { get; private set; }

    void Awake()
    {
        // Singleton pattern
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        // Initialize the list
        ValidLB = new List<string>();
    }

    /// <summary>
    /// Each enable counts as one draw. Once MarkLBTaken has been called, limit breaks are never
    /// offered again.
    /// </summary>
    void OnEnable()
    {
        if (RogueChoiceManager.Instance != null)
        {
            // First, check for LBs
            if (!isLBTaken && CheckLB())
            {
                // If LB is found, display the LB screen first
                ShowScreen(lbScreen);
                DisplayLBDetails();
            }
            else
            {
                // Otherwise, proceed with choices and character display
                CharacterOrWeapon();
            }
        }
    }

    // Filter and update ValidLB with LBIds from LBPool that meet conditions
    bool CheckLB()
    {
        var rogueChoiceManager = RogueChoiceManager.Instance;
        var chosenRogues = rogueChoiceManager.ChosenRogue;

        foreach (var entry in rogueChoiceManager.LBPool)
        {
            // Check if all conditions are met for each entry in LBPool
            var allConditionsMet = System.Linq.Enumerable.All(entry.condition, condition =>
                chosenRogues.ContainsKey(condition.upgradeId)
                && chosenRogues[condition.upgradeId] >= condition.counts);

            if (allConditionsMet)
            {
                ValidLB.Add(entry.lbId);
                return true;
            }
        }
        return false;
    }
    void CharacterOrWeapon()
    {
        // Access the lists from RogueChoiceManager
        var chosenCharacter = RogueChoiceManager.Instance.ChosenCharacter;
        var characterPool = RogueChoiceManager.Instance.CharacterPool;
        var actualWeaponPool = RogueChoiceManager.Instance.ActualWeaponPool;
        var skillPool = RogueChoiceManager.Instance.SkillPool;

        // Increment the draw count each time we call this method
        drawCount++;

        // Check if the character team is full (3 characters)
        bool teamIsFull = chosenCharacter != null && chosenCharacter.Count >= 3;

        // Only show rogueCharScreen every three draws, and limit to 2 times per game
        bool shouldShowCharacter = false;
        // A character screen appears at most twice per game, and only on the draws where the pool
        // still has characters.
        if (drawCount % 3 == 0 && characterScreenShowCount < 2 && !teamIsFull)
        {
            // Check if characters are still available in the pool
            if (characterPool != null && characterPool.Count > 0)
            {
                shouldShowCharacter = true;
                characterScreenShowCount++;  // Increment the count each time the character screen is shown
            }
        }

        // If the team is full, show only rogueChoiceScreen
        if (teamIsFull)
        {
            ShowScreen(rogueChoiceScreen);
        }
        // Show rogueCharScreen if available
        else if (shouldShowCharacter)
        {
            ShowScreen(rogueCharScreen);
            isCharacterRoll = true;  // We are rolling for a character
        }
        // Show rogueChoiceScreen if characters are available
        else if (characterPool != null && characterPool.Count > 0)
        {
            ShowScreen(rogueChoiceScreen);
            isCharacterRoll = false;  // We are not rolling for a character
        }
        // If no characters are available, check weapons or skills
        else if ((actualWeaponPool != null && actualWeaponPool.Count > 0) || (skillPool != null && skillPool.Count > 0))
        {
            ShowScreen(rogueChoiceScreen);
        }
        else
        {
            // No characters or weapons available, show rogueCharScreen
            ShowScreen(rogueCharScreen);
            isCharacterRoll = true;
        }
    }
    void DisplayLBDetails()
    {
        var rogueChoiceLB = lbScreen.GetComponent<RogueChoiceLB>();
        if (rogueChoiceLB != null && ValidLB.Count > 0)
        {
            // Get the first valid LBId and display it
            string lbId = ValidLB[0];
            rogueChoiceLB.SetLBId(lbId);  // Set the LBId
            rogueChoiceLB.DisplayLB();   // Display the LB

            // Remove the displayed LB from the list
            ValidLB.Remove(lbId);
        }
        else
        {
            Debug.LogWarning("No valid LB to display or RogueChoiceLB component not found!");
        }
    }

    void ShowScreen(GameObject screen)
    {
        if (screen != null)
        {
            screen.SetActive(true);
        }
        else
        {
            Debug.LogWarning("Screen prefab is not assigned!");
        }
    }

    /// <summary>
    /// Hides every screen, so the next enable starts with only the one chosen for that draw.
    /// </summary>
    void OnDisable()
    {
        if (rogueCharScreen != null)
            rogueCharScreen.SetActive(false);

        if (rogueChoiceScreen != null)
            rogueChoiceScreen.SetActive(false);

        if (lbScreen != null)
            lbScreen.SetActive(false);
    }

    // Method to mark that the LB screen has been taken
    public void MarkLBTaken()
    {
        isLBTaken = true;  // Once LB is taken, we don't need to show the screen again
    }
}
