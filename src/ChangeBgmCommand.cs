using Naninovel;
using UnityEngine;

/// <summary>
/// Custom Naninovel command for BGM crossfading
/// Fades out current BGM and fades in new BGM track
/// Usage: @changeBgm TrackName duration:2.0
/// </summary>
[CommandAlias("changeBgm")]
public class ChangeBgmCommand : Command
{
    [ParameterAlias("")]
    public StringParameter TrackName;
    
    [ParameterAlias("wait")]
    public BooleanParameter WaitForCompletion;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        Debug.Log($"[ChangeBgm] Command started with parameters: TrackName={TrackName}, WaitForCompletion={WaitForCompletion}");
        
        // Convert parameters to their values
        string trackName = TrackName.HasValue ? (string)TrackName : "";
        // The wait flag defaults to false, so without it the fades run in the background.
        bool shouldWait = WaitForCompletion.HasValue ? (bool)WaitForCompletion : false;
        
        // Fixed fade durations for seamless transitions
        const float FADE_OUT_DURATION = 2.0f; // Fixed 2s fade out
        const float FADE_IN_DURATION = 2.0f;  // Fixed 2s fade in
        
        if (string.IsNullOrEmpty(trackName))
        {
            Debug.LogError("[ChangeBgm] Track name is required!");
            return;
        }
        
        Debug.Log($"[ChangeBgm] Resolved parameters: trackName={trackName}, wait={shouldWait}");
        
        // Get AudioManager service
        IAudioManager audioManager = Engine.GetService<IAudioManager>();
        if (audioManager == null)
        {
            Debug.LogError("[ChangeBgm] Naninovel AudioManager not found!");
            return;
        }
        
        Debug.Log("[ChangeBgm] AudioManager found, proceeding with BGM crossfade");
        
        // Fade out all current BGM, then start the new track with a fade-in
        if (shouldWait)
        {
            // With wait, the fade-out, a 200 ms gap and the fade-in run in order, so the command
            // takes at least about 4.2 seconds.
            await audioManager.StopAllBgmAsync(FADE_OUT_DURATION, asyncToken);
            await UniTask.Delay(200, false, PlayerLoopTiming.Update, asyncToken.CancellationToken); // Small delay before fade-in
            await audioManager.PlayBgmAsync(trackName, 1f, FADE_IN_DURATION, true, null, null, asyncToken);
            Debug.Log("[ChangeBgm] Wait completed");
        }
        else
        {
            // Without wait, the fade-out and fade-in overlap: the new track starts 200 ms after
            // the fade-out begins, and the command returns after that 200 ms.
            _ = audioManager.StopAllBgmAsync(FADE_OUT_DURATION, asyncToken);
            await UniTask.Delay(200, false, PlayerLoopTiming.Update, asyncToken.CancellationToken); // Small delay before fade-in
            _ = audioManager.PlayBgmAsync(trackName, 1f, FADE_IN_DURATION, true, null, null, asyncToken);
        }
        
        Debug.Log("[ChangeBgm] Command execution finished");
    }
}
