using UnityEngine;
using UnityEngine.SceneManagement;

/*
 * Unified combat-quality monitor:
 * - Stage under time (win when elapsed is at or under threshold)
 * - One-hit big damage (enemy hit ≥ threshold)
 * - Win when countdown timer is already at zero (timeout victory)
 * Add one instance on each gameplay scene with CombatManager (or a persistent manager).
 */
public class CombatAchievementMonitor : MonoBehaviour
{
    /// <summary>
    /// Scene names are compared case-insensitively after trimming; empty entries are skipped.
    /// </summary>
    [Header("Scene filter")]
    [Tooltip("Add scene names (as in Build Settings / file name) where this monitor must never unlock achievements, even if criteria are met.")]
    [SerializeField] private string[] scenesThatIgnoreThisMonitor = System.Array.Empty<string>(); // example: "MainMenu"

    /// <summary>
    /// stageUnderTimeSeconds of 120 means a win at 120.0 seconds elapsed still counts.
    /// </summary>
    [Header("Criteria")]
    [Tooltip("Stage completion time under this many seconds to unlock stage-under-time achievement (e.g. 120 = 2 minutes).")]
    [SerializeField] private float stageUnderTimeSeconds = 120f;
    [Tooltip("Single-hit damage at or above this value to unlock big-hit achievement.")]
    [SerializeField] private float singleHitDamageThreshold = 4000f;

    /// <summary>
    /// These strings must match the Steamworks API names and the entries in
    /// SteamAchievementIds.All.
    /// </summary>
    [Header("Achievement API Names (must match Steamworks)")]
    [SerializeField] private string achievementStageUnder2Min = "StageUnder2Min";
    [SerializeField] private string achievementSingleHit4000 = "SingleHit4000";
    [SerializeField] private string achievementWinAtTimeOver = "WinAtTimeOver";

    private void OnEnable()
    {
        // Static events: unsubscribing in OnDisable keeps destroyed monitors from being called.
        WinCondition.OnWinTriggered += OnWinTriggered;
        EnemyStats.OnEnemyTookDamage += OnEnemyTookDamage;
    }

    private void OnDisable()
    {
        WinCondition.OnWinTriggered -= OnWinTriggered;
        EnemyStats.OnEnemyTookDamage -= OnEnemyTookDamage;
    }

    private void OnWinTriggered()
    {
        if (IsCurrentSceneIgnoredByMonitor()) return;
        if (!IsDuringCombat()) return;

        // Stage under time: elapsed time since start when the win triggers.
        Timer timer = HUDManager.Instance != null ? HUDManager.Instance.timer : null;
        // The elapsed-time check only applies while the timer is still active.
        if (timer != null && timer.IsTimerActive)
        {
            float elapsed = timer.ElapsedTimeSinceStart;
            // Elapsed must be above 0, so a win on the very first frame never counts.
            if (elapsed > 0f && elapsed <= stageUnderTimeSeconds)
                TryUnlock(achievementStageUnder2Min);
        }

        // Timeout victory: countdown already at 0 when win triggers (survived full timer).
        if (timer != null && !timer.IsCountingUp && timer.TimeRemaining <= 0f)
            TryUnlock(achievementWinAtTimeOver);
    }

    private void OnEnemyTookDamage(float finalDamage)
    {
        if (IsCurrentSceneIgnoredByMonitor()) return;
        if (!IsDuringCombat()) return;
        // The threshold is inclusive: exactly 4000 damage unlocks.
        if (finalDamage >= singleHitDamageThreshold)
            TryUnlock(achievementSingleHit4000);
    }

    private bool IsCurrentSceneIgnoredByMonitor()
    {
        if (scenesThatIgnoreThisMonitor == null || scenesThatIgnoreThisMonitor.Length == 0)
            return false;

        string current = SceneManager.GetActiveScene().name;
        if (string.IsNullOrEmpty(current))
            return false;

        for (int i = 0; i < scenesThatIgnoreThisMonitor.Length; i++)
        {
            string scene = scenesThatIgnoreThisMonitor[i];
            if (string.IsNullOrEmpty(scene))
                continue;
            if (string.Equals(current, scene.Trim(), System.StringComparison.OrdinalIgnoreCase))
                return true;
        }

        return false;
    }

    private static bool IsDuringCombat()
    {
        if (CombatManager.instance == null)
            return false;
        if (CombatManager.instance.isGameOver)
            return false;

        CombatManager.GameState state = CombatManager.instance.currentState;
        // Only the Gameplay and RogueChoice states count as combat; any other state is ignored.
        return state == CombatManager.GameState.Gameplay || state == CombatManager.GameState.RogueChoice;
    }

    private static void TryUnlock(string achievementApiName)
    {
        if (string.IsNullOrEmpty(achievementApiName))
            return;

        // Skipping already unlocked achievements avoids calling the unlock API again.
        if (SteamAchievements.IsUnlocked(achievementApiName))
            return;

        SteamAchievements.Unlock(achievementApiName);
    }
}
