using UnityEngine;

/// <summary>
/// Stage achievement trigger: if the player uses LB (character rank tap swap) with a specific character,
/// this unlocks another achievement. The allowed character for the stage is configurable in the Inspector
/// (e.g. from CharacterScriptableObject.CharacterId); LB with any other character unlocks the achievement.
/// Uses the same logic as the character popup swap (CharacterRankTracker.OnRankUpdateStored with index 2).
/// </summary>
public class StageLBCharacterAchievementTrigger : MonoBehaviour
{
    [Tooltip("Character ID that is allowed for this stage (e.g. from CharacterScriptableObject.CharacterId). Only LB triggers for other characters will count toward the achievement.")]
    [SerializeField] private string allowedCharacterId = "";

    [Tooltip("Steam achievement API name to unlock when the player triggers LB with a character other than the allowed one. Must match Steamworks Stats & Achievements.")]
    [SerializeField] private string achievementApiName = "";

    /// <summary>
    /// The rank update index that stands for an LB swap.
    /// </summary>
    private const int LB_SWAP_RANK_INDEX = 2; // Left Bumper

    private void OnEnable()
    {
        // Subscribes only if the tracker already exists; one created later is never hooked up.
        if (CharacterRankTracker.Instance != null)
            CharacterRankTracker.Instance.OnRankUpdateStored += OnRankUpdateStored;
    }

    private void OnDisable()
    {
        if (CharacterRankTracker.Instance != null)
            CharacterRankTracker.Instance.OnRankUpdateStored -= OnRankUpdateStored;
    }

    private void OnRankUpdateStored(string characterId, int rankAmount, int index)
    {
        if (index != LB_SWAP_RANK_INDEX)
            return;
        if (string.IsNullOrEmpty(achievementApiName))
            return;
        if (SteamAchievements.IsUnlocked(achievementApiName))
            return;
        // With no allowed character configured, nothing unlocks, rather than every character
        // counting.
        if (string.IsNullOrEmpty(allowedCharacterId))
            return; // no allowed character configured, nothing to trigger

        // Player LB'd with a character that is NOT the allowed one → unlock
        if (string.Equals(characterId, allowedCharacterId, System.StringComparison.OrdinalIgnoreCase))
            return;

        SteamAchievements.Unlock(achievementApiName);
    }


}
