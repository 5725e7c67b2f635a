using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Singleton that owns experience, the level, the experience cap and batching of level-up choices.
/// </summary>
public class LevelingStat : MonoBehaviour
{
    [Header("Experience/Level Configuration")]
    [SerializeField] private int startingLevel = 1;
    [SerializeField] private int baseExperienceCap = 10;
    [SerializeField] private float vfxDuration = 0.7f;
    [SerializeField] private List<LevelIncrement> levelIncrements = new List<LevelIncrement>();

    [Serializable]
    public class LevelIncrement
    {
        /// <summary>
        /// incrementAmount is added to the cap on each level-up for levelsWithIncrement levels
        /// before the next entry takes over.
        /// </summary>
        public int incrementAmount;
        public int levelsWithIncrement;
    }

    [Header("Level Up VFX")]
    [SerializeField] private GameObject levelUpVFXPrefab;

    [Header("Level Up Audio")]
    [SerializeField] private AudioClip levelUpSound;

    // Events for hints system and other listeners
    public event ExperienceGained OnExperienceGained;
    public event LevelUpStarted OnLevelUpStarted;
    public event LevelUpCompleted OnLevelUpCompleted;
    public event LevelCapped OnLevelCapped;
    public event Action OnLevelUpBatchDisplayChanged; // Fires when batch info should refresh

    public int level { get; private set; }
    private int experience;
    private int experienceCap;
    private int currentIncrementIndex = 0;
    private int levelsGainedWithCurrentIncrement = 0;
    private bool isLevelingUp = false;
    private bool isLevelCapped = false;
    private bool isCurrentLevelUpProcessed = false;
    /// <summary>
    /// Guards against starting a second level-up coroutine while one is running.
    /// </summary>
    private bool isLevelUpSequenceActive = false;

    // Multi-level-up batch tracking
    private int batchStartLevel = -1;        // -1 means not in a batch
    private int totalUpgradesInBatch = 0;    // Total upgrades for this batch
    private int remainingUpgradesInBatch = 0; // Upgrades still remaining

    public static LevelingStat Instance { get; private set; }

    // Delegates for system events
    public delegate void ExperienceGained(int amount);
    public delegate void LevelUpStarted(int newLevel);
    public delegate void LevelUpCompleted(int currentLevel);
    public delegate void LevelCapped();

    // Public properties for external system access
    public bool IsLevelCapped => isLevelCapped;
    public bool IsLevelingUp => isLevelingUp;
    public int CurrentLevel => level;
    /// <summary>
    /// Divides by experienceCap, so a cap of zero gives infinity or NaN.
    /// </summary>
    public float LevelProgress => (float)experience / experienceCap;

