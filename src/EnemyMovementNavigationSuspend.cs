using UnityEngine;

/// <summary>
/// Pairs checkpoint navigation pause with <see cref="EnemyMovement"/> on the same enemy.
/// Uses a reference count when several enemies are alive at once so checkpoint resume does
/// not run until every suspender has ended.
/// Call <see cref="ResetActiveNavigationSuspendCount"/> when loading a new level scene.
/// </summary>
public class EnemyMovementNavigationSuspend : MonoBehaviour
{
    [Tooltip("Optional: assign a specific EnemyMovement; otherwise resolved on this object or in children.")]
    [SerializeField] private EnemyMovement movementOverride;

    private EnemyMovement movement;
    private EnemyStats enemyStats;
    private bool isSuspending;
    /// <summary>
    /// Records whether this instance called PauseCheckpoint. Resume is sent only in that case, so a
    /// manager missing at begin is never resumed.
    /// </summary>
    private bool checkpointPauseAppliedByUs;

    /// <summary>True while any listening <see cref="EnemyMovement"/> is active.</summary>
    public static bool IsAnySuspendingNavigation => activeNavigationSuspendCount > 0;

    private static int activeNavigationSuspendCount;

    /// <summary>Reset at level load so stale counts do not block spawn steering after respawn.</summary>
    public static void ResetActiveNavigationSuspendCount()
    {
        activeNavigationSuspendCount = 0;
    }

    private void Awake()
    {
        movement = movementOverride != null
            ? movementOverride
            : GetComponent<EnemyMovement>();
        if (movement == null) movement = GetComponentInChildren<EnemyMovement>(true);
        enemyStats = GetComponent<EnemyStats>();
        if (enemyStats == null) enemyStats = GetComponentInChildren<EnemyStats>(true);
    }

    private void OnEnable()
    {
        if (enemyStats != null)
            enemyStats.OnDeathEvent.AddListener(OnEnemyDeath);
        RefreshSuspendState();
    }

    private void OnDisable()
    {
        if (enemyStats != null)
            enemyStats.OnDeathEvent.RemoveListener(OnEnemyDeath);
        // Disable, death and destroy can all reach here. The isSuspending guard makes repeats
        // harmless.
        EndSuspendIfNeeded();
    }

    private void LateUpdate()
    {
        // Polled every frame so the state follows the mover being enabled or disabled without any
        // event.
        RefreshSuspendState();
    }

    private void OnEnemyDeath()
    {
        EndSuspendIfNeeded();
    }

    private void OnDestroy()
    {
        if (enemyStats != null)
            enemyStats.OnDeathEvent.RemoveListener(OnEnemyDeath);
        EndSuspendIfNeeded();
    }

    private void RefreshSuspendState()
    {
        if (movement == null)
        {
            EndSuspendIfNeeded();
            return;
        }

        // isActiveAndEnabled already implies enabled, so this is true only for an active, enabled
        // mover.
        bool suspends = movement.isActiveAndEnabled && movement.enabled;
        if (suspends && !isSuspending)
            BeginSuspend();
        else if (!suspends && isSuspending)
            EndSuspendIfNeeded();
    }

    private void BeginSuspend()
    {
        if (isSuspending) return;
        isSuspending = true;
        // Pause is called by every suspender, not just the first. The manager must cope with
        // nested pause and resume calls.
        activeNavigationSuspendCount++;
        if (CheckpointManager.Instance != null)
        {
            CheckpointManager.Instance.PauseCheckpoint();
            checkpointPauseAppliedByUs = true;
        }
    }

    private void EndSuspendIfNeeded()
    {
        if (!isSuspending) return;
        isSuspending = false;
        // Clamped at zero so a reset mid-fight followed by late ends cannot make the count
        // negative.
        activeNavigationSuspendCount = Mathf.Max(0, activeNavigationSuspendCount - 1);
        if (checkpointPauseAppliedByUs)
        {
            checkpointPauseAppliedByUs = false;
            if (CheckpointManager.Instance != null)
                CheckpointManager.Instance.ResumeCheckpoint();
        }
    }
}
