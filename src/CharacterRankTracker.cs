using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static singleton object that persists between scenes.
/// Scripts can add additional numbers based on user settings in any scene.
/// FinalizeRankUpdates() should be called by other objects when a level ends,
/// player returns to main menu, or player game overs, to write changes into PlayerDataHolder.
/// </summary>
public class CharacterRankTracker : MonoBehaviour
{
    // Singleton instance
    public static CharacterRankTracker Instance { get; private set; }
    
    // Dictionary to store temporary rank updates
    // Key: character ID, Value: Dictionary of index -> rank amount to add
    private Dictionary<string, Dictionary<int, int>> tempRankUpdates = new Dictionary<string, Dictionary<int, int>>();
    
    // Events for rank update handling
    public System.Action<string, int, int> OnRankUpdateStored; // characterId, rankAmount, index
    public System.Action OnRankUpdatesFinalized;
    
    void Awake()
    {
        // Only the first instance to wake becomes the singleton; any later copy, such as one
        // brought in when a scene holding this object reloads, destroys itself so pending updates
        // are never split across two dictionaries.
        if (Instance == null)
        {
            Instance = this;
            // Without this the pending updates would be lost on the next scene load, before
            // FinalizeRankUpdates could write them out.
            DontDestroyOnLoad(gameObject);
            Debug.Log("[CharacterRankTracker] Initialized as persistent singleton");
        }
        else
        {
            Debug.LogWarning("[CharacterRankTracker] Duplicate instance destroyed");
            // Destroys the whole GameObject, not just this component, so nothing else should share
            // a GameObject with a duplicate tracker.
            Destroy(gameObject);
        }
    }
    
    /// <summary>
    /// Stores a rank update temporarily (does not modify PlayerDataHolder yet)
    /// Multiple calls with the same characterId and index will accumulate
    /// </summary>
    /// <param name="characterId">Character identifier</param>
    /// <param name="rankAmount">Amount to add to the rank</param>
    /// <param name="index">Rank index (0, 1, or 2)</param>
    public void StoreRankUpdate(string characterId, int rankAmount, int index = 0)
    {
        // Validate input parameters
        if (string.IsNullOrEmpty(characterId))
        {
            Debug.LogWarning("[CharacterRankTracker] Cannot store rank update: characterId is null or empty");
            return;
        }
        
        // Ensure temp rank updates exist for this character
        if (!tempRankUpdates.ContainsKey(characterId))
            {
                // Each character gets its own index map the first time it is seen; the index is
                // not range-checked, so any int, including negative values, becomes a key.
                tempRankUpdates[characterId] = new Dictionary<int, int>();
            }
        
        // Ensure index exists for this character
        if (!tempRankUpdates[characterId].ContainsKey(index))
            {
                // Seeding with zero lets the += below accumulate; for example, two calls of +1 at
                // index 0 leave a total of 2.
                tempRankUpdates[characterId][index] = 0;
        }
        
        // Add to the existing temporary rank update (accumulate)
        tempRankUpdates[characterId][index] += rankAmount;
        
        // The amount is not checked, so a negative or zero rankAmount is stored as given and
        // creates the entry anyway; sums can overflow int without error.
        Debug.Log($"[CharacterRankTracker] Stored rank update for {characterId}: +{rankAmount} at index {index} (Total at index: {tempRankUpdates[characterId][index]})");
        
        // Trigger event
        OnRankUpdateStored?.Invoke(characterId, rankAmount, index);
    }
    
    /// <summary>
    /// Stores multiple rank updates for a character selector selection
    /// </summary>
    /// <param name="characterId">Selected character ID</param>
    public void StoreCharacterSelectorUpdate(string characterId)
    {
        // A character selector pick adds +1 at index 0 and +1 at index 1, and raises
        // OnRankUpdateStored once per call.
        StoreRankUpdate(characterId, 1, 0);
        StoreRankUpdate(characterId, 1, 1);
        // No change to the third number as specified
        
        Debug.Log($"[CharacterRankTracker] CharacterSelector update stored for {characterId}: +1 to first and second numbers");
    }
    
    /// <summary>
    /// Stores rank update for rogue box counting
    /// </summary>
    /// <param name="characterId">Character ID to give +1 to the first number</param>
    public void StoreRogueBoxUpdate(string characterId)
    {
        StoreRankUpdate(characterId, 1, 0);
        
        Debug.Log($"[CharacterRankTracker] RogueBox update stored for {characterId}: +1 to first number only");
    }
    
    /// <summary>
    /// Stores rank update for L&B swap counting
    /// </summary>
    /// <param name="characterId">Character ID to give +1 to the third number</param>
    public void StoreLBSwapUpdate(string characterId)
    {
        StoreRankUpdate(characterId, 1, 2);
        
        Debug.Log($"[CharacterRankTracker] LBSwap update stored for {characterId}: +1 to third number only");
    }
    
    /// <summary>
    /// Gets all temporary rank updates for a character
    /// </summary>
    /// <param name="characterId">Character ID</param>
    /// <returns>Dictionary of index -> rank amount</returns>
    public Dictionary<int, int> GetCharacterRankUpdates(string characterId)
    {
        // A null or unknown characterId returns null rather than an empty map, so callers must
        // check for it; a null key throws from ContainsKey.
        if (tempRankUpdates.ContainsKey(characterId))
        {
            // Returns a copy so callers cannot change pending totals without going through
            // StoreRankUpdate.
            return new Dictionary<int, int>(tempRankUpdates[characterId]);
        }
        return null;
    }
    
