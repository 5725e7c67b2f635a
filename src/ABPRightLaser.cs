using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ABPRightLaser : AdvancedBossPattern
{
    [Header("Shoot Point Configuration")]
    [SerializeField, Tooltip("The shoot point where VFX and laser will spawn")] private Transform shootPoint;
    [SerializeField, Tooltip("Optional name for the shoot point (for debugging)")] private string shootPointName = "ShootPoint"; // Optional name for debugging
    
    [Header("VFX Configuration")]
    [SerializeField, Tooltip("VFX prefab to spawn at the shoot point position")] private GameObject vfxPrefab;
    [SerializeField, Tooltip("Delay after VFX spawn before spawning laser")] private float delayAfterVFX = 0.5f;
    
    [Header("Laser Configuration")]
    [SerializeField, Tooltip("Laser prefab to spawn")] private GameObject laserPrefab;
    [SerializeField, Tooltip("Initial angle offset from player direction (in degrees). Laser will start at this angle to the left or right of player.")] private float initialAngleOffset = 45f; // Degrees left or right of player direction
    [SerializeField, Tooltip("Total time for the laser sweep (in seconds)")] private float sweepTime = 2f; // Total time for the laser sweep (half acceleration, half deceleration)
    [SerializeField, Tooltip("Only logged: the sweep uses the rate that ends it on the target at sweepTime (degrees per second squared)")] private float sweepAcceleration = 90f; // Logged beside the rate the sweep uses
    
    [Header("Cycle Configuration")]
    [SerializeField, Tooltip("Number of times to repeat the VFX + laser cycle")] private int numberOfCycles = 2; // How many times to repeat the VFX + laser cycle
    [SerializeField, Tooltip("Cooldown time between cycles")] private float cooldownBetweenCycles = 2f; // Cooldown time between cycles
    [SerializeField, Tooltip("Time to wait after the last laser despawns before ending pattern")] private float delayAfterLastLaser = 1f; // Duration to wait after last laser fully despawns before ending pattern
    
    private bool isCurrentlyActivePattern = false;
    private List<GameObject> vfxInstances = new List<GameObject>();
    private int currentCycleIndex = 0; // Track which cycle we're currently on
    private Transform playerTransform;
    private bool lastLaserStartedLeft = false;
    
    protected override void OnPatternStart()
    {
        // This runs before the flags are reset and logs warnings for missing references without
        // stopping the pattern. Each cycle checks the references again on its own.
        InitializeComponents();
        currentCycleIndex = 0;
        isCurrentlyActivePattern = true;
        // This resets the side alternation so every run of the pattern starts with a left sweep.
        lastLaserStartedLeft = false;
        // The list is only cleared here, not destroyed, so effects from an earlier run are removed
        // from tracking without being destroyed.
        vfxInstances.Clear();
        
        if (enableDebugLogs)
            Debug.Log($"ABPRightLaser '{patternName}' started - Cycles: {numberOfCycles}, Sweep Time: {sweepTime}s, Angle Offset: {initialAngleOffset}°");
    }
    
    protected override void OnPatternEnd()
    {
        isCurrentlyActivePattern = false;
        
        if (enableDebugLogs)
            Debug.Log($"ABPRightLaser '{patternName}' ended");
    }
    
    protected override void OnPatternInterrupt()
    {
        // This is called on interrupt. Effects are removed here, while a laser that is mid-sweep
        // is left to its own coroutine.
        isCurrentlyActivePattern = false;
        
        // Destroy VFX when interrupted
        DestroyAllVFXInstances();
        
        if (enableDebugLogs)
            Debug.Log($"ABPRightLaser '{patternName}' interrupted");
    }
    
    private void DestroyAllVFXInstances()
    {
        foreach (GameObject vfx in vfxInstances)
        {
            if (vfx != null)
            {
                if (enableDebugLogs)
                    Debug.Log($"Destroying VFX instance '{vfx.name}'");
                Destroy(vfx);
            }
        }
        // Entries destroyed elsewhere show up as null and are skipped. The list is always emptied
        // afterwards.
        vfxInstances.Clear();
    }
    
    protected override IEnumerator ExecutePatternCoroutine()
    {
        // Execute multiple cycles
        for (int cycle = 0; cycle < numberOfCycles; cycle++)
        {
            currentCycleIndex = cycle;
            
            if (enableDebugLogs)
                Debug.Log($"Starting cycle {cycle + 1}/{numberOfCycles}");
            
            // Execute one cycle (VFX + Laser)
            yield return ExecuteCycle();
            
            // Wait for cooldown between cycles (except after the last cycle)
            if (cycle < numberOfCycles - 1)
            {
                if (enableDebugLogs)
                    Debug.Log($"Waiting {cooldownBetweenCycles}s before next cycle");
                yield return new WaitForSeconds(cooldownBetweenCycles);
            }
        }
        
        // Wait after the last laser despawns before ending pattern
        if (delayAfterLastLaser > 0f)
        {
            if (enableDebugLogs)
                Debug.Log($"Waiting {delayAfterLastLaser}s after last laser before ending pattern");
            yield return new WaitForSeconds(delayAfterLastLaser);
        }
        
        // Destroy all VFX after all cycles complete
        DestroyAllVFXInstances();
        
        if (enableDebugLogs)
            Debug.Log($"All cycles completed for pattern '{patternName}'");
    }
    
    private IEnumerator ExecuteCycle()
    {
        // Spawn VFX at shoot point for this cycle
        GameObject vfxInstance = null;
        if (shootPoint != null && vfxPrefab != null)
        {
            vfxInstance = Instantiate(vfxPrefab, shootPoint.position, shootPoint.rotation);
            // The effect is kept until the whole pattern finishes or is interrupted, so effects
            // from earlier cycles stay alive through later cycles.
            vfxInstances.Add(vfxInstance);
            
            if (enableDebugLogs)
                Debug.Log($"Spawned VFX '{vfxPrefab.name}' at {shootPointName} (Cycle {currentCycleIndex + 1})");
        }
        else
        {
            if (shootPoint == null)
                Debug.LogWarning($"ABPRightLaser '{patternName}': Cannot spawn VFX - shoot point is null!");
            if (vfxPrefab == null)
                Debug.LogWarning($"ABPRightLaser '{patternName}': Cannot spawn VFX - VFX prefab is not assigned!");
        }
        
        // Wait for VFX delay
        yield return new WaitForSeconds(delayAfterVFX);
        
        // Spawn laser at shoot point for this cycle
        if (shootPoint != null && laserPrefab != null && playerTransform != null)
        {
            // Alternate between left and right for each laser
            bool shouldStartLeft = !lastLaserStartedLeft;
            // Stored before the sweep, so the next cycle takes the other side. The flag is reset
            // to false at pattern start, which makes the first laser start left.
            lastLaserStartedLeft = shouldStartLeft;
            
            // Calculate direction to player from shoot point
            Vector2 directionToPlayer = (playerTransform.position - shootPoint.position).normalized;
            
            // Calculate angle to player
            float angleToPlayer = Mathf.Atan2(directionToPlayer.y, directionToPlayer.x) * Mathf.Rad2Deg;
            
            // Calculate target angle (player direction) - this will be our target
            float targetAngle = angleToPlayer;
            
            // Determine starting angle based on alternation
            float startingAngle;
            // Negative offset for the left start, positive for the right start. The sweep then
            // turns toward angleToPlayer by the same amount.
            if (shouldStartLeft)
            {
                startingAngle = angleToPlayer - initialAngleOffset; // Start left, end right
            }
            else
            {
                startingAngle = angleToPlayer + initialAngleOffset; // Start right, end left
            }
            
            // Create laser with initial rotation pointing at starting angle
            Quaternion startingRotation = Quaternion.Euler(0f, 0f, startingAngle);
            // The laser is not kept in any list. Only SweepLaser holds it and destroys it.
            GameObject laserInstance = Instantiate(laserPrefab, shootPoint.position, startingRotation);
            
            if (enableDebugLogs)
                Debug.Log($"Spawned laser '{laserPrefab.name}' at {shootPointName} (Cycle {currentCycleIndex + 1}), Starting angle: {startingAngle:F1}° ({(shouldStartLeft ? "left" : "right")} of player), Target angle: {targetAngle:F1}°");
            
            // Start the sweep with acceleration/deceleration
            yield return StartCoroutine(SweepLaser(laserInstance, startingAngle, targetAngle, shouldStartLeft));
        }
        else
        {
            if (shootPoint == null)
                Debug.LogWarning($"ABPRightLaser '{patternName}': Cannot spawn laser - shoot point is null!");
            if (laserPrefab == null)
                Debug.LogWarning($"ABPRightLaser '{patternName}': Cannot spawn laser - laser prefab is not assigned!");
            if (playerTransform == null)
                Debug.LogWarning($"ABPRightLaser '{patternName}': Cannot spawn laser - player transform is null!");
        }
        
        // Cycle completed - VFX remains until all cycles complete
    }
    
    private IEnumerator SweepLaser(GameObject laser, float startAngle, float targetAngle, bool startedLeft)
    {
        if (laser == null) yield break;
        
        float elapsedTime = 0f;
        // Each half of the sweep takes this long: the laser speeds up for the first half and slows
        // down for the second. With a sweepTime of zero this is zero, the division below gives
        // infinity, the loop never runs and the laser snaps straight to the target.
        float halfSweepTime = sweepTime * 0.5f; // Half sweep time for acceleration, half for deceleration
        
        // Calculate angle difference
        float angleDifference = Mathf.DeltaAngle(startAngle, targetAngle);
        
        // Calculate required acceleration to complete the sweep properly
        // Using kinematic equation: (1/2) * a * t^2 = d for acceleration phase
        // For symmetric acceleration/deceleration: total_angle = 2 * (1/2) * a * (t/2)^2 = a * (t/2)^2
        // Therefore: a = total_angle / (t/2)^2
        float requiredAcceleration = Mathf.Abs(angleDifference) / (halfSweepTime * halfSweepTime);
        
        // Use the required acceleration so the sweep ends on the target exactly at sweepTime
        float actualAcceleration = requiredAcceleration;
        
        // Determine direction of rotation (positive for counter-clockwise, negative for clockwise)
        float rotationDirection = Mathf.Sign(angleDifference);
        // The sign carries the turn direction, so the motion formulas below work for both sweep
        // sides without branching.
        float angularAcceleration = actualAcceleration * rotationDirection;
        
        // Maximum angular velocity achieved at peak (middle) of sweep
        float maxAngularVelocity = angularAcceleration * halfSweepTime;
        
        // Log the physics calculations for debugging
        if (enableDebugLogs)
            Debug.Log($"Laser sweep physics - Angle difference: {angleDifference:F1}°, " +
                     $"Required accel: {requiredAcceleration:F1}°/s², " +
                     $"User accel: {sweepAcceleration:F1}°/s², " +
                     $"Actual accel: {actualAcceleration:F1}°/s², " +
                     $"Max velocity: {maxAngularVelocity:F1}°/s");
        
        // The loop also ends early if the laser object is destroyed elsewhere. In that case
        // nothing further is rotated or destroyed.
        while (elapsedTime < sweepTime && laser != null)
        {
            float deltaTime = Time.deltaTime;
            elapsedTime += deltaTime;
            
            float currentAngle;
            
            // The curve is piecewise: a quadratic ease-in up to the half time, then its mirror
            // image. This makes the speed peak exactly in the middle of the sweep.
            if (elapsedTime <= halfSweepTime)
            {
                // Acceleration phase: displacement = (1/2) * acceleration * time^2
                float timeInAcceleration = elapsedTime;
                float angularDisplacement = 0.5f * angularAcceleration * timeInAcceleration * timeInAcceleration;
                currentAngle = startAngle + angularDisplacement;
            }
            else
            {
                // Deceleration phase: symmetric to acceleration
                float timeInDeceleration = elapsedTime - halfSweepTime;
                // This is the angle reached at the end of the acceleration phase, measured from
                // startAngle. It is the base for the second half, so both halves join without a
                // jump.
                float accelerationPhaseDisplacement = startAngle + (0.5f * angularAcceleration * halfSweepTime * halfSweepTime);
                
                // Deceleration displacement: max_velocity * t - (1/2) * acceleration * t^2
                float decelerationDisplacement = maxAngularVelocity * timeInDeceleration - 0.5f * angularAcceleration * timeInDeceleration * timeInDeceleration;
                currentAngle = accelerationPhaseDisplacement + decelerationDisplacement;
            }
            
            // Apply rotation to laser
            if (laser != null)
            {
                laser.transform.rotation = Quaternion.Euler(0f, 0f, currentAngle);
            }
            
            yield return null;
        }
        
        // Ensure final rotation is exactly at target angle (player direction)
        if (laser != null)
        {
            // Frame steps rarely land exactly on sweepTime, and the loop stops at the last frame
            // before it. This snaps the laser onto the player angle.
            laser.transform.rotation = Quaternion.Euler(0f, 0f, targetAngle);
        }
        
        // Despawn completed laser immediately
        if (laser != null)
        {
            if (enableDebugLogs)
                Debug.Log($"Laser sweep completed, despawning laser");
            
            // Each laser lives only for its own sweep. The next cycle spawns a new one.
            Destroy(laser);
        }
    }
    
    private void InitializeComponents()
    {
        // Validate components
        if (shootPoint == null)
            Debug.LogWarning($"ABPRightLaser '{patternName}': Shoot point is not assigned!");
        
        if (vfxPrefab == null)
            Debug.LogWarning($"ABPRightLaser '{patternName}': VFX prefab is not assigned!");
            
        if (laserPrefab == null)
            Debug.LogWarning($"ABPRightLaser '{patternName}': Laser prefab is not assigned!");
        
        // Find player transform
        if (playerTransform == null)
        {
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj != null)
            {
                playerTransform = playerObj.transform;
            }
            else
            {
                Debug.LogWarning($"ABPRightLaser '{patternName}': Player not found! Cannot target player for laser sweep.");
            }
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPRightLaser '{patternName}': Configuration:");
            Debug.Log($"  Shoot Point: {(shootPoint != null ? shootPoint.name : "NULL")}");
            Debug.Log($"  VFX Prefab: {(vfxPrefab != null ? vfxPrefab.name : "NULL")}");
            Debug.Log($"  Laser Prefab: {(laserPrefab != null ? laserPrefab.name : "NULL")}");
            Debug.Log($"  Delay After VFX: {delayAfterVFX}s");
            Debug.Log($"  Initial Angle Offset: {initialAngleOffset}°");
            Debug.Log($"  Sweep Time: {sweepTime}s");
            Debug.Log($"  Sweep Acceleration: {sweepAcceleration}°/s²");
            Debug.Log($"  Number of Cycles: {numberOfCycles}");
            Debug.Log($"  Cooldown Between Cycles: {cooldownBetweenCycles}s");
            Debug.Log($"  Delay After Last Laser: {delayAfterLastLaser}s");
        }
    }
    
    /// <summary>
    /// Sets the shoot point for VFX and laser spawning
    /// </summary>
    /// <param name="point">Transform to use as shoot point</param>
    /// <param name="name">Optional name for debugging</param>
    public void SetShootPoint(Transform point, string name = null)
    {
        shootPoint = point;
        // A null or empty name keeps the previous debug name.
        if (!string.IsNullOrEmpty(name))
            shootPointName = name;
            
        if (enableDebugLogs)
            Debug.Log($"ABPRightLaser '{patternName}': Shoot point set to {(point != null ? point.name : "null")}");
    }
    
    /// <summary>
    /// Sets the VFX configuration
    /// </summary>
    /// <param name="prefab">VFX prefab to spawn</param>
    /// <param name="delay">Delay after VFX spawn before spawning laser</param>
    public void SetVFXConfiguration(GameObject prefab, float delay)
    {
        vfxPrefab = prefab;
        // Changes made while a round is running take effect at the next wait or spawn that reads
        // these fields.
        delayAfterVFX = delay;
        
        if (enableDebugLogs)
            Debug.Log($"ABPRightLaser '{patternName}': VFX configuration updated - Prefab: {(prefab != null ? prefab.name : "null")}, Delay: {delay}s");
    }
    
    /// <summary>
    /// Sets the laser configuration
    /// </summary>
    /// <param name="prefab">Laser prefab to spawn</param>
    /// <param name="angleOffset">Initial angle offset from player in degrees</param>
    /// <param name="sweepTime">Duration of the sweep rotation</param>
    /// <param name="acceleration">Acceleration/deceleration rate for the sweep (degrees per second squared)</param>
    public void SetLaserConfiguration(GameObject prefab, float angleOffset, float sweepTime, float acceleration)
    {
        laserPrefab = prefab;
        initialAngleOffset = angleOffset;
        // A sweep that is already running keeps the timing it computed when it started. The new
        // values apply from the next laser.
        this.sweepTime = sweepTime;
        sweepAcceleration = acceleration;
        
        if (enableDebugLogs)
            Debug.Log($"ABPRightLaser '{patternName}': Laser configuration updated - Prefab: {(prefab != null ? prefab.name : "null")}, Angle Offset: {angleOffset}°, Sweep Time: {sweepTime}s, Acceleration: {acceleration}°/s²");
    }
    
    /// <summary>
    /// Sets the cycle configuration
    /// </summary>
    /// <param name="cycles">Number of times to repeat the VFX + laser cycle</param>
    /// <param name="cooldownBetween">Cooldown time between cycles</param>
    /// <param name="delayAfter">Time to wait after the last laser despawns before ending pattern</param>
    public void SetCycleConfiguration(int cycles, float cooldownBetween, float delayAfter)
    {
        // The cycle loop reads numberOfCycles on every pass, so changing it mid-pattern changes
        // how many rounds remain.
        numberOfCycles = cycles;
        cooldownBetweenCycles = cooldownBetween;
        delayAfterLastLaser = delayAfter;
        
        if (enableDebugLogs)
            Debug.Log($"ABPRightLaser '{patternName}': Cycle configuration updated - Cycles: {cycles}, Cooldown between: {cooldownBetween}s, Delay after: {delayAfter}s");
    }
    
    // Context menu items for testing
    [ContextMenu("Test Pattern")]
    public void TestPattern()
    {
        // StartPattern needs play mode because the pattern runs as a coroutine.
        if (Application.isPlaying)
        {
            Debug.Log($"ABPRightLaser '{patternName}': Testing pattern...");
            StartPattern();
        }
        else
        {
            Debug.LogWarning($"ABPRightLaser '{patternName}': Test pattern only works in play mode!");
        }
    }
    
    public void LogPatternConfiguration()
    {
        LogPatternInfo();
        Debug.Log($"ABPRightLaser '{patternName}': Detailed Configuration:");
        Debug.Log($"  Shoot Point: {(shootPoint != null ? shootPoint.name : "None")} ({shootPointName})");
        Debug.Log($"  VFX Prefab: {(vfxPrefab != null ? vfxPrefab.name : "None")}");
        Debug.Log($"  Delay After VFX: {delayAfterVFX}s");
        Debug.Log($"  Laser Prefab: {(laserPrefab != null ? laserPrefab.name : "None")}");
        Debug.Log($"  Initial Angle Offset: {initialAngleOffset}°");
        Debug.Log($"  Sweep Time: {sweepTime}s");
        Debug.Log($"  Sweep Acceleration: {sweepAcceleration}°/s²");
        Debug.Log($"  Number of Cycles: {numberOfCycles}");
        Debug.Log($"  Cooldown Between Cycles: {cooldownBetweenCycles}s");
        Debug.Log($"  Delay After Last Laser: {delayAfterLastLaser}s");
    }
}
