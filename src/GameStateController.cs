using UnityEngine;

/// <summary>
/// Controls the game state (e.g., set it to gameplay after fast-forward).
/// Assign this component to timeline tracks or objects that need to control game state.
/// </summary>
public class GameStateController : MonoBehaviour
{
    /// <summary>
    /// Sets the game state to Gameplay (used after fast-forward).
    /// </summary>
    public void SetGameStateToGameplay()
    {
        if (CombatManager.instance != null)
        {
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
            Debug.Log("Game state changed to Gameplay");
        }
        else
        {
            Debug.LogWarning("CombatManager instance not found!");
        }
    }

    /// <summary>
    /// Sets the game state to a specific value.
    /// </summary>
    public void SetGameState(CombatManager.GameState newState)
    {
        if (CombatManager.instance != null)
        {
            CombatManager.instance.ChangeState(newState);
            Debug.Log($"Game state changed to {newState}");
        }
        else
        {
            Debug.LogWarning("CombatManager instance not found!");
        }
    }
}
