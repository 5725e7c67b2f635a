using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Time-based enemy scaler, kept as a single instance per scene. Every timeInterval seconds of
/// Gameplay state it appends one multiplier per stat, and newly scaled enemies read the latest
/// entry.
/// </summary>
public class TimeEnemyScaler : MonoBehaviour, IEnemyScaler
{
    public static TimeEnemyScaler Instance { get; private set; }
    public static bool IsInitialized { get; private set; }

    [Header("Time Scaling Settings")]
    public float timeInterval = 60f; // Increase stats every 60 seconds
    public float maxScalingTime = 3600f; // Max scaling at 1 hour

    [Header("Time Scaling Factors")]
    public float healthScalingFactor = 0.1f;
    public float damageScalingFactor = 0.1f;
    public float speedScalingFactor = 0.1f;
    public float expScalingFactor = 0.1f;

    private float elapsedTime;
    private int currentLevel;

    private List<float> healthMultipliers = new List<float>();
    private List<float> damageMultipliers = new List<float>();
    private List<float> speedMultipliers = new List<float>();
    private List<float> expMultipliers = new List<float>();

    private void Awake()
    {
        // Singleton setup
        if (Instance == null)
        {
            Instance = this;
            // Initialize lists with base values (1.0f = no scaling)
            healthMultipliers = new List<float> { 1.0f };
            damageMultipliers = new List<float> { 1.0f };
            speedMultipliers = new List<float> { 1.0f };
            expMultipliers = new List<float> { 1.0f };
            IsInitialized = true;
            Debug.Log("✅ TimeEnemyScaler initialized for combat scene");
        }
        else
        {
            Debug.LogWarning("⚠️ Duplicate TimeEnemyScaler detected and destroyed");
            Destroy(gameObject);
        }
    }

    void Update()
    {
        // Once maxScalingTime is reached, elapsed time stops advancing, so the level freezes. With
        // the defaults, 3600 / 60 caps it at level 60, which gives a 7.0x multiplier.
        if (elapsedTime >= maxScalingTime) return;

        // Only process time scaling if we're in the combat scene
        if (CombatManager.instance != null && CombatManager.instance.currentState == CombatManager.GameState.Gameplay)
        {
            // Time only accumulates while combat is in the Gameplay state, so pauses and other
            // states do not raise difficulty.
            elapsedTime += Time.deltaTime;

            // Calculate current level based on elapsed time
            int newLevel = Mathf.FloorToInt(elapsedTime / timeInterval);

            // One large frame could skip a level. Only the new level's stack is added, so the list
            // would be shorter than currentLevel and ApplyScaling's index check would reject it.
            if (newLevel > currentLevel)
            {
                // currentLevel must be set before AddScalingStack, because the multiplier is
                // computed from it.
                currentLevel = newLevel;
                AddScalingStack();
                Debug.Log($"⏱️ Time Level {currentLevel}: Scaling applied");
            }
        }
    }

    /// <summary>
    /// Appends 1 + factor * level for each stat. For example, at level 3 with a factor of 0.1 this
    /// gives 1.3, not a compounded value.
    /// </summary>
    private void AddScalingStack()
    {
        if (currentLevel < 0)
        {
            Debug.LogWarning("⚠️ Attempting to add scaling with negative level!");
            return;
        }

        // Add new multipliers for this time level
        healthMultipliers.Add(1.0f + (healthScalingFactor * currentLevel));
        damageMultipliers.Add(1.0f + (damageScalingFactor * currentLevel));
        speedMultipliers.Add(1.0f + (speedScalingFactor * currentLevel));
        expMultipliers.Add(1.0f + (expScalingFactor * currentLevel));
    }

    // Called when a new wave starts
    public void OnNewWave(int waveNumber)
    {
        // Time scaling doesn't react to wave changes
        Debug.Log($"⏱️ Time Scaler noted wave {waveNumber}");
    }

    public void ApplyScaling(EnemyStats enemyStats)
    {
        // Level 0 leaves the enemy's stats untouched rather than writing base values back.
        if (currentLevel == 0) return;

        if (enemyStats.disableScaling)
        {
            Debug.Log($"🛑 Skipping scaling for enemy: {enemyStats.currentEnemyName} (scaling disabled)");
            return;
        }

        // Index 0 holds the base 1.0 seeded in Awake, so each level reads its own entry: level 1
        // reads the 1.1 added at level 1.
        int index = currentLevel;
        if (index < 0 || index >= healthMultipliers.Count)
        {
            Debug.LogWarning("⚠️ Invalid scaling index!");
            return;
        }

        // Start from base enemy values
        float baseHealth = enemyStats.enemyData.MaxHealth;
        float baseDamage = enemyStats.enemyData.Damage;
        float baseSpeed = enemyStats.enemyData.MoveSpeed;
        int baseExp = enemyStats.enemyData.Exp;

        // Apply current stage's multipliers directly to base stats
        enemyStats.maxHealth = baseHealth * healthMultipliers[index];
        // Health is refilled to the new maximum, so this is meant for freshly spawned enemies.
        // Calling it later would heal them.
        enemyStats.currentHealth = enemyStats.maxHealth;
        enemyStats.currentDamage = baseDamage * damageMultipliers[index];
        enemyStats.currentMoveSpeed = baseSpeed * speedMultipliers[index];
        // Experience is rounded down. A base of 5 at 1.3x gives 6.
        enemyStats.currentExp = Mathf.FloorToInt(baseExp * expMultipliers[index]);

        // If debug monitor exists, let it know about our scaling
        if (ScalerDebugMonitor.Instance != null)
        {
            ScalerDebugMonitor.Instance.UpdateScalingInfo(
                GetScalerType(),
                GetCurrentModifier(),
                enemyStats.currentEnemyName,
                healthMultipliers[index],
                damageMultipliers[index],
                speedMultipliers[index],
                Mathf.FloorToInt(expMultipliers[index])
            );
        }
    }

    public float GetCurrentModifier()
    {
        if (currentLevel <= 0) return 1.0f;
        // Returns the same entry ApplyScaling uses.
        return healthMultipliers[currentLevel];
    }

    public string GetScalerType()
    {
        return "Time Scaler";
    }

    public float GetCurrentHealthMultiplier()
    {
        if (currentLevel <= 0) return 1.0f;
        return healthMultipliers[currentLevel];
    }

    public float GetCurrentDamageMultiplier()
    {
        if (currentLevel <= 0) return 1.0f;
        return damageMultipliers[currentLevel];
    }

    public float GetCurrentSpeedMultiplier()
    {
        if (currentLevel <= 0) return 1.0f;
        return speedMultipliers[currentLevel];
    }

    public float GetCurrentExpMultiplier()
    {
        if (currentLevel <= 0) return 1.0f;
        return expMultipliers[currentLevel];
    }

    // Get current time scaling level
    public int GetCurrentLevel()
    {
        return currentLevel;
    }

    // Get time remaining until next scaling
    public float GetTimeToNextScaling()
    {
        // This keeps counting down even after max scaling, although no new level will come.
        return timeInterval - (elapsedTime % timeInterval);
    }

    // Check if at maximum scaling
    public bool IsAtMaxScaling()
    {
        return elapsedTime >= maxScalingTime;
    }

    private void OnDestroy()
    {
        // Only the registered instance clears the static state, so a destroyed duplicate cannot
        // wipe it.
        if (Instance == this)
        {
            Instance = null;
            IsInitialized = false;
            Debug.Log("🔄 TimeEnemyScaler cleaned up");
        }
    }
}
