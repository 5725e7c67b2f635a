/*
 * Naninovel command that finds the scene's CameraShake component and drives it in one of four
 * modes chosen by the type parameter: a one-off shake, a continuous shake, a stop, or retuning the
 * continuous parameters. ExecuteAsync picks the mode and hands the component to a helper. The
 * helper writes the relevant values onto the component, calls one of its methods, and may then
 * wait a number of seconds converted to milliseconds on the Update loop. Those waits take the
 * command's cancellation token, so cancelling the script ends them early.
 */
using Naninovel;
using UnityEngine;
using System.Threading;

/// <summary>
/// Naninovel command to control CameraShake functionality
/// Usage: @cameraShake type:trigger duration:0.5 magnitude:0.3
/// Usage: @cameraShake type:continuous intensity:0.2 frequency:1.0
/// Usage: @cameraShake type:stop
/// Usage: @cameraShake type:setParams intensity:0.3 transition:1.0
/// </summary>
[CommandAlias("cameraShake")]
public class CameraShakeCommand : Command
{
    [Header("Shake Type")]
    [ParameterAlias("type")]
    public StringParameter ShakeType = "trigger";

    [Header("One-Time Shake Parameters")]
    [ParameterAlias("duration")]
    public DecimalParameter Duration = 0.5f;
    
    [ParameterAlias("magnitude")]
    public DecimalParameter Magnitude = 0.5f;
    
    [ParameterAlias("damping")]
    public DecimalParameter DampingSpeed = 1.0f;

    [Header("Continuous Shake Parameters")]
    [ParameterAlias("intensity")]
    public DecimalParameter Intensity;
    
    [ParameterAlias("frequency")]
    public DecimalParameter Frequency;
    
    [ParameterAlias("transition")]
    public DecimalParameter TransitionDuration = 0.5f;

    [Header("Control")]
    [ParameterAlias("wait")]
    public BooleanParameter WaitForCompletion = false;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Find CameraShake component in the scene
        CameraShake cameraShake = Object.FindObjectOfType<CameraShake>();
        
        // With no CameraShake in the scene the command only logs an error and completes at once,
        // without waiting.
        if (cameraShake == null)
        {
            Debug.LogError("CameraShakeCommand: No CameraShake component found in the scene!");
            return;
        }

        // Lower-casing makes the match case-insensitive, so setParams written in a script reaches
        // the setparams case; a null parameter or value falls back to trigger.
        string shakeTypeStr = ShakeType?.Value?.ToLower() ?? "trigger";

        switch (shakeTypeStr)
        {
            case "trigger":
                await ExecuteTriggerShake(cameraShake, asyncToken);
                break;
            case "continuous":
                await ExecuteContinuousShake(cameraShake, asyncToken);
                break;
            case "stop":
                await ExecuteStopShake(cameraShake, asyncToken);
                break;
            case "setparams":
                await ExecuteSetParameters(cameraShake, asyncToken);
                break;
            // An unrecognized type logs the valid names and completes without touching the camera.
            default:
                Debug.LogError($"CameraShakeCommand: Unknown shake type '{shakeTypeStr}'. Valid types: trigger, continuous, stop, setParams");
                break;
        }
    }

    private async UniTask ExecuteTriggerShake(CameraShake cameraShake, AsyncToken asyncToken)
    {
        // Set parameters if provided
        if (Duration.HasValue)
            cameraShake.shakeDuration = Duration.Value;
        
        if (Magnitude.HasValue)
            cameraShake.shakeMagnitude = Magnitude.Value;
        
        if (DampingSpeed.HasValue)
            cameraShake.dampingSpeed = DampingSpeed.Value;

        // Trigger the shake
        cameraShake.TriggerShake();

        // Wait for completion if requested
        if (WaitForCompletion && Duration.HasValue)
        {
            // Waits only when wait is true and a duration is set. The delay is the duration in
            // whole milliseconds, truncated, so 0.5 gives 500 ms and 0.0004 gives 0. The shake
            // itself is not awaited; this wait only matches the configured duration.
            await UniTask.Delay((int)(Duration.Value * 1000), false, PlayerLoopTiming.Update, asyncToken.CancellationToken);
        }
    }

    /// <summary>
    /// Unlike setParams, a missing intensity or frequency here resets the component to 0.2 and 1.0
    /// rather than keeping its current values.
    /// </summary>
    private async UniTask ExecuteContinuousShake(CameraShake cameraShake, AsyncToken asyncToken)
    {
        // Set parameters, using defaults when not provided
        if (Intensity != null && Intensity.HasValue)
            cameraShake.ContinuousIntensity = Intensity.Value;
        else
            cameraShake.ContinuousIntensity = 0.2f;
        
        if (Frequency != null && Frequency.HasValue)
            cameraShake.ContinuousFrequency = Frequency.Value;
        else
            cameraShake.ContinuousFrequency = 1.0f;

        // Start continuous shake
        cameraShake.SetContinuousShake(true);

        // Wait for transition if specified
        if (TransitionDuration.HasValue && TransitionDuration.Value > 0)
        {
            // This wait follows the transition value whatever the wait flag says, and a zero or
            // negative transition returns immediately.
            await UniTask.Delay((int)(TransitionDuration.Value * 1000), false, PlayerLoopTiming.Update, asyncToken.CancellationToken);
        }
    }

    private async UniTask ExecuteStopShake(CameraShake cameraShake, AsyncToken asyncToken)
    {
        // Stop all shaking
        cameraShake.StopAllShaking();

        // Wait for transition if specified
        if (TransitionDuration.HasValue && TransitionDuration.Value > 0)
        {
            await UniTask.Delay((int)(TransitionDuration.Value * 1000), false, PlayerLoopTiming.Update, asyncToken.CancellationToken);
        }
    }

    private async UniTask ExecuteSetParameters(CameraShake cameraShake, AsyncToken asyncToken)
    {
        // A missing intensity or frequency keeps the component's current value, so setParams with
        // only intensity:0.3 changes intensity alone; a missing transition becomes 0.5 s.
        float newIntensity = Intensity != null && Intensity.HasValue ? Intensity.Value : cameraShake.ContinuousIntensity;
        float newFrequency = Frequency != null && Frequency.HasValue ? Frequency.Value : cameraShake.ContinuousFrequency;
        float transitionDur = TransitionDuration.HasValue ? TransitionDuration.Value : 0.5f;

        cameraShake.SetShakeParameters(newIntensity, newFrequency, transitionDur);

        // Wait for transition to complete
        if (transitionDur > 0)
        {
            await UniTask.Delay((int)(transitionDur * 1000), false, PlayerLoopTiming.Update, asyncToken.CancellationToken);
        }
    }
}
