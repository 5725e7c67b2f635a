using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Ranks characters from their characterRank scores.
/// Each character has a CharacterKey and Values list where:
/// - Values[0] = damage taken
/// - Values[1] = hits taken
/// - Values[2] = hits dealt
/// </summary>
public class FinalCharacterRanking : MonoBehaviour
{
    /// <summary>
    /// Serializable so the computed list shows in the inspector.
    /// </summary>
    [System.Serializable]
    public class CharacterRankingEntry
    {
        public string CharacterKey;
        public int TotalPoints;
        
        public CharacterRankingEntry(string key, int points)
        {
            CharacterKey = key;
            TotalPoints = points;
        }
    }
    
    [Header("Calculated Rankings")]
    [SerializeField] private List<CharacterRankingEntry> rankedCharacters = new List<CharacterRankingEntry>();

    public List<CharacterRankingEntry> RankedCharacters => rankedCharacters;
    public bool RankingsCalculated { get; private set; } = false;
    public static string TemporaryRank1CharacterKey { get; private set; } = null;

    public static event System.Action<string> OnTemporaryRank1Set;

    private void Awake()
    {
        // Runs in Awake, so PlayerDataHolder and CharacterSelector must already exist; otherwise
        // rankings stay empty and RankingsCalculated stays false with no retry.
        CalculateRankings();
    }

    /// <summary>
    /// Calculate rankings from PlayerDataHolder's CharacterRank.
    /// Formula: (Values[2] × 5) + (Values[1] × 3) + (Values[0] × 2)
    /// </summary>
    private void CalculateRankings()
    {
        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogError("[FinalCharacterRanking] PlayerDataHolder.Instance is null! Cannot calculate rankings.");
            return;
        }

        List<CharacterRankEntry> characterRanks = PlayerDataHolder.Instance.PlayerData.CharacterRank;
        
        if (characterRanks == null || characterRanks.Count == 0)
        {
            Debug.LogWarning("[FinalCharacterRanking] No CharacterRank data found in PlayerDataHolder.");
            return;
        }

        List<CharacterRankingEntry> entries = new List<CharacterRankingEntry>();

        // Calculate points for each character
        foreach (CharacterRankEntry entry in characterRanks)
        {
            // Values list structure: [damageTaken, hitsTaken, hitsDealt]
            if (entry.Values == null || entry.Values.Count < 3)
            {
                Debug.LogWarning($"[FinalCharacterRanking] Character {entry.Key} has invalid Values. Expected 3 values, got {entry.Values?.Count ?? 0}.");
                continue;
            }

            // Formula: (hitsDealt × 5) + (hitsTaken × 3) + (damageTaken × 2)
            int totalPoints = (entry.Values[0] * 2) + (entry.Values[1] * 3) + (entry.Values[2] * 5);
            
            entries.Add(new CharacterRankingEntry(entry.Key, totalPoints));
        }

        // Sort by total points descending
        rankedCharacters = entries.OrderByDescending(r => r.TotalPoints).ToList();

        // Promotion happens after sorting, so the chosen character is first regardless of points
        // and the rest stay sorted.
        PromoteChosenCharacterToFirst();

        // Set even on an empty list so listeners receive null rather than a stale key.
        TemporaryRank1CharacterKey = rankedCharacters.Count > 0 ? rankedCharacters[0].CharacterKey : null;
        OnTemporaryRank1Set?.Invoke(TemporaryRank1CharacterKey);

        RankingsCalculated = true;

        Debug.Log($"[FinalCharacterRanking] Calculated rankings for {rankedCharacters.Count} characters:");
        for (int i = 0; i < rankedCharacters.Count; i++)
        {
            Debug.Log($"  {i + 1}. {rankedCharacters[i].CharacterKey}: {rankedCharacters[i].TotalPoints} points");
        }
    }

    /// <summary>
    /// Moves the character picked on the character select screen to the first rank.
    /// </summary>
    private void PromoteChosenCharacterToFirst()
    {
        if (CharacterSelector.instance == null || CharacterSelector.instance.selectedCharacter == null)
        {
            return;
        }

        string fullUpgradeId = CharacterSelector.instance.selectedCharacter.upgradeId;
        if (string.IsNullOrEmpty(fullUpgradeId))
        {
            return;
        }

        // CharacterRank is keyed by the first letter of the upgradeId, so reduce it
        // before the lookup.
        string rankKey = fullUpgradeId.Length > 0 ? fullUpgradeId.Substring(0, 1) : fullUpgradeId;

        int chosenIndex = rankedCharacters.FindIndex(r => r.CharacterKey == rankKey);
        // Index 0 means already first and -1 means absent; both need no move.
        if (chosenIndex <= 0)
        {
            return;
        }

        CharacterRankingEntry chosen = rankedCharacters[chosenIndex];
        rankedCharacters.RemoveAt(chosenIndex);
        rankedCharacters.Insert(0, chosen);

        Debug.Log($"[FinalCharacterRanking] Promoted character select choice '{rankKey}' to first rank.");
    }

    /// <summary>
    /// Get the rank position (1-indexed) of a specific character.
    /// Returns -1 if character not found.
    /// </summary>
    public int GetCharacterRank(string characterKey)
    {
        for (int i = 0; i < rankedCharacters.Count; i++)
        {
            if (rankedCharacters[i].CharacterKey == characterKey)
            {
                // Ranks reflect the promoted order, so rank 1 may not hold the highest points.
                return i + 1; // 1-indexed
            }
        }
        return -1; // Not found
    }

    /// <summary>
    /// Get the points for a specific character.
    /// </summary>
    public int GetCharacterPoints(string characterKey)
    {
        CharacterRankingEntry entry = rankedCharacters.FirstOrDefault(r => r.CharacterKey == characterKey);
        // -1 also means not found when points are legitimately negative, so callers cannot tell
        // these apart.
        return entry != null ? entry.TotalPoints : -1; // -1 = not found
    }
}
