/// <summary>
/// Steam Stat API achievement IDs (must match Steamworks "API Name" on each achievement).
/// Add new codes here when you create new achievements on the backend.
/// </summary>
public static class SteamAchievementIds
{
    /// <summary>
    /// Kept as a const so monitors can use it as a field default.
    /// </summary>
    public const string ProgressFirstLose = "ProgressFirstLose";

    /// <summary>All achievement API names for the debug Clear All trigger. Add new IDs here too.</summary>
    public static readonly string[] All = new[]
    {
        // Progression
        "Progress01",
        "Progress02",
        "Progress03",
        "Progress04",
        "Progress05",
        "ProgressShuStory",
        "ProgressAliStory",
        "ProgressJezStory",
        "ProgressBoStory",
        "ProgressShanniStory",
        "ProgressKiriStory",
        "ProgressVoidLose",
        ProgressFirstLose,
        "ProgressShuEnding",
        "ProgressAliEnding",
        "ProgressJezEnding",
        "ProgressBoEnding",
        "ProgressShanniEnding",
        "ProgressKiriEnding",
        // Shop
        "Shop01", "Shop02", "Shop03", "Shop04", "Shop05", "Shop06",
        // Powerup
        "PowerupShu", "PowerupAli", "PowerupJez", "PowerupBo", "PowerupShanni", "PowerupKiri",
        // Stage (per-stage achievements)
        "Stage01", "Stage02", "Stage03", "Stage04", "Stage05",
        "Stage06", "Stage07", "Stage08", "Stage09", "Stage10", "Stage11", "Stage12", "Stage13",
        // Combat quality (CombatAchievementMonitor)
        "StageUnder2Min",
        "SingleHit4000",
        "WinAtTimeOver",
    };
}
