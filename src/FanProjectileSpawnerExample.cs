using UnityEngine;

/// <summary>
/// Example script showing different ways to configure and use FanProjectileSpawner
/// This demonstrates various configurations that can be used for balancing gameplay.
/// </summary>
public class FanProjectileSpawnerExample : MonoBehaviour
{
    [Header("Example Configurations")]
    [SerializeField] private FanProjectileSpawner fanSpawner;
    [SerializeField] private GameObject exampleProjectilePrefab;
    
    [Header("Test Configurations")]
    [SerializeField] private bool testOnStart = false;
    [SerializeField] private float testDelay = 2f;
    
    void Start()
    {
        if (fanSpawner == null)
        {
            // Falls back to a spawner on this same GameObject; if none is found, every example
            // silently returns.
            fanSpawner = GetComponent<FanProjectileSpawner>();
        }
        
        // Without a spawner nothing is scheduled, so RunExampleConfigurations never fires.
        if (testOnStart && fanSpawner != null)
        {
            // The examples below then follow at 3, 6 and 9 seconds after this delay, so they
            // overlap only if a burst outlasts its 3 second slot.
            Invoke(nameof(RunExampleConfigurations), testDelay);
        }
    }
    
    void RunExampleConfigurations()
    {
        Debug.Log("=== FanProjectileSpawner Examples ===");
        
        // Example 1: Basic Fan (Few projectiles, moderate spread)
        ExampleBasicConfiguration();
        
        // Example 2: Wide Spray (Many projectiles, wide spread)
        Invoke(nameof(ExampleWideSpread), 3f);
        
        // Example 3: Rapid Fire (Fast delay between projectiles)
        Invoke(nameof(ExampleRapidFire), 6f);
        
        // Example 4: Continuous Fan (Automatic spawning over time)
        Invoke(nameof(ExampleContinuousSpawning), 9f);
    }
    
    /// <summary>
    /// Example 1: Basic fan configuration - good for learning
    /// </summary>
    [ContextMenu("Example: Basic Configuration")]
    public void ExampleBasicConfiguration()
    {
        if (fanSpawner == null) return;
        
        Debug.Log("Example 1: Basic fan configuration");
        
        // Configure projectile (if prefab is assigned)
        if (exampleProjectilePrefab != null)
        {
            // Only example 1 sets the projectile; later examples reuse whatever this left on the
            // spawner.
            fanSpawner.SetProjectileConfiguration(exampleProjectilePrefab, 8f, 1);
        }
        
        // Configure fan pattern
        fanSpawner.SetFanConfiguration(
            projectileCount: 5,        // 5 projectiles
            fanArc: 45f,              // 45 degree spread
            delay: 0.1f               // Small delay between each
        );
        
        // Set direction
        fanSpawner.SetFacingDirection(Vector2.right);
        
        // Single burst (not continuous)
        fanSpawner.SetContinuousSpawning(false, 2f);
        
        // Fire once
        fanSpawner.SpawnSingleBurst();
    }
    
    /// <summary>
    /// Example 2: Wide spray pattern for area coverage
    /// </summary>
    [ContextMenu("Example: Wide Spread")]
    public void ExampleWideSpread()
    {
        if (fanSpawner == null) return;
        
        Debug.Log("Example 2: Wide spread pattern");
        
        // Fan, direction and spawning mode persist on the spawner between examples, so each
        // example sets every value it relies on.
        fanSpawner.SetFanConfiguration(
            projectileCount: 8,        // More projectiles
            fanArc: 120f,             // Very wide spread
            delay: 0.05f              // Quick succession
        );
        
        fanSpawner.SetFacingDirection(Vector2.up);
        fanSpawner.SpawnSingleBurst();
    }
    
