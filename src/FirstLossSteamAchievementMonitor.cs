/*
 * While enabled, listens to WinCondition's static lose event and requests the first-loss
 * achievement through SteamStageAchievements.UnlockIfLocked each time it fires.
 */
using UnityEngine;

/// <summary>
/// Unlocks a Steam achievement when WinCondition raises OnLoseTriggered.
/// </summary>
public class FirstLossSteamAchievementMonitor : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Steamworks achievement API name. Default: global first-loss id.")]
    private string achievementApiName = SteamAchievementIds.ProgressFirstLose;

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the Inspector; it restores the
    /// default id.
    /// </summary>
    private void Reset()
    {
        achievementApiName = SteamAchievementIds.ProgressFirstLose;
    }

    private void OnEnable()
    {
        WinCondition.OnLoseTriggered += HandleLose;
    }

    private void OnDisable()
    {
        WinCondition.OnLoseTriggered -= HandleLose;
    }

    private void HandleLose()
    {
        SteamStageAchievements.UnlockIfLocked(
            string.IsNullOrEmpty(achievementApiName) ? SteamAchievementIds.ProgressFirstLose : achievementApiName);
    }
}
