using System.Collections;
using UnityEngine;

/// <summary>
/// Advanced Boss Pattern with dual shooting star VFX and prefab spawning.
/// Spawns a VFX at the shootpoint, then spawns DualShootingStar prefab at Formation position.
/// Repeats for the specified number of cycles.
/// </summary>
public class ABPDualShootingStar : AdvancedBossPattern
{
    /// <summary>
    /// If this is unassigned, every cycle logs an error and spawns no VFX, but the rest of the
    /// cycle still runs.
    /// </summary>
    [Header("Shoot Point Configuration")]
    [SerializeField, Tooltip("Transform where VFX will be spawned")]
    private Transform shootPoint;
    
    [SerializeField, Tooltip("Name of the shoot point (for debugging)")]
    private string shootPointName = "ShootPoint";
    
    [Header("Prefab Configuration")]
    [SerializeField, Tooltip("VFX prefab to spawn at shootpoint when pattern starts")]
    private GameObject vfxPrefab;
    
    [SerializeField, Tooltip("DualShootingStar prefab to spawn at Formation position")]
    private GameObject dualShootingStarPrefab;
    
    /// <summary>
    /// The random angle for each shot is drawn from [minRotation, maxRotation]. The defaults, 0 to
    /// 360, allow any direction around the Z axis.
    /// </summary>
    [Header("Rotation Configuration")]
    [SerializeField, Tooltip("Minimum random z-rotation for DualShootingStar (in degrees)")]
    private float minRotation = 0f;
    
    [SerializeField, Tooltip("Maximum random z-rotation for DualShootingStar (in degrees)")]
    private float maxRotation = 360f;
    
    [Header("Timing Configuration")]
    [SerializeField, Tooltip("Delay after VFX spawns before spawning DualShootingStar")]
    private float spawnDelayAfterVFX = 0.5f;
    
    [SerializeField, Tooltip("Cooldown time between each cycle")]
    private float cycleCooldown = 2f;
    
    /// <summary>
    /// This always applies, even with zero cycles. It keeps the pattern active while the last
    /// projectile plays out.
    /// </summary>
    [SerializeField, Tooltip("Delay after last DualShootingStar spawns before pattern ends")]
    private float endDelay = 1f;
    
    /// <summary>
    /// The inspector value is not clamped, unlike SetNumberOfCycles. At 0, no cycles run, but
    /// endDelay is still waited.
    /// </summary>
    [Header("Pattern Configuration")]
    [SerializeField, Tooltip("Number of times to repeat the pattern (VFX + DualShootingStar)")]
    private int numberOfCycles = 3;
    
    // Internal state
    private Transform formationTransform;
    /// <summary>
    /// This holds the loop index so the spawn log lines can show the cycle number, counting from 1.
    /// </summary>
    private int currentCycleIndex = 0;
    