    /// <summary>
    /// Gets all temporary rank updates for all characters
    /// </summary>
    /// <returns>Dictionary of characterId -> (index -> rank amount)</returns>
    public Dictionary<string, Dictionary<int, int>> GetAllRankUpdates()
    {
        Dictionary<string, Dictionary<int, int>> allUpdates = new Dictionary<string, Dictionary<int, int>>();
        foreach (var characterUpdates in tempRankUpdates)
        {
            // Each inner map is copied as well, so the result shares no dictionaries with the
            // tracker.
            allUpdates[characterUpdates.Key] = new Dictionary<int, int>(characterUpdates.Value);
        }
        return allUpdates;
    }
    
    /// <summary>
    /// Checks if there are any pending temporary rank updates
    /// </summary>
    /// <returns>True if there are pending updates</returns>
    public bool HasPendingUpdates()
    {
        return tempRankUpdates.Count > 0;
    }
    
    /// <summary>
    /// Gets the count of characters with pending updates
    /// </summary>
    /// <returns>Number of characters with pending updates</returns>
    public int GetPendingUpdateCount()
    {
        // Counts characters, not indices or points; a character with three indices counts once.
        return tempRankUpdates.Count;
    }
    
    /// <summary>
    /// Finalizes all temporary rank updates and applies them to PlayerDataHolder
    /// This should be called when a level ends, player returns to main menu, or player game overs
    /// </summary>
    public void FinalizeRankUpdates()
    {
        // With nothing pending, PlayerDataHolder is not saved and OnRankUpdatesFinalized is not
        // raised.
        if (tempRankUpdates.Count == 0)
        {
            Debug.Log("[CharacterRankTracker] No rank updates to finalize");
            return;
        }
        
        Debug.Log($"[CharacterRankTracker] Finalizing {tempRankUpdates.Count} character rank updates...");
        
        // Apply all temporary updates to PlayerDataHolder
        foreach (var characterUpdate in tempRankUpdates)
        {
            string characterId = characterUpdate.Key;
            
            foreach (var indexUpdate in characterUpdate.Value)
            {
                int index = indexUpdate.Key;
                int rankAmount = indexUpdate.Value;
                
                // Store in PlayerDataHolder
                if (PlayerDataHolder.Instance != null)
                {
                    // Passes the accumulated total per index, so PlayerDataHolder receives one
                    // call per character and index rather than one per stored point.
                    PlayerDataHolder.Instance.UpdateCharacterRank(characterId, rankAmount, index);
                    Debug.Log($"[CharacterRankTracker] Stored rank update in PlayerDataHolder for {characterId}: +{rankAmount} at index {index}");
                }
                else
                {
                    // Even when PlayerDataHolder is missing, the updates are still cleared below,
                    // so they are lost rather than kept for a later attempt.
                    Debug.LogError($"[CharacterRankTracker] PlayerDataHolder.Instance is null, cannot apply rank updates");
                }
            }
        }
        
        // Save PlayerDataHolder
        if (PlayerDataHolder.Instance != null)
        {
            // Called once after every update has been applied, so the save covers the whole batch.
            PlayerDataHolder.Instance.FinalizeRankUpdates();
            Debug.Log("[CharacterRankTracker] PlayerDataHolder rank updates finalized and saved");
        }
            
        // Clear temporary updates
            tempRankUpdates.Clear();
        Debug.Log($"[CharacterRankTracker] All rank updates finalized and cleared");
        
        // Trigger event
        OnRankUpdatesFinalized?.Invoke();
    }
    
    /// <summary>
    /// Clears all temporary rank updates without storing them in PlayerDataHolder
    /// Use this if you need to cancel pending updates
    /// </summary>
    public void ClearPendingUpdates()
    {
        // Unlike FinalizeRankUpdates, this raises no event, so subscribers are not told the
        // updates were discarded.
        int count = tempRankUpdates.Count;
        tempRankUpdates.Clear();
        Debug.Log($"[CharacterRankTracker] Cleared {count} pending rank updates without applying them");
    }
    
    /// <summary>
    /// Gets a summary of all pending rank updates for debugging
    /// </summary>
    /// <returns>String summary of pending updates</returns>
    public string GetPendingUpdatesSummary()
    {
        if (tempRankUpdates.Count == 0)
        {
            return "No pending rank updates";
        }
        
        System.Text.StringBuilder summary = new System.Text.StringBuilder();
        summary.AppendLine("Pending Rank Updates:");
        
        foreach (var characterUpdate in tempRankUpdates)
        {
            string characterId = characterUpdate.Key;
            var characterRanks = characterUpdate.Value;
            
            summary.AppendLine($"  {characterId}:");
            foreach (var indexUpdate in characterRanks)
            {
                int index = indexUpdate.Key;
                int rankAmount = indexUpdate.Value;
                summary.AppendLine($"    Index {index}: +{rankAmount}");
            }
        }
        
        return summary.ToString();
    }
    
    /// <summary>
    /// Debug method to print all pending rank updates
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public void DebugPrintPendingUpdates()
    {
        // Because of the Conditional attribute, calls to this method are removed from builds
        // without UNITY_EDITOR.
        Debug.Log(GetPendingUpdatesSummary());
    }

}
