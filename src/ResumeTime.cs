/*
 * Naninovel command that puts the CombatManager singleton back into gameplay. When the current
 * state is Paused or Dialogue, or the previous state is Paused, it calls ForceGameplayState. In
 * any other state it logs a warning and calls ChangeState(Gameplay). The command completes
 * synchronously.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("resumeTime")]
public class ResumeTime : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (CombatManager.instance != null)
        {
            CombatManager.GameState currentState = CombatManager.instance.currentState;
            CombatManager.GameState previousState = CombatManager.instance.previousState;
            
            Debug.Log($"Command used: resumeTime, Current state: {currentState}, Previous state: {previousState}");
            
            // Only allow unfreezing if in valid frozen states
            if (currentState == CombatManager.GameState.Paused || 
                currentState == CombatManager.GameState.Dialogue ||
                previousState == CombatManager.GameState.Paused)
            {
                // This is the path for states treated as frozen. The state read back afterwards is
                // logged so the result of ForceGameplayState can be checked.
                CombatManager.instance.ForceGameplayState();
                
                Debug.Log($"resumeTime command completed. New state: {CombatManager.instance.currentState}");
            }
            else
            {
                Debug.LogWarning($"resumeTime called but current state ({currentState}) and previous state ({previousState}) don't allow unfreezing. Forcing to Gameplay state.");
                // Gameplay is requested here as well, so every state with a manager present ends
                // in a gameplay request.
                CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
            }
        }
        else
        {
            Debug.LogError("CombatManager instance not found! Cannot resume time.");
        }
        
        return UniTask.CompletedTask;
    }
}
