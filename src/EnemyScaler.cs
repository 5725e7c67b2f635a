/*
 * Tracks one scene-wide wave count and turns it into per-wave stat multipliers that are written
 * onto enemies. OnNewWave advances currentWave one step at a time, and each step appends one entry
 * per stat, so index wave − 1 holds that wave's values. ApplyScaling reads the newest entries and
 * writes scaled health, damage, speed and experience onto an EnemyStats from its enemyData base
 * values. Until the first OnNewWave call it leaves the stats untouched.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyScaler : MonoBehaviour
{
    public static EnemyScaler Instance { get; private set; }

    public float healthScalingFactor = 0.1f;
    public float damageScalingFactor = 0.1f;
    public float speedScalingFactor = 0.1f;
    public float expScalingFactor = 0.1f;

    private List<float> healthMultipliers = new List<float>();
    private List<float> damageMultipliers = new List<float>();
    private List<float> speedMultipliers = new List<float>();
    private List<float> expMultipliers = new List<float>();

    /// <summary>
    /// 0 means no wave has started; otherwise it equals the number of entries in each multiplier
    /// list.
    /// </summary>
    private int currentWave = 0;

    private void Awake()
    {
        // The first Awake claims Instance; a later duplicate destroys its whole GameObject, not
        // just this component.
        if (Instance == null)
        {
            Instance = this;
            Debug.Log("EnemyScaler: Awake called. Instance created.");
        }
        else
        {
            Debug.Log("EnemyScaler: Instance already exists. Destroying this GameObject.");
            Destroy(gameObject);
        }
    }

    public void OnNewWave(int waveNumber)
    {
        // Equal or lower wave numbers are ignored, so repeated or out-of-order calls add nothing;
        // a jump from wave 2 to 5 adds stacks for waves 3, 4 and 5.
        if (waveNumber > currentWave)
        {
            while (currentWave < waveNumber)
            {
                currentWave++;
                AddScalingStack();
            }
            Debug.Log($"EnemyScaler: New wave {currentWave}. Added scaling stack.");
        }
    }

    private void AddScalingStack()
    {
        // Growth is linear, not compounding: with a factor of 0.1, wave 3 gives 1 + 0.1 × 3 = 1.3.
        healthMultipliers.Add(1 + healthScalingFactor * currentWave);
        damageMultipliers.Add(1 + damageScalingFactor * currentWave);
        speedMultipliers.Add(1 + speedScalingFactor * currentWave);
        expMultipliers.Add(1 + expScalingFactor * currentWave);
        Debug.Log($"EnemyScaler: Added scaling stack for wave {currentWave}");
        // Indexing by currentWave - 1 relies on one stack per wave from 1; OnNewWave adds a stack
        // for every skipped wave number.
        Debug.Log($"Health Multiplier: {healthMultipliers[currentWave - 1]}");
        Debug.Log($"Damage Multiplier: {damageMultipliers[currentWave - 1]}");
        Debug.Log($"Speed Multiplier: {speedMultipliers[currentWave - 1]}");
        Debug.Log($"Exp Multiplier: {expMultipliers[currentWave - 1]}");
    }

    public void ApplyScaling(EnemyStats enemyStats)
    {
        if (currentWave == 0)
        {
            Debug.LogWarning("EnemyScaler: No waves started yet. Applying base stats.");
            return;
        }

        int index = currentWave - 1;
        // With a base MaxHealth of 100 at wave 3 and a factor of 0.1, this gives 100 × 1.3 = 130.
        enemyStats.maxHealth = enemyStats.enemyData.MaxHealth * healthMultipliers[index];
        enemyStats.currentHealth = enemyStats.maxHealth; // Start with full health
        enemyStats.currentDamage = enemyStats.enemyData.Damage * damageMultipliers[index];
        enemyStats.currentMoveSpeed = enemyStats.enemyData.MoveSpeed * speedMultipliers[index];
        // FloorToInt truncates, so a base Exp of 7 at wave 3 gives 7 × 1.3 = 9.1, stored as 9.
        enemyStats.currentExp = Mathf.FloorToInt(enemyStats.enemyData.Exp * expMultipliers[index]);
        Debug.Log($"EnemyScaler: Applied scaling to enemy for wave {currentWave}.");
        Debug.Log($"Health: {enemyStats.maxHealth}, Damage: {enemyStats.currentDamage}, Speed: {enemyStats.currentMoveSpeed}, Exp: {enemyStats.currentExp}");
    }

    public int GetCurrentWave()
    {
        return currentWave;
    }
}
