/*
 * Per-wave enemy stat scaler kept to a single instance. OnNewWave appends one multiplier per stat
 * for each new wave, and ApplyScaling rewrites an enemy's stats from its base data using the entry
 * for the current wave. Before the first wave, currentWave is 0 and enemies are left unscaled.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaveEnemyScaler : MonoBehaviour, IEnemyScaler
{
    public static WaveEnemyScaler Instance { get; private set; }

    [Header("Wave Scaling Factors")]
    public float healthScalingFactor = 0.1f;
    public float damageScalingFactor = 0.1f;
    public float speedScalingFactor = 0.1f;
    public float expScalingFactor = 0.1f;

    private int currentWave;

    /// <summary>
    /// The lists start empty and grow together, one entry per wave, so index k holds the multiplier
    /// for wave k+1.
    /// </summary>
    private List<float> healthMultipliers = new List<float>();
    private List<float> damageMultipliers = new List<float>();
    private List<float> speedMultipliers = new List<float>();
    private List<float> expMultipliers = new List<float>();

    private void Awake()
    {
        // Singleton setup
        if (Instance == null)
            Instance = this;
        else
            Destroy(gameObject); // Destroy if another instance exists
    }

    /// <summary>
    /// A wave number at or below currentWave adds nothing, so repeating the same wave does not
    /// stack extra entries.
    /// </summary>
    public void OnNewWave(int waveNumber)
    {
        // A jump, say from 1 to 3, adds an entry for every wave number passed, so the lookup at
        // currentWave - 1 stays in range.
        if (waveNumber > currentWave)
        {
            while (currentWave < waveNumber)
            {
                currentWave++;
                AddScalingStack();
            }
            Debug.Log($"🌊 Wave {currentWave}: Scaling applied");
        }
    }

    /// <summary>
    /// Multipliers grow linearly from the base rather than compounding: with a factor of 0.1, wave
    /// 1 gives 1.1 and wave 3 gives 1.3.
    /// </summary>
    private void AddScalingStack()
    {
        // Simply add new multipliers for this wave
        healthMultipliers.Add(1.0f + (healthScalingFactor * currentWave));
        damageMultipliers.Add(1.0f + (damageScalingFactor * currentWave));
        speedMultipliers.Add(1.0f + (speedScalingFactor * currentWave));
        expMultipliers.Add(1.0f + (expScalingFactor * currentWave));
    }

    public void ApplyScaling(EnemyStats enemyStats)
    {
        if (currentWave == 0) return;

        if (enemyStats.disableScaling)
        {
            Debug.Log($"🛑 Skipping scaling for enemy: {enemyStats.currentEnemyName} (scaling disabled)");
            return;
        }

        // Waves count from 1 while the lists count from 0, so wave 3 reads index 2.
        int index = currentWave - 1;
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

        // Apply current wave's multipliers directly to base stats
        enemyStats.maxHealth = baseHealth * healthMultipliers[index];
        // Current health is refilled to the new maximum. Because every stat is computed from
        // enemyData, applying the scaling twice gives the same result rather than compounding.
        enemyStats.currentHealth = enemyStats.maxHealth;
        enemyStats.currentDamage = baseDamage * damageMultipliers[index];
        enemyStats.currentMoveSpeed = baseSpeed * speedMultipliers[index];
        // Experience is rounded down: a base of 15 at 1.3 gives about 19.5, which is stored as 19.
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
        if (currentWave <= 0) return 1.0f;
        // Reports the health multiplier as the overall modifier, reading the same entry that
        // ApplyScaling uses.
        return healthMultipliers[currentWave - 1];
    }

    public string GetScalerType()
    {
        return "Wave Scaler";
    }
}
