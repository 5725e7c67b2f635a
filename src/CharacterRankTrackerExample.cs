using UnityEngine;

/// <summary>
/// Example script showing how to use CharacterRankTracker
/// This demonstrates the proper way to store rank updates and finalize them
/// </summary>
public class CharacterRankTrackerExample : MonoBehaviour
{
    [Header("Debug Options")]
    [SerializeField] private bool debugPrintOnStart = true;
    [SerializeField] private bool debugPrintOnUpdate = false;
    
    void Start()
    {
        if (debugPrintOnStart)
        {
            Debug.Log("[CharacterRankTrackerExample] CharacterRankTracker initialized");
        }
        
        // Subscribe to events
        if (CharacterRankTracker.Instance != null)
        {
            // The subscription happens only if the tracker already exists by Start; a tracker
            // created later is never subscribed to.
            CharacterRankTracker.Instance.OnRankUpdateStored += OnRankUpdateStored;
            CharacterRankTracker.Instance.OnRankUpdatesFinalized += OnRankUpdatesFinalized;
        }
    }
    
    void Update()
    {
        // Debug input to finalize rank updates (simulate level completion)
        if (debugPrintOnUpdate && CharacterRankTracker.Instance != null)
        {
            // Press F2 to finalize rank updates (simulate level completion)
            if (Input.GetKeyDown(KeyCode.F2))
            {
                // The F2 and F3 keys work only while debugPrintOnUpdate is enabled.
                FinalizeRankUpdates();
            }
            
            // Press F3 to clear pending updates
            if (Input.GetKeyDown(KeyCode.F3))
            {
                CharacterRankTracker.Instance.ClearPendingUpdates();
                Debug.Log("[CharacterRankTrackerExample] Cleared all pending rank updates");
            }
        }
    }
    
    void OnDestroy()
    {
        // Unsubscribe from events
        if (CharacterRankTracker.Instance != null)
        {
            // Removes the handlers so the persistent tracker does not keep invoking a destroyed
            // component.
            CharacterRankTracker.Instance.OnRankUpdateStored -= OnRankUpdateStored;
            CharacterRankTracker.Instance.OnRankUpdatesFinalized -= OnRankUpdatesFinalized;
        }
    }
    
    /// <summary>
    /// Example method to finalize rank updates when a level ends
    /// Call this method when:
    /// - A level is completed
    /// - Player returns to main menu
    /// - Player game overs
    /// </summary>
    public void FinalizeRankUpdates()
    {
        if (CharacterRankTracker.Instance != null)
        {
            // The check avoids the tracker's own log; FinalizeRankUpdates would return early
            // anyway when nothing is pending.
            if (CharacterRankTracker.Instance.HasPendingUpdates())
            {
                Debug.Log($"[CharacterRankTrackerExample] Finalizing {CharacterRankTracker.Instance.GetPendingUpdateCount()} character rank updates...");
                CharacterRankTracker.Instance.FinalizeRankUpdates();
            }
            else
            {
                Debug.Log("[CharacterRankTrackerExample] No pending rank updates to finalize");
            }
        }
        else
        {
            Debug.LogError("[CharacterRankTrackerExample] CharacterRankTracker.Instance is null");
        }
    }
    
    /// <summary>
    /// Example method to call when level is completed
    /// </summary>
    public void OnLevelCompleted()
    {
        Debug.Log("[CharacterRankTrackerExample] Level completed, finalizing character rank updates...");
        FinalizeRankUpdates();
    }
    
    /// <summary>
    /// Example method to call when returning to main menu
    /// </summary>
    public void OnReturnToMainMenu()
    {
        Debug.Log("[CharacterRankTrackerExample] Returning to main menu, finalizing character rank updates...");
        FinalizeRankUpdates();
    }
    
    /// <summary>
    /// Example method to call when game over
    /// </summary>
    public void OnGameOver()
    {
        Debug.Log("[CharacterRankTrackerExample] Game over, finalizing character rank updates...");
        FinalizeRankUpdates();
    }
    
    /// <summary>
    /// Handle rank update stored events
    /// </summary>
    /// <param name="characterId">Character ID</param>
    /// <param name="rankAmount">Rank amount added</param>
    /// <param name="index">Rank index</param>
    private void OnRankUpdateStored(string characterId, int rankAmount, int index)
    {
        Debug.Log($"[CharacterRankTrackerExample] Rank update stored: {characterId} +{rankAmount} at index {index}");
    }
    
    /// <summary>
    /// Handle rank updates finalized events
    /// </summary>
    private void OnRankUpdatesFinalized()
    {
        Debug.Log("[CharacterRankTrackerExample] All rank updates have been finalized and saved to PlayerDataHolder");
    }
    
    /// <summary>
    /// Test method to demonstrate storing rank updates
    /// </summary>
    [ContextMenu("Test Store Rank Update")]
    public void TestStoreRankUpdate()
    {
        if (CharacterRankTracker.Instance != null)
        {
            // Example: Store rank updates for a character
            CharacterRankTracker.Instance.StoreRankUpdate("O", 1, 0); // +1 to first number
            CharacterRankTracker.Instance.StoreRankUpdate("A", 1, 1); // +1 to second number  
            CharacterRankTracker.Instance.StoreRankUpdate("T", 1, 2); // +1 to third number
            
            Debug.Log("[CharacterRankTrackerExample] Test rank updates stored");
        }
    }
    
    /// <summary>
    /// Test method to print all pending rank updates
    /// </summary>
    [ContextMenu("Print Pending Updates")]
    public void PrintPendingUpdates()
    {
        if (CharacterRankTracker.Instance != null)
        {
            string summary = CharacterRankTracker.Instance.GetPendingUpdatesSummary();
            Debug.Log($"[CharacterRankTrackerExample] {summary}");
        }
    }
}
