/*
 * Boss attack pattern that, on its first update after StartPattern, raises the Summon animator
 * bool and asks the assigned OneWaveSpawner for one wave, then can glide toward formationTransform
 * until patternDuration seconds pass. StartPattern resets the timer and spawn flag so each run
 * spawns one wave, and IsPatternComplete uses the same elapsed-time test as the end branch of
 * UpdatePattern.
 */
using UnityEngine;

/// <summary>
/// Spawn Wave Attack Pattern.
/// Boss stays in place (or moves toward target) and spawns enemy waves.
/// </summary>
public class SpawnWavePattern1 : BossPattern
{
    [Header("Spawn Pattern Settings")]
    [SerializeField] private float patternDuration = 3f;
    [SerializeField] private float moveSpeed = 2f;
    [SerializeField] private OneWaveSpawner spawner;
    [SerializeField] private bool moveWhileSpawning = false;

    private float elapsedTime;
    /// <summary>
    /// Reset by StartPattern; keeps the wave to one per run although UpdatePattern runs every
    /// frame.
    /// </summary>
    private bool hasSpawned;
    private Animator animator;

    private bool isMoving;

    void Awake()
    {
        animator = GetComponent<Animator>();
        if (spawner == null)
        {
            Debug.LogError("⚠" + "\uFE0F EnemyWaveSpawner not assigned to SpawnWavePattern!");
        }
    }

    public override void StartPattern()
    {
        elapsedTime = 0;
        hasSpawned = false;

        Debug.Log("🌊 Starting Spawn Wave pattern");

        SetMovementState(moveWhileSpawning);
    }

    public override void UpdatePattern()
    {
        elapsedTime += Time.deltaTime;

        // Spawn once
        if (!hasSpawned)
        {
            animator.SetBool("Summon", true);
            SpawnWave();
            hasSpawned = true;
        }

        // Move toward the target formation while spawning (optional)
        if (moveWhileSpawning && formationTransform != null)
        {
            // Recomputed each frame so the boss follows a moving formation; at moveSpeed 2 it
            // covers 2 units per second.
            Vector3 dir = (formationTransform.position - transform.position).normalized;
            transform.position += dir * moveSpeed * Time.deltaTime;
        }

        // End the pattern after time
        if (elapsedTime >= patternDuration)
        {
            // This branch repeats on every update once time is up, and SetMovementState ignores
            // the repeated false.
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
            Debug.LogError("⚠" + "\uFE0F Cannot spawn wave - EnemyWaveSpawner is not assigned!");
        }
    }

    private void SetMovementState(bool moving)
    {
        // isMoving holds the last state sent, so repeated calls, such as from OnDisable after
        // EndPattern, do not resend it.
        if (animator != null && isMoving != moving)
        {
            isMoving = moving;
            enemyAnimator.SetMove(moving);
        }
    }

    void OnDisable()
    {
        SetMovementState(false);
    }
}
