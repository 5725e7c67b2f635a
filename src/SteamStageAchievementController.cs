using UnityEngine;

/// <summary>
/// Optional helper: attach to a GameObject in a combat or stage scene to unlock achievements by API name from code or Unity Events.
/// Intended for per-stage achievements such as final-stage / LB-upgrade tasks.
/// Call UnlockAchievement(string) from Unity Event (e.g. On Victory, On LB Unlocked) or from other scripts.
/// Achievement names must match those in Steamworks (Stats & Achievements).
/// </summary>
public class SteamStageAchievementController : MonoBehaviour
{
    private static SteamStageAchievementController s_instance;

    public static SteamStageAchievementController Instance => s_instance;

    private void Awake()
    {
        // A later duplicate leaves the first instance in place; its UnlockAchievement calls still
        // work but it is not reachable through Instance.
        if (s_instance != null && s_instance != this)
        {
            Debug.LogWarning("[SteamStageAchievementController] Multiple instances; using first.");
            return;
        }
        s_instance = this;
    }

    private void OnDestroy()
    {
        // Only the registered instance clears the static, so destroying a duplicate keeps the
        // first one reachable.
        if (s_instance == this)
            s_instance = null;
    }

    /// <summary>
    /// Unlock an achievement by its Steam achievement name (API name, e.g. "ACH_FIRST_WIN").
    /// </summary>
    public void UnlockAchievement(string achievementApiName)
    {
        SteamStageAchievements.Unlock(achievementApiName);
    }

    /// <summary>
    /// Unlock an achievement by name; if already unlocked, does nothing (no duplicate call).
    /// </summary>
    public void UnlockAchievementIfLocked(string achievementApiName)
    {
        SteamStageAchievements.UnlockIfLocked(achievementApiName);
    }
}

/// <summary>
/// Static helper for unlocking Steam achievements from code (e.g. combat, final stage).
/// </summary>
public static class SteamStageAchievements
{
    /// <summary>
    /// Unlock an achievement by its Steam API name (e.g. "ACH_FIRST_WIN").
    /// </summary>
    public static bool Unlock(string achievementApiName)
    {
        // Null or empty names return false without touching SteamAchievements.
        if (string.IsNullOrEmpty(achievementApiName))
            return false;
        return SteamAchievements.Unlock(achievementApiName);
    }

    /// <summary>
    /// Unlock only if that achievement is not already unlocked.
    /// </summary>
    public static bool UnlockIfLocked(string achievementApiName)
    {
        if (string.IsNullOrEmpty(achievementApiName))
            return false;
        // Returns false both when already unlocked and on an empty name, so false does not tell
        // the two apart.
        if (SteamAchievements.IsUnlocked(achievementApiName))
            return false;
        return SteamAchievements.Unlock(achievementApiName);
    }
}
