using UnityEngine;

/// <summary>
/// Example setup script showing how to configure level triggers with hints system integration.
/// Attach this to a GameObject in your scene to see the example in action.
/// </summary>
public class LevelTriggerExample : MonoBehaviour
{
    [Header("Example Configuration")]
    [SerializeField] private LevelTriggerSystem levelTriggerSystem;

    [Header("Example Objects")]
    [SerializeField] private GameObject[] tutorialObjects;
    [SerializeField] private GameObject[] advancedUIElements;
    [SerializeField] private GameObject[] endGameContent;

    void Start()
    {
        SetupExampleTriggers();
    }

    /// <summary>
    /// Example of how to set up various level triggers
    /// </summary>
    private void SetupExampleTriggers()
    {
        if (levelTriggerSystem == null)
        {
            // Without a system nothing is registered, so the ContextMenu commands below do nothing
            // either.
            Debug.LogWarning("⚠️ LevelTriggerSystem not assigned!");
            return;
        }

        // Example 1: Disable tutorial elements at level 2
        var tutorialTrigger = new LevelTriggerSystem.LevelTrigger
        {
            targetLevel = 2,
            triggerOnce = true,
            objectsToDisable = tutorialObjects,
            hintID = "level_2_unlocked",
            hintDelay = 1f,
            enableDebug = true
        };
        levelTriggerSystem.AddTrigger(tutorialTrigger);

        // Example 2: Enable advanced UI at level 5
        var advancedTrigger = new LevelTriggerSystem.LevelTrigger
        {
            targetLevel = 5,
            triggerOnce = true,
            objectsToEnable = advancedUIElements,
            hintID = "advanced_features_unlocked",
            hintDelay = 0.5f,
            enableDebug = true
        };
        levelTriggerSystem.AddTrigger(advancedTrigger);

        // Example 3: Unlock endgame content at level 10
        var endGameTrigger = new LevelTriggerSystem.LevelTrigger
        {
            targetLevel = 10,
            triggerOnce = true,
            objectsToEnable = endGameContent,
            hintID = "endgame_content_unlocked",
            hintDelay = 2f,
            enableDebug = true
        };
        levelTriggerSystem.AddTrigger(endGameTrigger);

        Debug.Log("✅ Example triggers set up successfully!");
    }

    // Debug methods for testing
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    [ContextMenu("Trigger Level 2")]
    private void DebugTriggerLevel2()
    {
        levelTriggerSystem?.TriggerLevel(2);
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    [ContextMenu("Trigger Level 5")]
    private void DebugTriggerLevel5()
    {
        levelTriggerSystem?.TriggerLevel(5);
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    [ContextMenu("Trigger Level 10")]
    private void DebugTriggerLevel10()
    {
        levelTriggerSystem?.TriggerLevel(10);
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    [ContextMenu("Reset All Triggers")]
    private void DebugResetAllTriggers()
    {
        levelTriggerSystem?.ResetAllTriggers();
    }
}
