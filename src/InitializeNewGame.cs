using UnityEngine;
using Naninovel;

/// <summary>
/// Custom Naninovel command to initialize a new game by calling PlayerDataHolder.InitializeNewGame()
/// Usage: @newGame
/// </summary>
[CommandAlias("newGame")]
public class InitializeNewGame : Command
{
    /// <summary>
    /// Returns without awaiting anything, so the command finishes within the same frame.
    /// </summary>
    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Check if PlayerDataHolder instance exists
        if (PlayerDataHolder.Instance == null)
        {
            Debug.LogError("PlayerDataHolder instance not found. Make sure it exists in the scene.");
            return;
        }

        // Call the InitializeNewGame method
        PlayerDataHolder.Instance.InitializeNewGame();
        
        Debug.Log("🎮 New game initialized successfully!");
    }
}
