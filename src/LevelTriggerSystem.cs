/*
 * Keeps scene objects in step with the player's level by running designer-configured triggers,
 * each tied to one exact target level. On Start it optionally sorts the triggers by level and
 * subscribes HandleLevelUp to LevelingStat's level-up event. It then replays levels 1 through the
 * current level so objects match progress already made, with hints suppressed during the replay.
 * Every path (replay, level-up, manual TriggerLevel) ends in ProcessLevelTriggers, which runs each
 * matching trigger. The per-trigger hasTriggered flag is the shared state that triggerOnce checks
 * and that the reset methods clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelTriggerSystem : MonoBehaviour
{
    [Header("Level Triggers")]
    [SerializeField] private List<LevelTrigger> levelTriggers = new List<LevelTrigger>();

    [Header("System Settings")]
    [SerializeField] private bool enableGlobalDebug = true;
    [SerializeField] private bool sortTriggersOnStart = true;
    /// <summary>
    /// Set only after subscribing and replaying, so a repeated InitializeSystem call returns early
    /// instead of adding HandleLevelUp to the event a second time and replaying again.
    /// </summary>
    private bool isInitialized = false;

    // Custom serializable class to hold trigger configuration
    [System.Serializable]
    public class LevelTrigger
    {
        [Header("Trigger Configuration")]
        [Tooltip("The level at which this trigger activates")]
        public int targetLevel = 1;

        /// <summary>
        /// When false, the trigger runs again each time its level is processed, for example through
        /// repeated TriggerLevel calls.
        /// </summary>
        [Tooltip("Should this trigger only activate once?")]
        public bool triggerOnce = true;

        [Header("Object Management")]
        [Tooltip("GameObjects to enable when this level is reached")]
        public GameObject[] objectsToEnable;

        [Tooltip("GameObjects to disable when this level is reached")]
        public GameObject[] objectsToDisable;

        [Header("Hint System")]
        [Tooltip("Hint ID to show when this level is reached (leave empty for no hint)")]
        public string hintID = "";

        [Tooltip("Delay before showing hint (in seconds)")]
        public float hintDelay = 0f;

        [Header("Debug")]
        [Tooltip("Enable debug logging for this trigger")]
        public bool enableDebug = true;

        /// <summary>
        /// Not serialized, so every load starts it at false; it is set by ExecuteTrigger and
        /// cleared only by ResetTrigger or ResetAllTriggers.
        /// </summary>
        [System.NonSerialized]
        public bool hasTriggered = false;
    }

    private void Start()
    {
        InitializeSystem();
    }

    private void OnDestroy()
    {
        UnsubscribeFromEvents();
    }

    private void InitializeSystem()
    {
        if (isInitialized) return;

        // Sort triggers by target level if enabled
        if (sortTriggersOnStart)
        {
            // List.Sort is not stable, so triggers that share a target level may change relative
            // order; when two of them toggle the same object, the one that runs later decides its
            // final state.
            levelTriggers.Sort((a, b) => a.targetLevel.CompareTo(b.targetLevel));
        }

        SubscribeToEvents();
        // Runs after the subscription attempt; if LevelingStat.Instance is null, both steps do
        // nothing and only a warning is logged, with no later retry.
        CheckCurrentLevel();

        isInitialized = true;

        if (enableGlobalDebug)
        {
            Debug.Log($"🎯 LevelTriggerSystem initialized with {levelTriggers.Count} triggers");
        }
    }

    private void SubscribeToEvents()
    {
        if (LevelingStat.Instance != null)
        {
            LevelingStat.Instance.OnLevelUpCompleted += HandleLevelUp;

            if (enableGlobalDebug)
            {
                Debug.Log("✅ Subscribed to LevelingStat events");
            }
        }
        else
        {
            Debug.LogWarning("⚠️ LevelingStat.Instance not found! LevelTriggerSystem will not function properly.");
        }
    }

    private void UnsubscribeFromEvents()
    {
        if (LevelingStat.Instance != null)
        {
            // Removing the handler keeps the event from calling HandleLevelUp on this destroyed
            // component.
            LevelingStat.Instance.OnLevelUpCompleted -= HandleLevelUp;
        }
    }

    /// <summary>
    /// Only triggers whose targetLevel equals newLevel exactly run; if one event reports level 5
    /// after level 3, level 4 triggers are not run by this path.
    /// </summary>
    private void HandleLevelUp(int newLevel)
    {
        if (enableGlobalDebug)
        {
            Debug.Log($"🆙 Level up detected: {newLevel}");
        }

        ProcessLevelTriggers(newLevel);
    }

    private void CheckCurrentLevel()
    {
        if (LevelingStat.Instance != null)
        {
            // Example: with current level 3, levels 1, 2 and 3 are processed in order, so an
            // object enabled at level 2 and disabled at level 3 ends inactive. Triggers targeting
            // levels below 1 are never replayed.
            int currentLevel = LevelingStat.Instance.CurrentLevel;

            // Trigger all levels from 1 to current level to ensure all objects are properly set
            for (int level = 1; level <= currentLevel; level++)
            {
                ProcessLevelTriggers(level, isInitialCheck: true);
            }
        }
    }

    /// <summary>
    /// Scans the whole list for each call, and all triggers with a matching level run in list
    /// order; isInitialCheck is only passed on to suppress hints.
    /// </summary>
    private void ProcessLevelTriggers(int level, bool isInitialCheck = false)
    {
        foreach (LevelTrigger trigger in levelTriggers)
        {
            if (trigger.targetLevel == level)
            {
                // A triggerOnce trigger is skipped once it has fired, including when it fired
                // during the start-up replay.
                if (trigger.triggerOnce && trigger.hasTriggered)
                {
                    if (trigger.enableDebug && enableGlobalDebug)
                    {
                        Debug.Log($"⏭️ Skipping trigger for level {level} - already triggered");
                    }
                    continue;
                }

                ExecuteTrigger(trigger, isInitialCheck);
            }
        }
    }

    /// <summary>
    /// Enables objects before disabling them, so an object listed in both arrays of one trigger
    /// ends inactive. hasTriggered is set even during the initial check, which means a triggerOnce
    /// trigger replayed at start never shows its hint later.
    /// </summary>
    private void ExecuteTrigger(LevelTrigger trigger, bool isInitialCheck = false)
    {
        if (trigger.enableDebug && enableGlobalDebug)
        {
            Debug.Log($"🎯 Executing trigger for level {trigger.targetLevel}");
        }

        // Enable specified GameObjects
        EnableObjects(trigger.objectsToEnable, trigger);

        // Disable specified GameObjects
        DisableObjects(trigger.objectsToDisable, trigger);

        // Show hint (only on actual level-up, not initial check)
        if (!isInitialCheck && !string.IsNullOrEmpty(trigger.hintID))
        {
            // The coroutine belongs to this component, so destroying it or deactivating its
            // GameObject before the delay ends stops the hint from showing.
            StartCoroutine(ShowHintWithDelay(trigger));
        }

        // Mark as triggered
        trigger.hasTriggered = true;

        if (trigger.enableDebug && enableGlobalDebug)
        {
            Debug.Log($"✅ Trigger for level {trigger.targetLevel} completed");
        }
    }

    private void EnableObjects(GameObject[] objects, LevelTrigger trigger)
    {
        // A null or empty array simply means this trigger has nothing to enable.
        if (objects == null || objects.Length == 0) return;

        foreach (GameObject obj in objects)
        {
            // Null entries, such as unassigned or destroyed references, are skipped; a warning
            // appears only when both debug flags are on.
            if (obj != null)
            {
                obj.SetActive(true);
                if (trigger.enableDebug && enableGlobalDebug)
                {
                    Debug.Log($"🟢 Enabled object: {obj.name}");
                }
            }
            else if (trigger.enableDebug && enableGlobalDebug)
            {
                Debug.LogWarning("⚠️ Null object reference in objectsToEnable array");
            }
        }
    }

    private void DisableObjects(GameObject[] objects, LevelTrigger trigger)
    {
        // Same null and empty handling as EnableObjects.
        if (objects == null || objects.Length == 0) return;

        foreach (GameObject obj in objects)
        {
            if (obj != null)
            {
                obj.SetActive(false);
                if (trigger.enableDebug && enableGlobalDebug)
                {
                    Debug.Log($"🔴 Disabled object: {obj.name}");
                }
            }
            else if (trigger.enableDebug && enableGlobalDebug)
            {
                Debug.LogWarning("⚠️ Null object reference in objectsToDisable array");
            }
        }
    }

    private System.Collections.IEnumerator ShowHintWithDelay(LevelTrigger trigger)
    {
        // With no delay the coroutine reaches ShowHint without yielding, so the hint is shown
        // during the StartCoroutine call itself.
        if (trigger.hintDelay > 0)
        {
            yield return new WaitForSeconds(trigger.hintDelay);
        }

        // HintSystem.Instance is looked up after the delay, not when the hint is queued.
        if (HintSystem.Instance != null)
        {
            HintSystem.Instance.ShowHint(trigger.hintID);

            if (trigger.enableDebug && enableGlobalDebug)
            {
                Debug.Log($"💡 Showed hint: {trigger.hintID}");
            }
        }
        else
        {
            Debug.LogWarning("⚠️ HintSystem.Instance not found! Cannot show hint.");
        }
    }

    // Public method to manually trigger a level (useful for testing)
    public void TriggerLevel(int level)
    {
        if (enableGlobalDebug)
        {
            Debug.Log($"🎮 Manually triggering level {level}");
        }
        // Passes isInitialCheck as false, so hints are shown, and triggerOnce is still respected.
        ProcessLevelTriggers(level);
    }

    // Public method to reset trigger state (useful for debugging or special cases)
    public void ResetTrigger(int level)
    {
        foreach (LevelTrigger trigger in levelTriggers)
        {
            // Every trigger at this level is reset, not just the first one found.
            if (trigger.targetLevel == level)
            {
                trigger.hasTriggered = false;
                if (enableGlobalDebug)
                {
                    Debug.Log($"🔄 Reset trigger for level {level}");
                }
            }
        }
    }

    // Public method to reset all triggers
    public void ResetAllTriggers()
    {
        foreach (LevelTrigger trigger in levelTriggers)
        {
            trigger.hasTriggered = false;
        }
        if (enableGlobalDebug)
        {
            Debug.Log("🔄 Reset all triggers");
        }
    }

    // Public method to add a new trigger at runtime
    public void AddTrigger(LevelTrigger newTrigger)
    {
        // A null trigger is ignored. A trigger added for a level already passed does not run until
        // that level is processed again.
        if (newTrigger != null)
        {
            levelTriggers.Add(newTrigger);

            // Re-sort if needed
            if (sortTriggersOnStart)
            {
                // Runtime additions reuse the start-up sort flag, so the list stays ordered only
                // when that flag is on.
                levelTriggers.Sort((a, b) => a.targetLevel.CompareTo(b.targetLevel));
            }

            if (enableGlobalDebug)
            {
                Debug.Log($"➕ Added new trigger for level {newTrigger.targetLevel}");
            }
        }
    }

    // Public method to get triggers for a specific level
    public List<LevelTrigger> GetTriggersForLevel(int level)
    {
        // The new list holds the same trigger instances, so changing a returned trigger changes
        // the system's own trigger.
        List<LevelTrigger> result = new List<LevelTrigger>();

        foreach (LevelTrigger trigger in levelTriggers)
        {
            if (trigger.targetLevel == level)
            {
                result.Add(trigger);
            }
        }

        return result;
    }

    // Debug methods
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public void DebugPrintAllTriggers()
    {
        // The Conditional attribute removes calls to this method wherever UNITY_EDITOR is not
        // defined.
        Debug.Log("=== LEVEL TRIGGER SYSTEM DEBUG ===");
        for (int i = 0; i < levelTriggers.Count; i++)
        {
            LevelTrigger trigger = levelTriggers[i];
            // Null arrays print as a count of 0 through the ?. and ?? operators.
            Debug.Log($"Trigger {i}: Level {trigger.targetLevel}, " +
                     $"Enable: {trigger.objectsToEnable?.Length ?? 0}, " +
                     $"Disable: {trigger.objectsToDisable?.Length ?? 0}, " +
                     $"Hint: '{trigger.hintID}', " +
                     $"Triggered: {trigger.hasTriggered}");
        }
        Debug.Log("=================================");
    }
}
