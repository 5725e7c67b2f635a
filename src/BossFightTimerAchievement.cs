using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Tracks how long a boss fight takes. Two modes:
/// <para><b>Faster Than (default):</b> Unlocks an achievement if the player defeats the boss within a given time.
/// Starts when the boss fight begins (BossTrigger enabled or BeginBossFight called). Stops when the boss is
/// killed (or when the target time is exceeded). Pauses when the game is paused; invokes OnTimeLimitAchieved
/// if the boss is killed within the target time.</para>
/// <para><b>Slower Than:</b> Unlocks an achievement as soon as the fight exceeds the given time. The timer runs
/// from fight start; when elapsed time first exceeds the target, OnTimeLimitAchieved is invoked once (e.g. at 15s),
/// even if the boss is not yet defeated.</para>
/// </summary>
public class BossFightTimerAchievement : MonoBehaviour
{
    /// <summary>
    /// Achievement timer for one boss; elapsed time counts only while CombatManager reports the
    /// Normal state.
    /// </summary>
    [Header("Boss Fight Signal")]
    [Tooltip("BossTrigger that signals the boss fight is active. When this component is enabled, the timer starts. Assign the BossTrigger on the boss (or same setup that enables the boss).")]
    [SerializeField] private BossTrigger bossTrigger;

    [Header("Boss Kill Tracking")]
    [Tooltip("The boss's EnemyStats. Used to detect when the boss is killed. Assign the same GameObject that has EnemyStats (and optionally BossDeathController).")]
    [SerializeField] private EnemyStats bossStats;

    public enum TimerAchievementMode
    {
        /// <summary>Unlock when boss is killed within the time limit.</summary>
        FasterThan,
        /// <summary>Unlock as soon as fight time exceeds the limit (e.g. "not defeated in 15s").</summary>
        SlowerThan
    }

    [Tooltip("Faster Than = unlock when boss is killed within the limit. Slower Than = unlock as soon as fight time exceeds the limit.")]
    [SerializeField] private TimerAchievementMode mode = TimerAchievementMode.FasterThan;
    [Header("Time Limit")]
    [Tooltip("Faster Than: time in seconds within which the boss must be killed. Slower Than: time in seconds the fight must exceed to unlock instantly.")]
    [SerializeField] private float targetTimeLimitSeconds = 60f;

    [Header("Events")]
    [Tooltip("Faster Than: invoked when boss is killed within the time limit. Slower Than: invoked as soon as fight time exceeds the limit.")]
    [SerializeField] private UnityEvent[] onTimeLimitAchieved = new UnityEvent[0];

    [Header("Debug")]
    [SerializeField] private bool showDebugLog = false;

    private float elapsedTime;
    private bool fightActive;
    private bool hasTriggeredAchievement;

    private void Update()
    {
        // Start timer when BossTrigger is enabled (boss awake / fight signal)
        if (bossTrigger != null && bossTrigger.enabled && !fightActive && bossStats != null && !bossStats.IsKilled)
        {
            BeginBossFight();
        }

        if (!fightActive)
            return;

        // Only count time while combat is in its normal state
        if (CombatManager.instance != null && CombatManager.instance.currentState == CombatManager.GameState.Gameplay)
        {
            elapsedTime += Time.deltaTime;
        }

        // Slower Than: unlock as soon as we exceed the limit, regardless of boss kill
        if (mode == TimerAchievementMode.SlowerThan && !hasTriggeredAchievement && elapsedTime > targetTimeLimitSeconds)
        {
            TriggerAchievement();
            // The return skips the kill check for this frame only; the fight keeps running until
            // the boss dies.
            return;
        }

        // A destroyed EnemyStats compares equal to null, which ends timing with no result.
        if (bossStats == null)
        {
            fightActive = false;
            if (showDebugLog)
                Debug.Log("[BossFightTimerAchievement] Boss reference lost (destroyed?). Stopping timer.", this);
            return;
        }

        if (bossStats.IsKilled)
        {
            OnBossKilled();
        }
    }

    /// <summary>Call when the boss fight begins, or enable the BossTrigger on the boss to signal the start. Timer runs until boss is killed (or until limit exceeded in SlowerThan mode). Does nothing if Boss Stats is not assigned.</summary>
    public void BeginBossFight()
    {
        if (bossStats == null)
        {
            if (showDebugLog)
                Debug.LogWarning("[BossFightTimerAchievement] BeginBossFight called but bossStats is not assigned.", this);
            return;
        }
        fightActive = true;
        // Restarting resets both the clock and the unlock flag, so one component can award once
        // per fight.
        elapsedTime = 0f;
        hasTriggeredAchievement = false;

        if (showDebugLog)
            Debug.Log($"[BossFightTimerAchievement] Boss fight started. Mode: {mode}, target time: {targetTimeLimitSeconds}s", this);
    }

    private void OnBossKilled()
    {
        fightActive = false;

        if (mode == TimerAchievementMode.FasterThan)
        {
            // Faster Than is inclusive: a kill at exactly 60.0 seconds with a 60 second limit
            // still counts.
            bool withinLimit = elapsedTime <= targetTimeLimitSeconds;
            if (showDebugLog)
                Debug.Log($"[BossFightTimerAchievement] Boss killed. Elapsed: {elapsedTime:F2}s, limit: {targetTimeLimitSeconds}s, within limit: {withinLimit}", this);

            if (withinLimit)
                TriggerAchievement();
        }
        // SlowerThan: already triggered when we hit the limit
    }

    private void TriggerAchievement()
    {
        // Guards against double unlocks when both the Slower Than check and a later path reach
        // this method.
        if (hasTriggeredAchievement)
            return;

        hasTriggeredAchievement = true;

        if (showDebugLog)
            Debug.Log($"[BossFightTimerAchievement] Achievement triggered. Elapsed: {elapsedTime:F2}s", this);

        if (onTimeLimitAchieved == null)
            return;

        for (int i = 0; i < onTimeLimitAchieved.Length; i++)
            onTimeLimitAchieved[i]?.Invoke();
    }

    /// <summary>Current elapsed time in the current fight (seconds). Only increases when game is not paused.</summary>
    public float CurrentElapsedTime => fightActive ? elapsedTime : 0f;

    /// <summary>True if a fight is currently being timed.</summary>
    public bool IsFightActive => fightActive;

    /// <summary>Set the boss to track. Useful when the boss instance is known at runtime (e.g. after spawn).</summary>
    public void SetBoss(EnemyStats enemyStats)
    {
        bossStats = enemyStats;
    }
}
