using UnityEngine;
using Naninovel;

/// <summary>
/// Naninovel command to set a restore point for when the player needs to retry after losing.
/// Use this in your Naninovel scripts to set where the player should restart from.
///
/// Usage in Script:
/// @setRestorePoint scene:"YourSceneName"
/// @setRestorePoint scene:"YourSceneName" script:"YourScriptName"
/// </summary>
[Naninovel.Command.CommandAlias("setRestorePoint")]
public class SetRestorePoint : Naninovel.Command
{
    /// <summary>
    /// The name of the Naninovel scene to return to (required)
    /// </summary>
    [ParameterAlias("scene")]
    public StringParameter SceneName;

    /// <summary>
    /// The name of the script to continue from (optional)
    /// </summary>
    [ParameterAlias("script")]
    public StringParameter ScriptName;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // A missing or blank scene name ends the command with an error log, and the restore point
        // stays unchanged.
        if (string.IsNullOrWhiteSpace(SceneName))
        {
            Debug.LogError("❌ Scene name is required for setRestorePoint command!");
            return UniTask.CompletedTask;
        }

        if (PlayerDataHolder.Instance != null)
        {
            // A missing script name is passed on as an empty string and not as null.
            string scriptName = ScriptName?.Value ?? "";
            PlayerDataHolder.Instance.SetRestorePoint(SceneName.Value, scriptName);
        }
        else
        {
            Debug.LogError("❌ PlayerDataHolder instance not found!");
        }

        return UniTask.CompletedTask;
    }
}
