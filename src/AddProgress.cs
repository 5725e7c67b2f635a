using UnityEngine;
/// <summary>
/// Custom Naninovel action for adding story progress 
/// Usage: @addProgress id:ProgressId
/// </summary>
[Naninovel.Command.CommandAlias("addProgress")]
public class AddProgress : Naninovel.Command
{
    [Naninovel.Command.ParameterAlias("id")]
    public Naninovel.StringParameter ProgressId;
    
    
    public override Naninovel.UniTask ExecuteAsync(Naninovel.AsyncToken asyncToken = default)
    {
        // Logs the parameter object itself, before validation.
        Debug.Log($"🎯 Raw input received: {ProgressId}");
        
        // Validate we have a progression identifier to process
        if (ProgressId == null || string.IsNullOrEmpty(ProgressId.Value))
        {
            Debug.LogError("❌ No progression string provided to addProgress command!");
            return Naninovel.UniTask.CompletedTask;
        }
        
        // Verify the PlayerDataHolder is available
        if (PlayerDataHolder.Instance != null)
        {
            // The id is passed exactly as written in the script; this command applies no trimming
            // or duplicate check.
            PlayerDataHolder.Instance.AddStoryProgress(ProgressId.Value);
            Debug.Log($"✨ Progress successfully added: {ProgressId.Value}");
        }
        else
        {
            // A missing holder is logged, and the command still completes so the script keeps
            // playing.
            Debug.LogError("❌ PlayerDataHolder instance not found!");
        }
        
        return Naninovel.UniTask.CompletedTask;
    }
}
