/*
 * Defines the showHint script command, which either stops the current hint or asks the scene's
 * HintSystem singleton to show the hint for a message ID.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("showHint")]
public class ShowHint : Command
{
    /// <summary>
    /// The empty alias makes this the nameless parameter, written right after the command name.
    /// </summary>
    [ParameterAlias("")]
    public StringParameter MessageID;

    [ParameterAlias("stop")]
    public BooleanParameter StopCurrent = false;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Get HintSystem from the scene singleton
        var hintSystem = HintSystem.Instance;

        if (hintSystem == null)
        {
            Debug.LogError("❌ HintSystem instance not found in the scene!");
            return;
        }

        // Handle Stop
        if ((bool)StopCurrent)
        {
            Debug.Log($"NaniHint has Stopped Current Hint");
            // The stop flag wins, so any message ID given with it is ignored.
            hintSystem.StopCurrentHint();
            return;
        }

        // Validate input
        if (string.IsNullOrWhiteSpace(MessageID))
        {
            Debug.LogError("❌ Message ID is not provided for the `showHint` command.");
            return;
        }

        // Call ShowHint
        Debug.Log($"NaniHint calling ShowHint for {MessageID}");
        hintSystem.ShowHint(MessageID);
    }

}
