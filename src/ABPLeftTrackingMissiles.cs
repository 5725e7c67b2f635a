/*
 * Runs a boss attack as a timed coroutine: each cycle spawns one effect object at a single
 * transform, waits, then spawns a burst of attack objects at that same transform. OnPatternStart
 * resets the cycle counter and logs warnings for missing references. ExecutePatternCoroutine
 * drives the cycles and cooldowns, and ExecuteCycle does the spawning for one cycle. The public
 * setters overwrite the configuration fields directly, and the coroutine re-reads those fields as
 * it goes, so changes made mid-run affect the cycles still to come.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Advanced Boss Pattern for spawning VFX and attack objects at a single shoot point
/// </summary>
public class ABPLeftTrackingMissiles : AdvancedBossPattern
{
    [Header("Shoot Point Configuration")]
    [SerializeField]
    [Tooltip("The shoot point where VFX and attack objects will spawn")]
    private Transform shootPoint;
    
    /// <summary>
    /// Used only in log text; SetShootPoint replaces it only when it is given a non-empty name.
    /// </summary>
    [SerializeField]
    [Tooltip("Optional name for the shoot point (for debugging)")]
    private string shootPointName = "ShootPoint";

    [Header("VFX Configuration")]
    [SerializeField]
    [Tooltip("VFX prefab to spawn at the shoot point position")]
    private GameObject vfxPrefab;
    
    /// <summary>
    /// This field is read when each cycle reaches its wait, so a change made through
    /// SetVFXConfiguration during a run applies from the next wait on.
    /// </summary>
    [SerializeField]
    [Tooltip("Delay after VFX spawn before spawning attack objects")]
    private float delayAfterVFX = 0.5f;

    [Header("Attack Configuration")]
    [SerializeField]
    [Tooltip("Attack object prefab to spawn")]
    private GameObject attackPrefab;
    
    /// <summary>
    /// Zero or a negative value makes the spawn loop run no times, so a cycle then produces only
    /// the effect object.
    /// </summary>
    [SerializeField]
    [Tooltip("Number of attack objects to spawn per cycle")]
    private int attackObjectsPerCycle = 3;

    /// <summary>
    /// The loop compares against this field on every pass. Zero or less skips all cycles, but the
    /// final cooldown still runs if it is positive.
    /// </summary>
    [Header("Cycle Configuration")]
    [SerializeField]
    [Tooltip("Number of times to repeat the VFX + attack cycle")]
    private int numberOfCycles = 2;
    
    [SerializeField]
    [Tooltip("Cooldown time between cycles")]
    private float cooldownBetweenCycles = 2f;
    
    [SerializeField]
    [Tooltip("Cooldown time to wait after the last cycle before ending pattern")]
    private float cooldownAfterLastCycle = 2f;

    private bool isCurrentlyActivePattern = false;
    /// <summary>
    /// Zero-based, and used only to print one-based cycle numbers in log messages.
    /// </summary>
    private int currentCycleIndex = 0;

    protected override void OnPatternStart()
    {
        // Only warns about missing references and does not stop the pattern; ExecuteCycle checks
        // the references again in every cycle.
        InitializeComponents();
        currentCycleIndex = 0;
        isCurrentlyActivePattern = true;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}' started - Cycles: {numberOfCycles}, Attacks per cycle: {attackObjectsPerCycle}, Cooldown: {cooldownBetweenCycles}s");
        }
    }

    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}' ended");
        }
    }

    protected override void OnPatternInterrupt()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}' interrupted");
        }
    }

    /// <summary>
    /// With the defaults (2 cycles, 0.5 s delay, 2 s between, 2 s after) and frame timing ignored:
    /// the cycle 1 effect appears at 0 s and its attacks at 0.5 s. The cooldown runs to 2.5 s, the
    /// cycle 2 effect appears at 2.5 s and its attacks at 3.0 s, and the final wait ends the
    /// coroutine at about 5.0 s.
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Execute cycles
        for (int cycle = 0; cycle < numberOfCycles; cycle++)
        {
            // Set before ExecuteCycle runs so its log lines report this cycle. Yielding
            // ExecuteCycle's enumerator makes Unity run it to completion, including its own wait,
            // before the loop continues.
            currentCycleIndex = cycle;
            
            if (enableDebugLogs)
            {
                Debug.Log($"Starting cycle {cycle + 1}/{numberOfCycles}");
            }
            
            // Execute one cycle
            yield return ExecuteCycle();
            
            // If not the last cycle, wait for cooldown before next cycle
            if (cycle < numberOfCycles - 1)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"Waiting {cooldownBetweenCycles}s before next cycle");
                }
                // This wait happens only between cycles, because the check above is false for the
                // last index; with 2 cycles it runs once, after index 0. Unlike the final
                // cooldown, it has no check for zero or less.
                yield return new WaitForSeconds(cooldownBetweenCycles);
            }
        }
        
        // Wait cooldown after last cycle before ending pattern
        if (cooldownAfterLastCycle > 0f)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"Waiting {cooldownAfterLastCycle}s after last cycle before ending pattern");
            }
            yield return new WaitForSeconds(cooldownAfterLastCycle);
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"All cycles completed for pattern '{patternName}'");
        }
    }
    
    /// <summary>
    /// Executes one cycle of VFX + attack objects
    /// </summary>
    private IEnumerator ExecuteCycle()
    {
        // Spawn VFX at shoot point
        if (shootPoint != null && vfxPrefab != null)
        {
            // The effect gets the shoot point's world position and rotation and no parent, so it
            // stays where it was spawned if the shoot point moves afterwards.
            GameObject spawnedVFX = Instantiate(vfxPrefab, shootPoint.position, shootPoint.rotation);
            
            if (enableDebugLogs)
            {
                Debug.Log($"Spawned VFX '{vfxPrefab.name}' at {shootPointName} (Cycle {currentCycleIndex + 1})");
            }
        }
        else
        {
            // Each missing reference gets its own warning every cycle, regardless of
            // enableDebugLogs. The delay below still runs, so cycle timing does not change when
            // spawning is skipped.
            if (shootPoint == null)
                Debug.LogWarning($"ABPLeftTrackingMissiles '{patternName}': Cannot spawn VFX - shoot point is null!");
            if (vfxPrefab == null)
                Debug.LogWarning($"ABPLeftTrackingMissiles '{patternName}': Cannot spawn VFX - VFX prefab is not assigned!");
        }

        // Wait for delay after VFX
        yield return new WaitForSeconds(delayAfterVFX);

        // Spawn attack objects at shoot point - NO WAIT TIME between spawns
        if (shootPoint != null && attackPrefab != null)
        {
            // All copies are created in the same frame with the same position and rotation, so any
            // spread between them has to come from the spawned objects themselves. With the
            // default of 3, one cycle yields three overlapping instances.
            for (int i = 0; i < attackObjectsPerCycle; i++)
            {
                GameObject spawnedAttack = Instantiate(attackPrefab, shootPoint.position, shootPoint.rotation);
                
                if (enableDebugLogs)
                {
                    Debug.Log($"Spawned attack object '{attackPrefab.name}' {i + 1}/{attackObjectsPerCycle} at {shootPointName} (Cycle {currentCycleIndex + 1})");
                }
            }
        }
        else
        {
            // As for the effect, these warnings are unconditional, and the cycle still ends
            // normally, so the outer loop keeps its cooldowns.
            if (shootPoint == null)
                Debug.LogWarning($"ABPLeftTrackingMissiles '{patternName}': Cannot spawn attack objects - shoot point is null!");
            if (attackPrefab == null)
                Debug.LogWarning($"ABPLeftTrackingMissiles '{patternName}': Cannot spawn attack objects - attack prefab is not assigned!");
        }
    }

    /// <summary>
    /// Initializes and validates component references
    /// </summary>
    private void InitializeComponents()
    {
        // Validate shoot point
        if (shootPoint == null)
        {
            // These warnings always log once per start; only the detailed dump below depends on
            // enableDebugLogs.
            Debug.LogWarning($"ABPLeftTrackingMissiles '{patternName}': Shoot point is not assigned!");
        }

        // Validate VFX prefab
        if (vfxPrefab == null)
        {
            Debug.LogWarning($"ABPLeftTrackingMissiles '{patternName}': VFX prefab is not assigned!");
        }

        // Validate attack prefab
        if (attackPrefab == null)
        {
            Debug.LogWarning($"ABPLeftTrackingMissiles '{patternName}': Attack prefab is not assigned!");
        }

        if (enableDebugLogs)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}': Configuration:");
            Debug.Log($"  Shoot Point: {(shootPoint != null ? shootPoint.name : "NULL")}");
            Debug.Log($"  VFX Prefab: {(vfxPrefab != null ? vfxPrefab.name : "NULL")}");
            Debug.Log($"  Attack Prefab: {(attackPrefab != null ? attackPrefab.name : "NULL")}");
            Debug.Log($"  Delay After VFX: {delayAfterVFX}s");
            Debug.Log($"  Attack Objects Per Cycle: {attackObjectsPerCycle}");
            Debug.Log($"  Number of Cycles: {numberOfCycles}");
            Debug.Log($"  Cooldown Between Cycles: {cooldownBetweenCycles}s");
            Debug.Log($"  Cooldown After Last Cycle: {cooldownAfterLastCycle}s");
        }
    }

    /// <summary>
    /// Sets the shoot point at runtime
    /// </summary>
    public void SetShootPoint(Transform point, string name = null)
    {
        // A null point is accepted and stored, and each later cycle then logs warnings instead of
        // spawning.
        shootPoint = point;
        if (!string.IsNullOrEmpty(name))
        {
            shootPointName = name;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}': Shoot point set to {(point != null ? point.name : "null")}");
        }
    }

    /// <summary>
    /// Sets the VFX configuration at runtime
    /// </summary>
    public void SetVFXConfiguration(GameObject prefab, float delay)
    {
        vfxPrefab = prefab;
        // No range check: the value is passed to WaitForSeconds at the next cycle's wait.
        delayAfterVFX = delay;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}': VFX configuration updated - Prefab: {(prefab != null ? prefab.name : "null")}, Delay: {delay}s");
        }
    }

    /// <summary>
    /// Sets the attack configuration at runtime
    /// </summary>
    public void SetAttackConfiguration(GameObject prefab, int objectsPerCycle)
    {
        attackPrefab = prefab;
        attackObjectsPerCycle = objectsPerCycle;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}': Attack configuration updated - Prefab: {(prefab != null ? prefab.name : "null")}, Objects per cycle: {objectsPerCycle}");
        }
    }

    /// <summary>
    /// Sets the cycle configuration at runtime
    /// </summary>
    public void SetCycleConfiguration(int cycles, float cooldownBetween, float cooldownAfter)
    {
        // Takes effect even while the pattern is running. For example, lowering it from 3 to 1
        // while cycle 2 is spawning skips the cooldown and ends the loop after that cycle.
        numberOfCycles = cycles;
        cooldownBetweenCycles = cooldownBetween;
        cooldownAfterLastCycle = cooldownAfter;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}': Cycle configuration updated - Cycles: {cycles}, Cooldown between: {cooldownBetween}s, Cooldown after: {cooldownAfter}s");
        }
    }

    /// <summary>
    /// Test method for debugging in play mode
    /// </summary>
    [ContextMenu("Test Pattern")]
    public void TestPattern()
    {
        // This guard lets the Inspector menu entry start the pattern only in play mode; outside
        // play mode it only warns.
        if (Application.isPlaying)
        {
            Debug.Log($"ABPLeftTrackingMissiles '{patternName}': Testing pattern...");
            StartPattern();
        }
        else
        {
            Debug.LogWarning($"ABPLeftTrackingMissiles '{patternName}': Test pattern only works in play mode!");
        }
    }

    /// <summary>
    /// Logs current pattern configuration
    /// </summary>
    public void LogPatternConfiguration()
    {
        // Prints the base pattern's info first, then this class's fields. Unlike the startup dump,
        // it shows "None" for missing references and adds the shoot point's label.
        LogPatternInfo();
        Debug.Log($"ABPLeftTrackingMissiles '{patternName}': Detailed Configuration:");
        Debug.Log($"  Shoot Point: {(shootPoint != null ? shootPoint.name : "None")} ({shootPointName})");
        Debug.Log($"  VFX Prefab: {(vfxPrefab != null ? vfxPrefab.name : "None")}");
        Debug.Log($"  Delay After VFX: {delayAfterVFX}s");
        Debug.Log($"  Attack Prefab: {(attackPrefab != null ? attackPrefab.name : "None")}");
        Debug.Log($"  Attack Objects Per Cycle: {attackObjectsPerCycle}");
        Debug.Log($"  Number of Cycles: {numberOfCycles}");
        Debug.Log($"  Cooldown Between Cycles: {cooldownBetweenCycles}s");
        Debug.Log($"  Cooldown After Last Cycle: {cooldownAfterLastCycle}s");
    }
}
