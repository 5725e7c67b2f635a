using Naninovel;
using UnityEngine;

/// <summary>
/// Custom Naninovel command to clear a player restoration point from PlayerData
/// Usage: @clearRestorePoint
/// This command removes a specific restoration point from the PlayerData instance.
/// </summary>
[CommandAlias("clearRestorePoint")]
public class ClearRestorePoint : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // With no PlayerDataHolder, an error is logged and the command still completes.
        if (PlayerDataHolder.Instance != null)
        {
            PlayerDataHolder.Instance.ClearRestorePoint();
        }
        else
        {
            Debug.LogError($"❌ PlayerDataHolder instance not found!");
        }

        // Finishes synchronously; nothing here needs to be awaited.
        return UniTask.CompletedTask;
    }
}
