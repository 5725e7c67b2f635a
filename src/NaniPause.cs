using UnityEngine;

/// <summary>
/// Custom Naninovel action for pausing the game state 
/// Usage: @pauseGame
/// </summary>
[Naninovel.Command.CommandAlias("pauseGame")]
public class NaniPause : Naninovel.Command
{
    public override Naninovel.UniTask ExecuteAsync(Naninovel.AsyncToken asyncToken = default)
    {
	    // With no manager the command still completes, so the script continues without pausing
	    // combat.
	    if (!NaninovelPauseResumeSafety.TryGetCombatManager(out var combatManager))
		{
			return Naninovel.UniTask.CompletedTask;
		}

		Debug.Log($"[pauseGame] Current state: {combatManager.currentState}");
		PauseGame(combatManager);
		
        return Naninovel.UniTask.CompletedTask;
    }
    
    /// <summary>
    /// Pauses the CombatManager by changing state to Dialogue
    /// </summary>
    private static void PauseGame(CombatManager combatManager)
    {
	    // The state changes before the HUD is hidden; a failure to hide the HUD does not roll back
	    // the Dialogue state.
	    combatManager.ChangeState(CombatManager.GameState.Dialogue);

	    if (!NaninovelPauseResumeSafety.TrySetGameplayUiVisible(false, out var detail))
		{
			Debug.LogWarning("[pauseGame] Dialogue state applied but gameplay UI could not be hidden (see errors above).");
		}
    }
}
