using UnityEngine;

/// <summary>
/// Script to reset temporary character rank tracking variables on start
/// Attach this to a persistent GameObject to ensure temporary ranks are cleared when the game starts
/// </summary>
public class CharacterRankTrackerReset : MonoBehaviour
{
    [Header("Reset Settings")]
    [SerializeField] private bool resetOnStart = true;
    [SerializeField] private bool logResetAction = true;
    
    void Start()
    {
        if (resetOnStart)
        {
            // Runs in Start, after every Awake, so the tracker singleton is already assigned if it
            // exists in a loaded scene.
            ResetTemporaryRanks();
        }
    }
    
    /// <summary>
    /// Resets all temporary character rank tracking variables
    /// </summary>
    public void ResetTemporaryRanks()
    {
        if (CharacterRankTracker.Instance != null)
        {
            // Clear all pending updates
            int pendingCount = CharacterRankTracker.Instance.GetPendingUpdateCount();
            // Points collected before this Start runs are discarded without being written to
            // PlayerDataHolder.
            if (pendingCount > 0)
            {
                CharacterRankTracker.Instance.ClearPendingUpdates();
                
                if (logResetAction)
                {
                    Debug.Log($"[CharacterRankTrackerReset] Cleared {pendingCount} pending rank updates on start");
                }
            }
            else
            {
                if (logResetAction)
                {
                    Debug.Log("[CharacterRankTrackerReset] No pending rank updates to clear on start");
                }
            }
        }
        else
        {
            // Without a tracker there is nothing to clear; this logs a warning even when
            // logResetAction is off.
            Debug.LogWarning("[CharacterRankTrackerReset] CharacterRankTracker.Instance is null, cannot reset temporary ranks");
        }
    }
    
    /// <summary>
    /// Manual method to reset temporary ranks (can be called from inspector or other scripts)
    /// </summary>
    [ContextMenu("Reset Temporary Ranks")]
    public void ManualReset()
    {
        ResetTemporaryRanks();
    }
    
    /// <summary>
    /// Gets the current count of pending updates for debugging
    /// </summary>
    /// <returns>Number of pending updates</returns>
    public int GetPendingUpdateCount()
    {
        if (CharacterRankTracker.Instance != null)
        {
            return CharacterRankTracker.Instance.GetPendingUpdateCount();
        }
        return 0;
    }
    
    /// <summary>
    /// Gets debug information about pending updates
    /// </summary>
    /// <returns>Debug string with pending updates info</returns>
    public string GetPendingUpdatesSummary()
    {
        if (CharacterRankTracker.Instance != null)
        {
            return CharacterRankTracker.Instance.GetPendingUpdatesSummary();
        }
        return "CharacterRankTracker.Instance is null";
    }
}
