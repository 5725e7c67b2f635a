/*
 * Narrows a list of character entries to those the player has unlocked and that are not on the
 * asset's blacklist, then logs what was kept and dropped. ApplyFilter reads the unlocked ids from
 * the player data and filters with LINQ. It then passes the original, filtered and unlocked lists
 * to LogFilterResults, which prints nothing unless debug logs are on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "CharacterPoolFilter", menuName = "Rogue/Character Pool Filter")]
public class CharacterPoolFilter : ScriptableObject
{
    [Header("Filter Settings")]
    [SerializeField] private bool enableFilter = true;
    [Tooltip("Characters that should never appear in the pool, regardless of unlock status")]
    [SerializeField] private List<string> blacklistedCharacterIds = new List<string>();
    
    [Header("Debug Settings")]
    [SerializeField] private bool enableDebugLogs = true;

    /// <summary>
    /// Both branches return a new list that keeps the original order, so callers can change the
    /// result without altering originalPool.
    /// </summary>
    public List<RogueCharacterPool.CharacterEntry> ApplyFilter(
        List<RogueCharacterPool.CharacterEntry> originalPool, 
        PlayerDataHolder playerData)
    {
        if (!enableFilter)
        {
            if (enableDebugLogs)
                Debug.Log("📋 Character filtering is disabled. Returning original pool.");
            return new List<RogueCharacterPool.CharacterEntry>(originalPool);
        }

        if (enableDebugLogs)
            Debug.Log("📋 Starting character pool filtering process...");

        var unlockedCharacters = playerData.GetCharacters();
        // An entry is kept only if its id is unlocked and not blacklisted. For example, pool A, B,
        // C with unlocked A, C and blacklist C leaves just A. Duplicate entries are kept as many
        // times as they appear.
        var filteredPool = originalPool
            .Where(character =>
                unlockedCharacters.Contains(character.characterId) &&
                !blacklistedCharacterIds.Contains(character.characterId))
            .ToList();

        LogFilterResults(originalPool, filteredPool, unlockedCharacters);
        return filteredPool;
    }

    private void LogFilterResults(
        List<RogueCharacterPool.CharacterEntry> originalPool,
        List<RogueCharacterPool.CharacterEntry> filteredPool,
        List<string> unlockedCharacters)
    {
        if (!enableDebugLogs) return;

        Debug.Log($"🎮 Available Characters in PlayerDataHolder: {string.Join(", ", unlockedCharacters)}");
        Debug.Log($"🚫 Blacklisted Characters: {string.Join(", ", blacklistedCharacterIds)}");
        Debug.Log($"📚 Original Pool Size: {originalPool.Count}");
        Debug.Log($"✨ Filtered Pool Size: {filteredPool.Count}");
        
        Debug.Log("🎯 Filtered Character Pool Contains:");
        foreach (var character in filteredPool)
        {
            Debug.Log($"- {character.characterId}");
        }

        if (blacklistedCharacterIds.Count > 0)
        {
            Debug.Log("⛔ Excluded Characters:");
            foreach (var character in originalPool)
            {
                // The blacklist is tested first, so an id that is both blacklisted and not
                // unlocked is reported as blacklisted. Dropped entries are printed only when the
                // blacklist has at least one id.
                if (blacklistedCharacterIds.Contains(character.characterId))
                {
                    Debug.Log($"- {character.characterId} (blacklisted)");
                }
                else if (!unlockedCharacters.Contains(character.characterId))
                {
                    Debug.Log($"- {character.characterId} (not unlocked)");
                }
            }
        }
    }
}
