/*
 * Fades the background-music volume of the audio service from its current level to a target over a
 * duration in seconds. ExecuteAsync fills in defaults for missing parameters and fetches the audio
 * service. It then either awaits FadeBGMVolumeAsync or starts it and returns at once, so later
 * script commands run while the fade continues. The fade reads the start level once and writes
 * BgmVolume on every Update frame.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("fadeBgm")]
public class FadeBgmCommand : Command
{
    [ParameterAlias("to")]
    public DecimalParameter TargetVolume;

    [ParameterAlias("time")]
    public DecimalParameter Duration;

    [ParameterAlias("wait")]
    public BooleanParameter WaitForCompletion;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        Debug.Log($"[FadeBgm] Command started with parameters: TargetVolume={TargetVolume}, Duration={Duration}, WaitForCompletion={WaitForCompletion}");
        
        // Resolve parameters with defaults
        float targetVolume = TargetVolume.HasValue ? TargetVolume : 1f;
        float duration = Duration.HasValue ? Duration : 1f;
        bool wait = WaitForCompletion.HasValue ? WaitForCompletion : false;

        Debug.Log($"[FadeBgm] Resolved parameters: targetVolume={targetVolume}, duration={duration}, wait={wait}");

        // Get the audio manager service
        var audioManager = Engine.GetService<IAudioManager>();
        if (audioManager == null)
        {
            Debug.LogError("[FadeBgm] AudioManager not found!");
            return;
        }

        Debug.Log("[FadeBgm] AudioManager found, proceeding with mixer-based fade");

        if (wait)
        {
            await FadeBGMVolumeAsync(audioManager, targetVolume, duration);
            Debug.Log("[FadeBgm] Wait completed");
        }
        else
        {
            Debug.Log("[FadeBgm] Starting fade without wait");
            // Start fade without waiting
            _ = FadeBGMVolumeAsync(audioManager, targetVolume, duration);
        }
        
        Debug.Log("[FadeBgm] Command execution finished");
    }

    private async UniTask FadeBGMVolumeAsync(IAudioManager audioManager, float targetVolume, float duration)
    {
        // Get current BGM volume (0-1 range)
        float startVolume = audioManager.BgmVolume;
        
        float elapsedTime = 0f;
        float lastLogTime = 0f;
        
        Debug.Log($"[FadeBgm] Starting BGM volume fade from {startVolume} to {targetVolume} over {duration} seconds");
        
        // Zero or negative durations set the volume in one step, which also keeps the division
        // below from ever seeing zero.
        if (duration <= 0)
        {
            // Instant change
            audioManager.BgmVolume = targetVolume;
            Debug.Log($"[FadeBgm] BGM volume fade completed instantly (0 duration)");
            return;
        }
        
        while (elapsedTime < duration)
        {
            // Unscaled time keeps the fade moving when Time.timeScale is zero. Example: fading
            // from 1 to 0 over 2 seconds, after 0.5 s progress is 0.25 and the volume is 0.75;
            // Clamp01 caps the last frame's overshoot at 1.
            elapsedTime += Time.unscaledDeltaTime;
            float progress = Mathf.Clamp01(elapsedTime / duration);
            
            // Interpolate BGM volume
            float currentVolume = Mathf.Lerp(startVolume, targetVolume, progress);
            audioManager.BgmVolume = currentVolume;
            
            // Log progress every 0.5 seconds
            if (elapsedTime - lastLogTime >= 0.5f)
            {
                Debug.Log($"[FadeBgm] BGM volume fade progress: {progress:P0} complete. Current volume: {currentVolume:F2}");
                lastLogTime = elapsedTime;
            }
            
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
        
        // Ensure final volume is exact
        audioManager.BgmVolume = targetVolume;
        
        Debug.Log($"[FadeBgm] BGM volume fade completed at {targetVolume}");
    }
}
