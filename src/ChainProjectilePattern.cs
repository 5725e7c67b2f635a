/*
 * Runs a boss attack that sets the animator's Attack bool and then, after spawnDelay seconds,
 * creates one chain spawner at the boss's position aimed at formationTransform or along
 * defaultDirection. The attack clock and the spawn are separate: UpdatePattern adds frame time to
 * elapsedTime and IsPatternComplete reports true once it reaches patternDuration, while the
 * DelayedSpawn coroutine waits on its own. StartPattern must run first, because it resets
 * elapsedTime and starts the coroutine. EndPattern cancels a spawn that is still waiting, clears
 * Attack and stops movement.
 */
using UnityEngine;

public class ChainProjectilePattern : BossPattern
{
    [Header("Chain Projectile Settings")]
    [SerializeField] private GameObject chainSpawnerPrefab;
    [SerializeField] private float patternDuration = 2f;
    [SerializeField] private bool aimAtPlayer = true;
    [SerializeField] private Vector2 defaultDirection = Vector2.right;
    
    [Header("Timing Settings")]
    [SerializeField] private float spawnDelay = 0.5f;
    [SerializeField] private bool useAnimation = true;
    
    /// <summary>
    /// Reset to zero by StartPattern; it is the only value IsPatternComplete reads.
    /// </summary>
    private float elapsedTime = 0f;
    private bool hasSpawned = false;
    private Animator animator;
    private bool isMoving = false;
    /// <summary>
    /// Kept so EndPattern can stop the coroutine while it is still inside its WaitForSeconds.
    /// </summary>
    private Coroutine spawnCoroutine;
    
    private void Awake()
    {
        // Get animator
        animator = GetComponent<Animator>();
        
        // Verify prefab is assigned
        if (chainSpawnerPrefab == null)
        {
            Debug.LogError("⚠️ ChainSpawningProjectile prefab not assigned!");
        }
    }

    public override void StartPattern()
    {
        elapsedTime = 0f;
        hasSpawned = false;
        Debug.Log("🔗 Starting Chain Projectile pattern");

        animator.SetBool("Attack", true);
        SetMovementState(false);

        // Delay spawn so the animation coincides
        spawnCoroutine = StartCoroutine(DelayedSpawn());
    }

    private System.Collections.IEnumerator DelayedSpawn()
    {
        Debug.Log($"⏳ Waiting {spawnDelay} seconds before spawning chain");

        // WaitForSeconds uses scaled time, so a lower Time.timeScale delays the spawn by the same
        // factor.
        yield return new WaitForSeconds(spawnDelay);

        SpawnChainProjectile();
        hasSpawned = true;
    }

    public override void UpdatePattern()
    {
        elapsedTime += Time.deltaTime;

        if (elapsedTime >= patternDuration)
        {
            Debug.Log("🔗 Chain Projectile pattern complete");
        }
    }

    public override void EndPattern()
    {
        // Cancel delayed spawn if pattern forcibly ends
        if (spawnCoroutine != null)
        {
            // If the pattern ends before spawnDelay has passed, no chain is spawned. For example,
            // with a spawnDelay of 0.5 and an end at 0.3s, the coroutine is stopped at its wait.
            StopCoroutine(spawnCoroutine);
            spawnCoroutine = null;
        }

        animator.SetBool("Attack", false);
        Debug.Log("🔗 Ending Chain Projectile pattern");
        SetMovementState(false);
    }
    
    public override bool IsPatternComplete()
    {
        return elapsedTime >= patternDuration;
    }
    
    private void SpawnChainProjectile()
    {
        if (chainSpawnerPrefab == null)
        {
            return;
        }

        // Determine direction
        Vector2 spawnDirection;
        
        if (aimAtPlayer && formationTransform != null)
        {
            // The direction runs from this object to formationTransform and has unit length. For
            // example, a boss at (0,0) and a target at (3,4) give (0.6,0.8).
            spawnDirection = (Vector2)(formationTransform.position - transform.position).normalized;
            Debug.Log($"🎯 Aiming at player. Direction: {spawnDirection}");
        }
        else
        {
            // A zero defaultDirection normalizes to the zero vector.
            spawnDirection = defaultDirection.normalized;
            Debug.Log($"🎯 Using default direction: {spawnDirection}");
        }
        
        // Instantiate the chain spawner
        GameObject spawnerObj = Instantiate(chainSpawnerPrefab, transform.position, Quaternion.identity);
        
        // Get the ChainSpawningProjectile component
        ChainSpawningProjectile chainSpawner = spawnerObj.GetComponent<ChainSpawningProjectile>();
        
        if (chainSpawner != null)
        {
            // Disable auto-start since we're controlling it manually
            chainSpawner.autoStart = false;
            
            // Initialize with direction
            chainSpawner.Initialize(spawnDirection);
            
            Debug.Log($"🚀 Chain Spawner initialized with direction: {spawnDirection}");
        }
        else
        {
            Debug.LogError("⚠️ ChainSpawningProjectile component not found on prefab!");
        }
    }
    
    // Animation helper methods
    private void SetMovementState(bool moving)
    {
        // isMoving caches the last state that was sent, so enemyAnimator is only called when the
        // state changes.
        if (animator != null && isMoving != moving)
        {
            isMoving = moving;
            enemyAnimator.SetMove(moving);
        }
    }
    
    private void OnDisable()
    {
        // Ensure animation is stopped
        SetMovementState(false);
    }
}
