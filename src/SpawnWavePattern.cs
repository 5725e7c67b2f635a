/*
 * Runs a boss pattern that spawns one wave through the assigned OneWaveSpawner on the first
 * UpdatePattern after StartPattern. It can also move the boss toward formationTransform each
 * frame. The pattern completes once patternDuration seconds of frame time have been added up.
 * StartPattern must run first, because it resets elapsedTime and hasSpawned, and hasSpawned allows
 * only one spawn per run. The animator's Summon bool is set with the spawn and cleared once the
 * duration is reached.
 */
using UnityEngine;

public class SpawnWavePattern : BossPattern
{
    [SerializeField] private OneWaveSpawner spawner; // Direct reference to the wave spawner component
    [Header("Spawn Pattern Settings")]
    [SerializeField] private float patternDuration = 3f; // Duration of the pattern
    [SerializeField] private bool moveWhileSpawning; // Whether skeletons move toward formation
    [SerializeField] private float moveSpeed = 2f;

    private float elapsedTime = 0f;
    /// <summary>
    /// Set after the first spawn and reset only by StartPattern, so each run spawns once.
    /// </summary>
    private bool hasSpawned = false;
    private Animator animator;
    private bool isMoving = false;
    
    private void Awake()
    {
        // Get animator reference
        animator = GetComponent<Animator>();
        
        // Report a missing spawner reference
        if (spawner == null)
        {
            Debug.LogError("⚠️ EnemyWaveSpawner not assigned to SpawnWavePattern!");
        }
    }

    public override void StartPattern()
    {
        elapsedTime = 0f;
        hasSpawned = false;
        Debug.Log("🌊 Starting Spawn Wave pattern");
        
        SetMovementState(moveWhileSpawning);
    }
    
    public override void UpdatePattern()
    {
        elapsedTime += Time.deltaTime;
        
        // True only on the first UpdatePattern call of a run, so the wave appears in the first
        // frame after start, not inside StartPattern.
        if (!hasSpawned)
        {
            animator.SetBool("Summon", true);
            SpawnWave();
            hasSpawned = true;
        }

        // Move the skeleton formation if enabled
        if (moveWhileSpawning && formationTransform != null)
        {
            // Normalizing keeps the speed fixed at any distance. For example, a boss at (0,0), a
            // target at (4,0), moveSpeed 2 and a deltaTime of 0.5 moves the boss by (1,0).
            Vector3 direction = (formationTransform.position - transform.position).normalized;
            transform.position += direction * moveSpeed * Time.deltaTime;
        }
        
        // Check if pattern complete
        if (elapsedTime >= patternDuration)
        {
            // Reached on every frame from the duration onward, so Summon and movement are cleared
            // again each frame until the pattern is ended.
            Debug.Log("🌊 Spawn Wave pattern complete");
            animator.SetBool("Summon", false);
            SetMovementState(false);
        }
    }
    
    public override void EndPattern()
    {
        Debug.Log("🌊 Ending Spawn Wave pattern");
        SetMovementState(false);
    }
    
    public override bool IsPatternComplete()
    {
        return elapsedTime >= patternDuration;
    }

    private void SpawnWave()
    {
        if (spawner != null)
        {
            spawner.SpawnWave();
            Debug.Log("🦾 Spawning enemy wave");
        }
        else
        {
            Debug.LogError("⚠️ Cannot spawn wave - EnemyWaveSpawner is not assigned!");
        }
    }
    
    // Animation helper methods
    private void SetMovementState(bool moving)
    {
        // isMoving caches the last state that was sent, so enemyAnimator is only called when it
        // changes.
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
