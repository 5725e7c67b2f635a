using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns a run of explosions from one point, each one larger than the last; the sequence can be
/// restarted only after it ends or is stopped.
/// </summary>
public class IncrementExplosion : MonoBehaviour
{
    [Header("Explosion Settings")]
    public GameObject explosionPrefab;
    public float initialDelay = 1f;        // Initial delay before first explosion
    public float repeatInterval = 1f;      // Time interval between explosions
    /// <summary>
    /// maxExplosions of zero or below means the loop runs until StopExplosionSequence is called.
    /// </summary>
    public int maxExplosions = 5;         // Maximum number of explosions (0 = infinite)
    
    [Header("Scaling Settings")]
    public float initialScale = 1f;        // Starting scale of explosion
    public float scaleIncrement = 0.5f;   // How much to increase scale each time
    public bool useExponentialScaling;     // Linear scaling if false, exponential if true
    
    [Header("Position Settings")]
    public bool spawnAtTransform = true;   // If true, uses transform position + offset
    public Vector3 fixedPosition;          // Used if spawnAtTransform is false
    public Vector3 positionOffset;         // Offset from transform position (when spawnAtTransform is true)
    
    [Header("Behavior")]
    public bool destroyAfterSequence = true; // Destroy the controller after sequence completes
    public bool startOnAwake = true;       // Auto-start on Start()
    
    private int explosionCount;
    private bool isRunning;

    private void Start()
    {
        if (startOnAwake)
        {
            StartExplosionSequence();
        }
    }

    public void StartExplosionSequence()
    {
        // A second call while running is ignored, so two coroutines never share explosionCount.
        if (isRunning) return;
        
        explosionCount = 0;
        isRunning = true;
        StartCoroutine(SpawnExplosions());
    }

    public void StopExplosionSequence()
    {
        isRunning = false;
        // This also cancels the pending wait, so no further explosion spawns after a stop.
        StopAllCoroutines();
    }

    private IEnumerator SpawnExplosions()
    {
        // Initial delay
        yield return new WaitForSeconds(initialDelay);

        // isRunning is checked every pass so that a stop between waits ends the loop.
        while (isRunning && (explosionCount < maxExplosions || maxExplosions <= 0))
        {
            // Calculate scale for this explosion
            float currentScale = useExponentialScaling 
                ? initialScale * Mathf.Pow(1 + scaleIncrement, explosionCount)
                : initialScale + (scaleIncrement * explosionCount);

            // Determine spawn position
            Vector3 spawnPosition = spawnAtTransform 
                ? transform.position 
                : fixedPosition;
            // The offset is added in both position modes, not only when spawning at the transform.
            spawnPosition += positionOffset;

            // Spawn explosion
            GameObject explosion = Instantiate(
                explosionPrefab, 
                spawnPosition, 
                Quaternion.identity
            );

            // Apply scale
            explosion.transform.localScale = new Vector3(currentScale, currentScale, currentScale);
            // Each explosion is given an ObjectDestroyer with this transform as owner.
            ObjectDestroyer objectDestroyer = explosion.AddComponent<ObjectDestroyer>();
            objectDestroyer.owner = this.transform;

            // Scale grows with the count: with initialScale 1 and increment 0.5, linear gives 1,
            // 1.5, 2 and exponential gives 1, 1.5, 2.25.
            explosionCount++;
        
            // Wait for repeat interval
            yield return new WaitForSeconds(repeatInterval);
        }
        
        // Self-destruct if configured
        if (destroyAfterSequence && isRunning)
        {
            // This removes only this component, not its GameObject.
            Destroy(this);
        }
        
        isRunning = false;
    }
}
