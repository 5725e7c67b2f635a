using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Maps each character that can be rank 1 to a Steam achievement. When the final stage has picked a rank-1 character
/// (FinalCharacterRanking cached rank 1), call CacheCurrentRank1() to store it, then UnlockAchievementForCachedRank1() to unlock that character's achievement.
/// Configure the list: one entry per character (CharacterKey + AchievementApiName). Attach to a GameObject (e.g. MainMenu or persistent).
/// </summary>
[System.Serializable]
public class FinalStageAchievementRule
{
    [Tooltip("Character key that is rank 1 (e.g. O, M). Must match FinalCharacterRanking keys.")]
    public string CharacterKey;
    [Tooltip("Steam achievement API name to unlock when this character is cached as rank 1 (e.g. ACH_FINAL_RANK_O).")]
    public string AchievementApiName;
}

public class SteamFinalStageAchievementManager : MonoBehaviour
{
    [Header("Character → Achievement mapping")]
    [SerializeField]
    [Tooltip("One entry per character that can be rank 1. When cached rank 1 matches CharacterKey, AchievementApiName is unlocked.")]
    private List<FinalStageAchievementRule> characterToAchievement = new List<FinalStageAchievementRule>();

    /// <summary>
    /// Character key currently cached as rank 1 (from final stage). Empty until CacheCurrentRank1() or FinalCharacterRanking has run.
    /// </summary>
    public string CachedRank1CharacterKey => _cachedRank1CharacterKey;

    private string _cachedRank1CharacterKey;

    private void OnEnable()
    {
        FinalCharacterRanking.OnTemporaryRank1Set += OnTemporaryRank1Set;
    }

    private void OnDisable()
    {
        FinalCharacterRanking.OnTemporaryRank1Set -= OnTemporaryRank1Set;
    }

    private void Start()
    {
        // Start only fills the cache when no event arrived earlier, so a key set by
        // OnTemporaryRank1Set between OnEnable and Start is kept.
        if (string.IsNullOrEmpty(_cachedRank1CharacterKey) && !string.IsNullOrEmpty(FinalCharacterRanking.TemporaryRank1CharacterKey))
            _cachedRank1CharacterKey = FinalCharacterRanking.TemporaryRank1CharacterKey;
    }

    /// <summary>
    /// Each event overwrites the cache, so the last rank-1 key reported wins.
    /// </summary>
    private void OnTemporaryRank1Set(string characterKey)
    {
        _cachedRank1CharacterKey = characterKey;
    }

    /// <summary>
    /// Call after FinalCharacterRanking has run (e.g. at end of final stage) so the rank-1 character is cached.
    /// </summary>
    public void CacheCurrentRank1()
    {
        // Overwrites unconditionally, so an empty static key clears a key cached earlier.
        _cachedRank1CharacterKey = FinalCharacterRanking.TemporaryRank1CharacterKey;
    }


    /// <summary>
    /// Unlocks the Steam achievement for the currently cached rank-1 character (if any mapping exists and not already unlocked).
    /// </summary>
    public bool UnlockAchievementForCachedRank1()
    {
        // Null and empty keys both count as nothing cached; the warning is logged and false is
        // returned.
        if (string.IsNullOrEmpty(_cachedRank1CharacterKey))
        {
            Debug.LogWarning("[SteamFinalStageAchievementManager] No cached rank 1 character; call after FinalCharacterRanking has run or call CacheCurrentRank1().");
            return false;
        }

        string achievementApiName = GetAchievementApiNameForCharacter(_cachedRank1CharacterKey);
        if (string.IsNullOrEmpty(achievementApiName))
        {
            Debug.LogWarning($"[SteamFinalStageAchievementManager] No achievement mapping for character '{_cachedRank1CharacterKey}'.");
            return false;
        }

        // Already-unlocked checks are left to SteamStageAchievements.Unlock, which only rejects an
        // empty name.
        return SteamStageAchievements.Unlock(achievementApiName);
    }

    private string GetAchievementApiNameForCharacter(string characterKey)
    {
        if (characterKey == null || characterToAchievement == null)
            return null;
        foreach (FinalStageAchievementRule rule in characterToAchievement)
        {
            // Keys compare ignoring case, and the first matching rule wins when keys repeat.
            if (rule != null && string.Equals(rule.CharacterKey, characterKey, System.StringComparison.OrdinalIgnoreCase))
                return rule.AchievementApiName;
        }
        return null;
    }
}
