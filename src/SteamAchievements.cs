using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Steam achievement unlock wrapper.
/// Without Steamworks it unlocks nothing; Unlock logs each request.
/// </summary>
public static class SteamAchievements
{
    /// <summary>True when Steam callbacks for StatsAndAchievements are ready (required before unlock).</summary>
    public static bool StatsReady => false;

    /// <summary>Request current user stats/achievements from Steam. No-op.</summary>
    public static void RequestStats()
    {
    }

    /// <summary>
    /// Unlock an achievement by its API Name. Without Steamworks (dev) it only logs the request.
    /// </summary>
    public static bool Unlock(string achievementApiName)
    {
        // Always false: no unlock happens and callers get no success; the request is only logged.
        Debug.Log($"[SteamAchievements] Unlock {achievementApiName} requested; Steamworks is not available, nothing is unlocked.");
        return false;
    }

    /// <summary>Returns true if the achievement is already unlocked for the current user (cached). No-op when Steamworks is not installed.</summary>
    public static bool IsUnlocked(string achievementApiName)
    {
        // Always false, so callers' already-unlocked checks never short-circuit.
        return false;
    }

    /// <summary>Clear an achievement so it can be unlocked again. No-op when Steamworks is not installed.</summary>
    public static bool Clear(string achievementApiName)
    {
        return false;
    }

    /// <summary>
    /// Clear all given achievements. Returns count of successfully cleared (API returned true).
    /// Uses same API as Clear(). No-op when Steamworks is not installed.
    /// </summary>
    public static int ClearAll(IEnumerable<string> achievementApiNames)
    {
        // Always 0 whatever the list is; the names are not enumerated.
        int count = 0;
        return count;
    }

    /// <summary>Get the achievement display name from Steam. Returns empty when Steamworks is unavailable.</summary>
    public static string GetAchievementDisplayName(string achievementApiName)
    {
        // Returns an empty string, never null, so callers can use it without null checks.
        return "";
    }

    /// <summary>Get the achievement description from Steam. Requires Steamworks; returns empty if unavailable.</summary>
    public static string GetAchievementDisplayDescription(string achievementApiName)
    {
        return "";
    }
}
