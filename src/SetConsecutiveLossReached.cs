using UnityEngine;
using Naninovel;

/// <summary>
/// Naninovel command to set ConsecutiveLossReached to true.
/// Use this in your Naninovel scripts to trigger consecutive loss detection.
/// </summary>
[Naninovel.Command.CommandAlias("setConsecutiveLossReached")]
public class SetConsecutiveLossReached : Naninovel.Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // The flag is set through a static call, so this command does not check
        // PlayerDataHolder.Instance as SetRestorePoint does.
        PlayerDataHolder.SetConsecutiveLossReached();
        Debug.Log("✅ ConsecutiveLossReached has been set to true via Naninovel command");
        return UniTask.CompletedTask;
    }
}
