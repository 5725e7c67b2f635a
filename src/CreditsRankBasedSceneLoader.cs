using System.Collections.Generic;
using UnityEngine;
using Naninovel;

/// <summary>
/// Loads different scenes or Naninovel scripts based on the top-ranked character from FinalCharacterRanking.
/// Attach this to a button that already has GameManager fade-and-load functionality attached.
/// </summary>
public class CreditsRankBasedSceneLoader : MonoBehaviour
{
    [System.Serializable]
    public class CharacterSceneMapping
    {
        [Tooltip("Character key (e.g., 'Joey', 'Alith', 'Shurah', etc.)")]
        public string characterKey;
        
        [Tooltip("Scene name or Naninovel script name to load (e.g., 'Title' or 'EndingScene.nani')")]
        public string sceneName;
    }
    
    [Header("Character Rank to Scene Mapping")]
    [SerializeField]
    [Tooltip("Maps character keys to scene names. The top-ranked character will determine which scene loads.")]
    private List<CharacterSceneMapping> characterSceneMappings = new List<CharacterSceneMapping>();
    
    [Header("Fallback Settings")]
    [SerializeField]
    [Tooltip("Scene to load if no mapping is found for the top-ranked character, or if rankings are unavailable.")]
    private string fallbackScene = "Title";
    
    [SerializeField]
    [Tooltip("If true, uses SafeChangeSceneWithScriptAndFade for Naninovel scripts (scenes ending in .nani), otherwise uses SafeChangeSceneWithFade.")]
    private bool supportNaninovelScripts = true;
    
    [Header("Debug")]
    [SerializeField]
    [Tooltip("Enable debug logging for this component.")]
    private bool enableDebugLogs = true;
    
    /// <summary>
    /// Set once and never reset, so each component instance loads a scene at most once.
    /// </summary>
    private bool hasLoadedScene = false;
    
    /// <summary>
    /// Gets the top-ranked character key from FinalCharacterRanking.
    /// First checks the static temporary variable for 1st place character, then falls back to rankings or PlayerDataHolder.
    /// </summary>
    /// <returns>Top-ranked character key, or null if not found.</returns>
    private string GetTopRankedCharacter()
    {
        // First, check the temporary 1st place variable (most efficient)
        if (!string.IsNullOrEmpty(FinalCharacterRanking.TemporaryRank1CharacterKey))
        {
            // The static key takes priority over any FinalCharacterRanking in the scene or saved
            // data, even if that key is stale.
            return FinalCharacterRanking.TemporaryRank1CharacterKey;
        }
        
        // Fallback: Try to find FinalCharacterRanking component to get rankings
        FinalCharacterRanking finalRanking = FindObjectOfType<FinalCharacterRanking>();
        if (finalRanking == null)
        {
            Debug.LogWarning("[CreditsRankBasedSceneLoader] FinalCharacterRanking not found in scene. Trying to get from PlayerDataHolder...");
            
            // Alternative: Get ranking directly from PlayerDataHolder
            if (PlayerDataHolder.Instance != null)
            {
                // Used only when no FinalCharacterRanking component exists; if the component
                // exists but has not calculated, null is returned instead.
                return GetTopRankedCharacterFromPlayerData();
            }
            
            return null;
        }
        
        // Check if rankings are calculated
        if (!finalRanking.RankingsCalculated)
        {
            Debug.LogWarning("[CreditsRankBasedSceneLoader] Rankings have not been calculated yet.");
            return null;
        }
        
        // Get ranked characters
        List<FinalCharacterRanking.CharacterRankingEntry> rankedCharacters = finalRanking.RankedCharacters;
        if (rankedCharacters == null || rankedCharacters.Count == 0)
        {
            Debug.LogWarning("[CreditsRankBasedSceneLoader] No ranked characters found.");
            return null;
        }
        
        // Return the first (highest-ranked) character
        return rankedCharacters[0].CharacterKey;
    }
    