    /// <summary>
    /// Called when the pattern starts. Initialize references and validate setup.
    /// </summary>
    protected override void OnPatternStart()
    {
        // Initialize needed components
        InitializeComponents();
        
        // Reset cycle counter
        currentCycleIndex = 0;
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDualShootingStar '{patternName}' started - Cycles: {numberOfCycles}");
        }
    }
    
    /// <summary>
    /// Called when the pattern ends normally.
    /// </summary>
    protected override void OnPatternEnd()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDualShootingStar '{patternName}' ended");
        }
    }
    
    /// <summary>
    /// Called when the pattern is interrupted.
    /// </summary>
    protected override void OnPatternInterrupt()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDualShootingStar '{patternName}' interrupted");
        }
    }
    
    /// <summary>
    /// Main pattern execution coroutine. Sequence:
    /// 1. For each cycle:
    ///    - Spawn VFX at shootpoint
    ///    - Wait for spawn delay
    ///    - Spawn DualShootingStar at Formation position with random rotation
    ///    - Wait for cooldown (except after last cycle)
    /// </summary>
    protected override IEnumerator ExecutePatternCoroutine()
    {
        for (int cycle = 0; cycle < numberOfCycles; cycle++)
        {
            // This must be set before spawning, because the spawn logs read it.
            currentCycleIndex = cycle;
            
            // Step 1: Spawn VFX
            SpawnVFX();
            
            // Step 2: Wait for spawn delay
            yield return new WaitForSeconds(spawnDelayAfterVFX);
            
            // Step 3: Spawn DualShootingStar at Formation
            SpawnDualShootingStar();
            
            // Step 4: Cooldown before next cycle (skip after last cycle)
            if (cycle < numberOfCycles - 1)
            {
                // Three cycles with default timings run 3 × 0.5 + 2 × 2 + 1 = 6.5 s.
                yield return new WaitForSeconds(cycleCooldown);
            }
        }
        
        // Final wait before pattern ends
        yield return new WaitForSeconds(endDelay);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDualShootingStar '{patternName}' completed all {numberOfCycles} cycles");
        }
    }
    
    /// <summary>
    /// Spawns the VFX prefab at the shootpoint.
    /// </summary>
    private void SpawnVFX()
    {
        if (shootPoint == null)
        {
            Debug.LogError($"ABPDualShootingStar '{patternName}': Cannot spawn VFX - shootPoint is null!");
            return;
        }
        
        if (vfxPrefab == null)
        {
            Debug.LogWarning($"ABPDualShootingStar '{patternName}': VFX prefab is not assigned!");
            return;
        }
        
        Instantiate(vfxPrefab, shootPoint.position, shootPoint.rotation);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDualShootingStar '{patternName}': Spawned VFX '{vfxPrefab.name}' at {shootPointName} (Cycle {currentCycleIndex + 1})");
        }
    }
    
    /// <summary>
    /// Spawns the DualShootingStar prefab at Formation's position with random z-rotation.
    /// </summary>
    private void SpawnDualShootingStar()
    {
        if (formationTransform == null)
        {
            Debug.LogError($"ABPDualShootingStar '{patternName}': Cannot spawn DualShootingStar - Formation transform is null!");
            return;
        }
        
        if (dualShootingStarPrefab == null)
        {
            Debug.LogError($"ABPDualShootingStar '{patternName}': DualShootingStar prefab is not assigned!");
            return;
        }
        
        // Calculate random rotation
        Vector3 spawnPosition = formationTransform.position;
        // Random.Range with float arguments includes both ends. If min is greater than max, Unity
        // still returns a value between the two.
        float randomRotation = Random.Range(minRotation, maxRotation);
        // Only Z is rotated, so the projectile turns in the XY plane.
        Quaternion rotation = Quaternion.Euler(0f, 0f, randomRotation);
        
        // Spawn prefab at Formation position with random rotation
        Instantiate(dualShootingStarPrefab, spawnPosition, rotation);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDualShootingStar '{patternName}': Spawned DualShootingStar at Formation position (Cycle {currentCycleIndex + 1}), Rotation: {randomRotation:F1}°");
        }
    }
    
    /// <summary>
    /// Initializes and validates all required components.
    /// </summary>
    private void InitializeComponents()
    {
        // The lookup by the name "Formation" runs only until it succeeds. After that the Transform
        // is cached for later starts. If the object is found later than that, the lookup runs
        // again on the next start.
        if (formationTransform == null)
        {
            GameObject formationObj = GameObject.Find("Formation");
            if (formationObj != null)
            {
                formationTransform = formationObj.transform;
                
                if (enableDebugLogs)
                {
                    Debug.Log($"ABPDualShootingStar '{patternName}': Found Formation object: {formationObj.name}");
                }
            }
            else
            {
                Debug.LogError($"ABPDualShootingStar '{patternName}': Cannot find Formation object!");
            }
        }
        
        if (shootPoint == null)
        {
            Debug.LogWarning($"ABPDualShootingStar '{patternName}': Shoot point is not assigned!");
        }
        
        if (vfxPrefab == null)
        {
            Debug.LogWarning($"ABPDualShootingStar '{patternName}': VFX prefab is not assigned!");
        }
        
        if (dualShootingStarPrefab == null)
        {
            Debug.LogError($"ABPDualShootingStar '{patternName}': DualShootingStar prefab is not assigned!");
            // Returning here skips only the component check. Every missing reference above is
            // logged, but the pattern still runs and each spawn checks for null again.
            return;
        }
        
        // Validate prefab has DualShootingStarController
        if (dualShootingStarPrefab.GetComponent<DualShootingStarController>() == null)
        {
            Debug.LogWarning($"ABPDualShootingStar '{patternName}': DualShootingStar prefab does not have DualShootingStarController component!");
        }
    }
    
    // ============ Public Methods ============
    
    /// <summary>
    /// Sets the shoot point dynamically.
    /// </summary>
    public void SetShootPoint(Transform point, string name = null)
    {
        shootPoint = point;
        // A null or empty name keeps the previous label, so the shoot point can be changed without
        // renaming it.
        if (!string.IsNullOrEmpty(name))
        {
            shootPointName = name;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDualShootingStar '{patternName}': Shoot point set to {(shootPoint != null ? shootPoint.name : "NULL")}");
        }
    }
    
    /// <summary>
    /// Sets the number of cycles to repeat.
    /// </summary>
    public void SetNumberOfCycles(int cycles)
    {
        // Values below 1 are raised to 1, so this setter always gives at least one cycle.
        numberOfCycles = Mathf.Max(1, cycles);
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDualShootingStar '{patternName}': Number of cycles set to {numberOfCycles}");
        }
    }
}
