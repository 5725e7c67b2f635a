/*
 * Script command that puts combat back into Gameplay and makes the gameplay UI visible again,
 * mirroring the pause command. The manager comes from the shared safety helper, which may fall
 * back to a scene search; when none is found the command just completes.
 */
using UnityEngine;

/// <summary>
/// Custom Naninovel action for resuming the game state 
/// Usage: @resumeGame
/// </summary>
[Naninovel.Command.CommandAlias("resumeGame")]
public class NaniResume : Naninovel.Command
{
    public override Naninovel.UniTask ExecuteAsync(Naninovel.AsyncToken asyncToken = default)
    {
	    if (!NaninovelPauseResumeSafety.TryGetCombatManager(out var combatManager))
		{
			return Naninovel.UniTask.CompletedTask;
		}

		Debug.Log($"[resumeGame] State before: {combatManager.currentState}");
		ResumeGame(combatManager);

	    return Naninovel.UniTask.CompletedTask;
    }

    /// <summary>
    /// Resumes the CombatManager by changing state to Gameplay
    /// </summary>
    private static void ResumeGame(CombatManager combatManager)
    {
	    combatManager.ChangeState(CombatManager.GameState.Gameplay);

	    // A second request is made only if the state is still Dialogue; no check follows it, so
	    // whatever state results is kept.
	    if (combatManager.currentState == CombatManager.GameState.Dialogue)
		{
			Debug.LogWarning("[resumeGame] Still Dialogue after ChangeState(Gameplay); forcing again.");
			combatManager.ChangeState(CombatManager.GameState.Gameplay);
		}

	    // A UI failure does not undo the state change; detail holds either the error text or the
	    // alpha that was applied.
	    if (!NaninovelPauseResumeSafety.TrySetGameplayUiVisible(true, out var detail))
		{
			Debug.LogWarning($"[resumeGame] Gameplay state restored but HUD visibility may be wrong: {detail}");
		}
		else
		{
			Debug.Log($"[resumeGame] {detail}");
		}
    }
}