    /// <summary>
    /// Alternative method to get top-ranked character directly from PlayerDataHolder.
    /// Uses the same weighted calculation as FinalCharacterRanking for consistency.
    /// </summary>
    /// <returns>Top-ranked character key, or null if not found.</returns>
    private string GetTopRankedCharacterFromPlayerData()
    {
        if (PlayerDataHolder.Instance == null)
        {
            return null;
        }
        
        List<CharacterRankEntry> characterRanks = PlayerDataHolder.Instance.PlayerData.CharacterRank;
        if (characterRanks == null || characterRanks.Count == 0)
        {
            return null;
        }
        
        // Calculate weighted score for each character (same formula as FinalCharacterRanking)
        // Formula: (Value[0] * 2) + (Value[1] * 3) + (Value[2] * 5)
        string topCharacter = null;
        // Starting at int.MinValue means even a negative score picks a character; on equal scores
        // the earlier entry wins because the comparison is strict.
        int highestScore = int.MinValue;
        
        foreach (CharacterRankEntry entry in characterRanks)
        {
            // Entries with fewer than three values are skipped. Example: values 4, 2, 1 score 4*2
            // + 2*3 + 1*5 = 19.
            if (entry.Values != null && entry.Values.Count >= 3)
            {
                int weightedScore = (entry.Values[0] * 2) + (entry.Values[1] * 3) + (entry.Values[2] * 5);
                if (weightedScore > highestScore)
                {
                    highestScore = weightedScore;
                    topCharacter = entry.Key;
                }
            }
        }
        
        return topCharacter;
    }
    
    /// <summary>
    /// Gets the scene name for a given character key.
    /// Returns null if no mapping is found.
    /// </summary>
    /// <param name="characterKey">Character key to look up.</param>
    /// <returns>Scene name to load.</returns>
    private string GetSceneForCharacter(string characterKey)
    {
        foreach (CharacterSceneMapping mapping in characterSceneMappings)
        {
            // The match is exact and case-sensitive, and the first matching mapping wins if keys
            // repeat.
            if (mapping.characterKey == characterKey)
            {
                return mapping.sceneName;
            }
        }
        return null; // No mapping found
    }
    
    /// <summary>
    /// Loads the specified scene or Naninovel script using GameManager methods.
    /// </summary>
    /// <param name="sceneName">Scene name or Naninovel script name to load.</param>
    private void LoadScene(string sceneName)
    {
        if (hasLoadedScene)
        {
            Debug.LogWarning("[CreditsRankBasedSceneLoader] Scene already loaded, ignoring duplicate request.");
            return;
        }
        
        // The flag is set before validation, so a failed load, such as an empty name or a missing
        // GameManager, still blocks every retry.
        hasLoadedScene = true;
        
        if (string.IsNullOrEmpty(sceneName))
        {
            Debug.LogError("[CreditsRankBasedSceneLoader] Scene name is null or empty. Cannot load scene.");
            return;
        }
        
        // Check if GameManager is available
        if (GameManager.Instance == null)
        {
            Debug.LogError("[CreditsRankBasedSceneLoader] GameManager.Instance is null! Cannot load scene.");
            return;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[CreditsRankBasedSceneLoader] Loading scene: {sceneName}");
        }
        
        // Check if this is a Naninovel script (ends with .nani)
        if (supportNaninovelScripts && sceneName.EndsWith(".nani"))
        {
            GameManager.Instance.SafeChangeSceneWithScriptAndFade(sceneName);
        }
        else
        {
            GameManager.Instance.SafeChangeSceneWithFade(sceneName);
        }
    }
    
    /// <summary>
    /// Main method to load the appropriate scene based on the top-ranked character.
    /// This should be called by the button's onClick event.
    /// </summary>
    public void LoadRankBasedScene()
    {
        if (hasLoadedScene)
        {
            Debug.LogWarning("[CreditsRankBasedSceneLoader] Scene already loaded, ignoring manual trigger.");
            return;
        }
        
        // Get the top-ranked character
        string topCharacter = GetTopRankedCharacter();
        
        string sceneNameToLoad;
        
        if (!string.IsNullOrEmpty(topCharacter))
        {
            // Try to get scene name from character mapping, otherwise use fallback
            sceneNameToLoad = GetSceneForCharacter(topCharacter) ?? fallbackScene;
        }
        else
        {
            // No character found, use fallback
            sceneNameToLoad = fallbackScene;
        }
        
        // Load the determined scene
        LoadScene(sceneNameToLoad);
    }
}