    // Public properties for multi-level-up batch info
    public bool IsInLevelUpBatch => batchStartLevel >= 0;
    public int BatchStartLevel => batchStartLevel;
    public int TotalUpgradesInBatch => totalUpgradesInBatch;
    public int RemainingUpgradesInBatch => remainingUpgradesInBatch;
    /// <summary>
    /// Example: start 2 with 3 upgrades gives an end level of 5.
    /// </summary>
    public int BatchEndLevel => batchStartLevel >= 0 ? batchStartLevel + totalUpgradesInBatch : level;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            InitializeSystem();
        }
        else
        {
            Debug.LogWarning("🚫 Multiple LevelingStat instances detected! Destroying duplicate.");
            // Destroys the whole GameObject, not only this component.
            Destroy(gameObject);
        }
    }

    private void InitializeSystem()
    {
        level = startingLevel;
        experienceCap = baseExperienceCap;
        Debug.Log($"📊 Leveling System Initialized: Level {level}, Base Cap {experienceCap}");
    }

    void Start()
    {
        // CombatManager uses CheckForLevelUp() for level-ups; the cap follows the rogue choices
        // running out.
        if (RogueChoiceManager.Instance != null)
        {
            RogueChoiceManager.Instance.OnAllChoicesExhausted += HandleChoicesExhausted;
        }
    }

    public void IncreaseExperience(int amount)
    {
        float yieldBonus = BaseStats.instance.CurrentYieldBonus;
        // The result is floored, so a base of 3 with a x1.5 yield gives 4, and any product below 1
        // gives 0.
        int adjustedAmount = Mathf.FloorToInt(amount * yieldBonus);
        experience += adjustedAmount;

        Debug.Log($"💫 Experience gained: {adjustedAmount} (Base: {amount}, Bonus: x{yieldBonus})");

        OnExperienceGained?.Invoke(adjustedAmount);

        // Only one level-up starts per check; any extra experience is counted into the batch
        // instead.
        CheckForLevelUp();
    }

    /// <summary>
    /// silent skips the sound, the VFX and the wait, but the game is still paused.
    /// </summary>
    public void CheckForLevelUp(bool silent = false)
    {
        // Start a level-up if enough experience has been gained and none is running
        if (experience >= experienceCap && !isLevelUpSequenceActive)
        {
            if (CanLevelUp())
            {
                Debug.Log($"✨ Level Up Triggered! (Level {level} → {level + 1}){(silent ? " [SILENT]" : "")}");
                // Subtracted now, before the coroutine runs, so the surplus stays in experience.
                experience -= experienceCap;

                // Start level up sequence
                StartCoroutine(LevelUpSequence(silent));
            }
            else
            {
                Debug.Log("⚠️ Level Up conditions not met");
            }
        }
    }

    private bool CanLevelUp()
    {
        if (isLevelCapped)
        {
            Debug.Log("🔒 Cannot level up - Level cap reached");
            return false;
        }
        if (isLevelUpSequenceActive)
        {
            Debug.Log("⏳ Cannot level up - Level up sequence in progress");
            return false;
        }
        if (RogueChoiceManager.Instance != null && RogueChoiceManager.Instance.AreAllChoicesExhausted())
        {
            Debug.Log("🚫 Cannot level up - No available choices");
            // Running out of choices sets the cap permanently through SetLevelCap.
            SetLevelCap(true);  // This will fire OnLevelCapped event
            return false;
        }
        return true;
    }

    /// <summary>
    /// Pauses the game and shows the choice UI. It never unpauses; that has to happen elsewhere.
    /// </summary>
    private IEnumerator LevelUpSequence(bool silent = false)
    {
        // Set flags to prevent multiple level up sequences
        isLevelUpSequenceActive = true;
        isLevelingUp = true;
        isCurrentLevelUpProcessed = false;

        // Pause the game immediately
        if (CombatManager.instance != null)
        {
            CombatManager.instance.ChangeState(CombatManager.GameState.Paused);
            Debug.Log("⏸️ Combat paused for level up sequence");
        }

        // Play VFX and Sound unless silent
        if (!silent)
        {
            // Play level up sound effect
            if (levelUpSound != null)
            {
                SoundManager.Instance.PlaySound(levelUpSound, AudioEnums.SoundCategory.SFX);
            }

            // Create and play level up VFX (use real-time wait since game is paused)
            GameObject vfxInstance = null;
            if (levelUpVFXPrefab != null)
            {
                vfxInstance = Instantiate(levelUpVFXPrefab, transform.position, Quaternion.identity);
            }

            // Wait for VFX duration using unscaled time (works while paused)
            yield return new WaitForSecondsRealtime(vfxDuration);

            // Clean up VFX
            if (vfxInstance != null)
            {
                Destroy(vfxInstance);
            }
        }
        else
        {
            // Skip VFX/sound for silent level ups
            yield return null;
        }

        // Handle level up state changes
        level++;
        OnLevelUpStarted?.Invoke(level);

        // Update level increments and experience cap BEFORE showing UI
        UpdateLevelIncrements();
        experienceCap = CalculateNextExperienceCap();

        // Track batch BEFORE triggering UI (so added upgrades count is correct)
        // Set batch start to level BEFORE this level-up (e.g., level 2 when going to level 3)
        // This ensures the batch count matches what was actually added
        // Only start a new batch if not already in one
        if (batchStartLevel < 0)
        {
            totalUpgradesInBatch = 0;
            remainingUpgradesInBatch = 0;
            batchStartLevel = level - 1;
            // Must run after the cap update, because the projection starts from the new cap and
            // the leftover experience.
            totalUpgradesInBatch = GetTotalLevelUpsInCurrentBatch();
            remainingUpgradesInBatch = totalUpgradesInBatch;
        }

        // Fire batch display changed event to refresh UI
        OnLevelUpBatchDisplayChanged?.Invoke();

        // Trigger the level up UI AFTER updating cap and batch info (combat stays paused)
        if (CombatManager.instance != null)
        {
            CombatManager.instance.RogueChoiceAvailable();
        }

        // Cleared after the UI is opened, so a level-up triggered from inside the choice UI is
        // refused.
        isLevelUpSequenceActive = false;
        isLevelingUp = false;

        OnLevelUpCompleted?.Invoke(level);
        Debug.Log($"✅ Level Up Complete! New Level: {level}, Next Cap: {experienceCap}");
    }

    public void TryForceLevelUp()
    {
        if (CanLevelUp())
        {
            Debug.Log("🌟 Force starting level up sequence!");
            // No experience is subtracted here, so a forced level-up is free.
            StartCoroutine(LevelUpSequence());
        }
        else
        {
            Debug.Log("⚠️ Cannot force level up - Conditions not met");
        }
    }

    /// <summary>
    /// Called when a level-up upgrade is chosen. Updates batch tracking.
    /// </summary>
    public void NotifyUpgradeChosen()
    {
        if (!IsInLevelUpBatch) return;

        remainingUpgradesInBatch--;

        // Check if batch is complete
        if (remainingUpgradesInBatch <= 0)
        {
            // Batch finished, reset tracking
            batchStartLevel = -1;
            totalUpgradesInBatch = 0;
            remainingUpgradesInBatch = 0;
            OnLevelUpBatchDisplayChanged?.Invoke(); // Clear display
        }
    }

    /// <summary>
    /// Calculates how many level-ups are needed to clear current experience.
    /// </summary>
    private int GetTotalLevelUpsInCurrentBatch()
    {
        int count = 1; // At least 1 for the trigger level-up
        int projectedExp = experience;
        int projectedLevel = level;
        int projectedCap = experienceCap;

        // Simulate level-ups to count how many are needed
        while (projectedExp >= projectedCap && count < 100)
        {
            count++;
            projectedExp -= projectedCap;
            projectedLevel++;
            // Calculate what the new cap would be after this level-up
            projectedCap = GetExperienceCapForLevel(projectedLevel);
        }

        return count;
    }

    /// <summary>
    /// Gets the experience cap for a specific level (for simulation).
    /// </summary>
    private int GetExperienceCapForLevel(int targetLevel)
    {
        // Calculate what the experience cap would be at the given level
        if (targetLevel <= startingLevel)
        {
            return baseExperienceCap;
        }

        int cap = baseExperienceCap;
        int tempIncrementIndex = 0;
        int tempLevelsGained = 0;

        for (int lvl = startingLevel + 1; lvl <= targetLevel; lvl++)
        {
            if (tempIncrementIndex < levelIncrements.Count)
            {
                cap += levelIncrements[tempIncrementIndex].incrementAmount;
                tempLevelsGained++;

                if (tempLevelsGained >= levelIncrements[tempIncrementIndex].levelsWithIncrement &&
                    tempIncrementIndex < levelIncrements.Count - 1)
                {
                    tempIncrementIndex++;
                    tempLevelsGained = 0;
                }
            }
            else if (levelIncrements.Count > 0)
            {
                // Never reached, because the index stops at the last entry and the first branch
                // always holds while increments exist.
                cap += levelIncrements[levelIncrements.Count - 1].incrementAmount;
            }
        }

        return cap;
    }

    private void UpdateLevelIncrements()
    {
        levelsGainedWithCurrentIncrement++;

        // Move to next increment level once the current one has been added for all its levels
        if (currentIncrementIndex < levelIncrements.Count - 1 &&
            levelsGainedWithCurrentIncrement > levelIncrements[currentIncrementIndex].levelsWithIncrement)
        {
            currentIncrementIndex++;
            levelsGainedWithCurrentIncrement = 1;
            Debug.Log($"📈 Moving to next increment level: {currentIncrementIndex}");
        }
    }

    private int CalculateNextExperienceCap()
    {
        int newCap;

        // If we have increments configured
        if (currentIncrementIndex < levelIncrements.Count)
        {
            // The index never passes Count - 1, so only an empty list skips this branch.
            newCap = experienceCap + levelIncrements[currentIncrementIndex].incrementAmount;
        }
        else if (levelIncrements.Count > 0)
        {
            // Use last increment if we've run out
            newCap = experienceCap + levelIncrements[levelIncrements.Count - 1].incrementAmount;
        }
        else
        {
            // No increments configured - keep current cap
            newCap = experienceCap;
        }

        Debug.Log($"📊 New experience cap calculated: {newCap}");
        return newCap;
    }

    /// <summary>
    /// The event fires only on a change from false to true; clearing the cap is silent.
    /// </summary>
    public void SetLevelCap(bool capped)
    {
        if (capped && !isLevelCapped)
        {
            isLevelCapped = true;
            OnLevelCapped?.Invoke();
            Debug.Log("🔒 Level cap activated!");
        }
        else
        {
            isLevelCapped = capped;
        }
    }

    private void HandleChoicesExhausted()
    {
        SetLevelCap(true);
        Debug.Log("🎯 Level cap activated due to exhausted choices!");
    }

    void OnDestroy()
    {
        if (RogueChoiceManager.Instance != null)
        {
            RogueChoiceManager.Instance.OnAllChoicesExhausted -= HandleChoicesExhausted;
        }
    }

    public int GetExperience() => experience;
    public int GetExperienceCap() => experienceCap;
}
