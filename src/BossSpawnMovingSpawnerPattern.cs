/*
 * Fires the "Wave" animator trigger at start and reports completion once the inherited duration
 * has elapsed. Spawning happens only when something calls SpawnMovingSpawner, never from
 * UpdatePattern. That call places a MovingSpawner prefab at spawnPoint, or at the boss when
 * spawnPoint is unset, and aims it at the formation.
 */
using UnityEngine;

public class BossSpawnMovingSpawnerPattern : BossPattern
{
    private const string WaveParam = "Wave";

    [Header("Animation")]
    [SerializeField] private Animator animator;

    [Header("Spawn Settings")]
    [Tooltip("Prefab with MovingSpawner component. Will move towards player.")]
    [SerializeField] private GameObject movingSpawnerPrefab;

    [Tooltip("Where to spawn. If unset, uses the boss position.")]
    [SerializeField] private Transform spawnPoint;

    private float elapsedTime = 0f;
    private bool patternComplete = false;

    public override void StartPattern()
    {
        elapsedTime = 0f;
        patternComplete = false;

        EnsureAnimator();
        // With no Animator found, the trigger is skipped but the timer still runs.
        if (animator != null)
        {
            animator.SetTrigger(WaveParam);
        }
    }

    public override void UpdatePattern()
    {
        if (patternComplete) return;

        elapsedTime += Time.deltaTime;
        if (elapsedTime >= duration)
        {
            patternComplete = true;
        }
    }

    public override void EndPattern()
    {
    }

    public override bool IsPatternComplete()
    {
        return patternComplete;
    }

    public void SpawnMovingSpawner()
    {
        if (movingSpawnerPrefab == null)
        {
            Debug.LogWarning("BossSpawnMovingSpawnerPattern: movingSpawnerPrefab is not assigned.", this);
            return;
        }

        Vector3 pos = spawnPoint != null ? spawnPoint.position : bossController.transform.position;

        // No object is spawned without a formation, because there would be no direction to give
        // the spawner.
        if (formationTransform == null)
        {
            Debug.LogWarning("BossSpawnMovingSpawnerPattern: formationTransform (player) is null; cannot set direction.", this);
            return;
        }

        Vector2 direction = (Vector2)(formationTransform.position - pos).normalized;
        // When the spawn point is within about 0.1 units of the formation, the normalised vector
        // is zero or very short, so +x is used instead.
        if (direction.sqrMagnitude < 0.01f) direction = Vector2.right;

        GameObject go = Object.Instantiate(movingSpawnerPrefab, pos, Quaternion.identity);
        MovingSpawner spawner = go.GetComponent<MovingSpawner>();
        if (spawner != null)
        {
            spawner.SetDirection(direction);
        }
        else
        {
            // The instance still exists in this case, but it has no direction set.
            Debug.LogWarning("BossSpawnMovingSpawnerPattern: Prefab has no MovingSpawner component.", this);
        }
    }

    private void EnsureAnimator()
    {
        // The boss's Animator is fetched only when none is assigned, and the result is kept for
        // later calls.
        if (animator == null && bossController != null)
        {
            animator = bossController.GetComponent<Animator>();
        }
    }
}