    /// <summary>
    /// Example 3: Rapid fire pattern for quick attacks
    /// </summary>
    [ContextMenu("Example: Rapid Fire")]
    public void ExampleRapidFire()
    {
        if (fanSpawner == null) return;
        
        Debug.Log("Example 3: Rapid fire pattern");
        
        // A zero delay fires all twelve projectiles in the same burst step.
        fanSpawner.SetFanConfiguration(
            projectileCount: 12,       // Many projectiles
            fanArc: 30f,              // Narrow focused spread
            delay: 0f                 // Instant burst (no delay)
        );
        
        fanSpawner.SetFacingDirection(Vector2.left);
        fanSpawner.SpawnSingleBurst();
    }
    
    /// <summary>
    /// Example 4: Continuous spawning over time
    /// </summary>
    [ContextMenu("Example: Continuous Spawning")]
    public void ExampleContinuousSpawning()
    {
        if (fanSpawner == null) return;
        
        Debug.Log("Example 4: Continuous spawning (will run for 10 seconds)");
        
        fanSpawner.SetFanConfiguration(
            projectileCount: 3,        // Few projectiles per wave
            fanArc: 60f,              // Medium spread
            delay: 0.2f               // Slow burst timing
        );
        
        fanSpawner.SetFacingDirection(Vector2.down);
        // Continuous mode stays on after this example until StopSpawning is called, so later
        // single bursts run alongside it.
        fanSpawner.SetContinuousSpawning(
            continuous: true,         // Auto-spawn periodically
            burstInterval: 1.5f      // Every 1.5 seconds
        );
        // At a 1.5 second interval, 10 seconds allows about 6 to 7 waves.
        fanSpawner.SetLifetime(10f);  // Run for 10 seconds
        fanSpawner.StartSpawning();
    }
    
    /// <summary>
    /// Example showing shotgun-style pattern
    /// </summary>
    [ContextMenu("Example: Shotgun Pattern")]
    public void ExampleShotgunPattern()
    {
        if (fanSpawner == null) return;
        
        Debug.Log("Example 5: Shotgun pattern");
        
        fanSpawner.SetFanConfiguration(
            projectileCount: 15,       // Many projectiles
            fanArc: 25f,              // Very tight cone
            delay: 0.02f              // Almost instant
        );
        
        fanSpawner.SetFacingDirection(Vector2.right);
        fanSpawner.SpawnSingleBurst();
    }
    
    /// <summary>
    /// Example showing rotating fan pattern
    /// </summary>
    [ContextMenu("Example: Rotating Fan")]
    public void ExampleRotatingFan()
    {
        if (fanSpawner == null) return;
        
        Debug.Log("Example 6: Rotating fan");
        
        StartCoroutine(RotatingFanCoroutine());
    }
    
    /// <summary>
    /// Runs one burst per direction, 0.8 seconds apart, so the full circle of 8 takes about 6.4
    /// seconds.
    /// </summary>
    System.Collections.IEnumerator RotatingFanCoroutine()
    {
        // Sets only the fan, so the projectile and continuous mode from earlier calls remain in
        // effect.
        fanSpawner.SetFanConfiguration(5, 45f, 0.1f);
        
        // Rotate through different directions over time
        Vector2[] directions = {
            Vector2.right,           // Right
            new Vector2(1, 1).normalized, // Up-right  
            Vector2.up,              // Up
            new Vector2(-1, 1).normalized, // Up-left
            Vector2.left,            // Left
            new Vector2(-1, -1).normalized, // Down-left
            Vector2.down,            // Down
            new Vector2(1, -1).normalized  // Down-right
        };
        
        for (int i = 0; i < directions.Length; i++)
        {
            fanSpawner.SetFacingDirection(directions[i]);
            fanSpawner.SpawnSingleBurst();
            yield return new WaitForSeconds(0.8f);
        }
    }
    
    /// <summary>
    /// Stop all spawning
    /// </summary>
    [ContextMenu("Stop Spawning")]
    public void StopSpawning()
    {
        if (fanSpawner != null)
        {
            fanSpawner.StopSpawning();
            Debug.Log("Stopped spawning");
        }
    }
}
