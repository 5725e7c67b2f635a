using UnityEngine;

/// <summary>
/// A simple utility script that can be added to Naninovel commands to reset player data.
/// This script can be called from anywhere in the game, including Naninovel scripts.
/// </summary>
public class PlayerDataReset : MonoBehaviour
{
    private PlayerDataHolder playerDataHolder;
    
    /// <summary>
    /// Holds the instance found at Awake; if the holder is created later this stays null until the
    /// dynamic-find method looks it up again.
    /// </summary>
    void Awake()
    {
        // Get the singleton instance immediately to ensure it's available
        playerDataHolder = PlayerDataHolder.Instance;
        
        if (playerDataHolder == null)
        {
            Debug.LogWarning("⚠️ PlayerDataHolder instance not found! Make sure PlayerDataHolder is initialized before PlayerDataReset.");
        }
    }
    
    /// <summary>
    /// Resets all player progress and saved data.
    /// This method can be called from Naninovel commands or any other script.
    /// </summary>
    public void ResetPlayerData()
    {
        if (playerDataHolder != null)
        {
            playerDataHolder.DeletePlayerData();
            Debug.Log("🔄 Player data reset triggered successfully!");
        }
        else
        {
            Debug.LogError("❌ Cannot reset player data: PlayerDataHolder instance not found!");
        }
    }
    
    /// <summary>
    /// Alternative method that finds the PlayerDataHolder instance dynamically.
    /// Use this if you're not sure the reference is valid.
    /// </summary>
    public void ResetPlayerDataWithDynamicFind()
    {
        if (playerDataHolder == null)
        {
            playerDataHolder = PlayerDataHolder.Instance;
        }
        
        if (playerDataHolder != null)
        {
            playerDataHolder.InitializeNewGame();
            Debug.Log("🔄 Player data reset triggered successfully!");
        }
        else
        {
            Debug.LogError("❌ Cannot reset player data: PlayerDataHolder instance not found!");
        }
    }
} 
