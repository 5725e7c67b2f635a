/*
 * Resolves a SequentialPuzzleManager and drives it from a script command. It first looks for a
 * GameObject named by the id parameter and takes its component, then falls back to a type search
 * across the scene. The state parameter is mapped to pause, resume or start; any other value,
 * including a missing one, only logs an error. Every path returns a completed task, so the script
 * moves on at once.
 */
using UnityEngine;

/// <summary>
/// Naninovel command to control PuzzleManager state.
/// Usage: @puzzleControl state:pause|resume|start [id:DefaultPuzzle]
/// </summary>
[Naninovel.Command.CommandAlias("puzzleControl")]
public class NaniPuzzle : Naninovel.Command
{
    [Naninovel.Command.ParameterAliasAttribute("state")]
    public Naninovel.StringParameter ControlState;

    [Naninovel.Command.ParameterAliasAttribute("id")]
    public Naninovel.StringParameter PuzzleManagerId = "DefaultPuzzle";

    public override Naninovel.UniTask ExecuteAsync(Naninovel.AsyncToken asyncToken = default)
    {
        // Find any object containing PuzzleManager using optional ID
        SequentialPuzzleManager puzzleManager = null;
        
        // Try finding by ID first if specified
        if (!string.IsNullOrEmpty(PuzzleManagerId))
        {
            // GameObject.Find only matches active objects, so an inactive object with this name is
            // missed here and the type search below decides.
            var objectWithId = GameObject.Find(PuzzleManagerId);
            if (objectWithId != null)
            {
                // An object found by name but lacking the component leaves puzzleManager null,
                // which also triggers the fallback.
                puzzleManager = objectWithId.GetComponent<SequentialPuzzleManager>();
            }
        }
        
        // Fallback to type search if not found by ID
        if (puzzleManager == null)
        {
            // Without an includeInactive argument this skips inactive objects; with several
            // managers present, which one is returned is not defined.
            puzzleManager = Object.FindObjectOfType<SequentialPuzzleManager>();
        }

        if (puzzleManager == null)
        {
            Debug.LogError($"[Naninovel] No PuzzleManager found in the scene.");
            return Naninovel.UniTask.CompletedTask;
        }

        // Use Naninovel.Nullable<string> value for robust comparison
        switch (ControlState?.Value?.ToLowerInvariant())
        {
            // The lowercasing makes matching case-insensitive, so "Pause" and "PAUSE" both land
            // here; a null parameter or value produces null and falls to default.
            case "pause":
                puzzleManager.PauseForDialogue();
                Debug.Log("[Naninovel] Puzzle paused for dialogue");
                break;

            case "resume":
                puzzleManager.ResumeFromDialogue();
                Debug.Log("[Naninovel] Puzzle resumed from dialogue");
                break;

            case "start":
                puzzleManager.StartPuzzle();
                Debug.Log("[Naninovel] Puzzle started");
                break;

            default:
                // Logs the parameter as written, not the lowercased form that was compared.
                Debug.LogError($"[Naninovel] Unknown puzzle control state '{ControlState}'. Use 'pause', 'resume', or 'start'.");
                break;
        }

        return Naninovel.UniTask.CompletedTask;
    }
}
