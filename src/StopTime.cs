/*
 * Naninovel command that logs the current CombatManager state and then calls its FreezeTime
 * method. If no instance exists it only warns. The command completes synchronously.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("stopTime")]
public class StopTime : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (CombatManager.instance != null)
        {
            Debug.Log($"Command used: stopTime, Current state: {CombatManager.instance.currentState}");
            CombatManager.instance.FreezeTime();
        }
        else
        {
            Debug.LogWarning("CombatManager instance not found!");
        }
        
        return UniTask.CompletedTask;
    }
}
