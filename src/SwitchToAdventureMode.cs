/*
 * Naninovel script command @adventure that hands control from the novel layer back to the scene's
 * own camera. It waits for the script player, input manager and state manager in turn, swaps
 * cameras, waits for any other running script to finish, then disables Naninovel input, stops the
 * script player, hides the printer and optionally resets engine state. Each missing service or
 * camera produces a warning and skips only its own step, so the command still runs to its end.
 * Time.timeScale is set back to 1 at the end whether or not the reset ran.
 */
using System;
using UnityEngine;
using Naninovel;
using Naninovel.Commands;

[CommandAlias("adventure")]
public class SwitchToAdventureMode : Command
{
    /// <summary>
    /// Bound to the reset parameter and defaults to true, so engine state is reset unless a script
    /// passes reset:false.
    /// </summary>
    [ParameterAlias("reset")]
    public BooleanParameter ResetState = true;
    
    // Dependency wait timeout in seconds
    private const float DEPENDENCY_WAIT_TIMEOUT = 5f;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Each wait returns on the first frame its service exists, or after the five-second
        // timeout without throwing; the services are fetched again below and null results are
        // handled step by step. With three sequential waits the worst case is about fifteen
        // seconds.
        await WaitForScriptPlayer();
        await WaitForInputManager();
        await WaitForStateManager();
        
        var scriptPlayer = Engine.GetService<IScriptPlayer>();
        var inputManager = Engine.GetService<IInputManager>();
        var stateManager = Engine.GetService<IStateManager>();

        // GameObject.Find matches only active objects by exact name, so an inactive "Main Camera"
        // is reported as not found.
        GameObject adventureCameraObj = GameObject.Find("Main Camera");
        if (adventureCameraObj != null)
        {
            var camera = adventureCameraObj.GetComponent<Camera>();
            if (camera != null)
            {
                camera.enabled = true;
                Debug.Log("✅ Adventure camera enabled.");
            }
            else
            {
                Debug.LogWarning("⚠️ Main Camera found but Camera component is null.");
            }
        }
        else
        {
            Debug.LogWarning("⚠️ Main Camera not found in scene.");
        }

        var naninovelCamera = Engine.GetService<ICameraManager>();
        if (naninovelCamera != null && naninovelCamera.Camera != null)
        {
            naninovelCamera.Camera.enabled = false;
            Debug.Log("✅ Naninovel camera disabled.");
        }
        else
        {
            Debug.LogWarning("⚠️ Naninovel camera not available.");
        }
        
        // Before disabling input, wait until any playing script has finished, unless that script is the one running this command
        if (scriptPlayer != null)
        {
            // Waits while another script is playing or blocked on input, which can hold this command
            // indefinitely if the script never finishes.
            while (scriptPlayer.PlayedCommand != this && (scriptPlayer.Playing || scriptPlayer.WaitingForInput))
            {
                await UniTask.Yield(PlayerLoopTiming.Update);
            }
        }

        if (inputManager != null)
        {
            // Input is cut only after any other playing script has ended, so a waiting line can still be
            // advanced by the player.
            inputManager.ProcessInput = false;
            Debug.Log("✅ Naninovel input disabled.");
        }
        else
        {
            Debug.LogWarning("⚠️ IInputManager service not available.");
        }

        if (scriptPlayer != null)
        {
            // Stopped only after input has been turned off, so no player input can advance the
            // script between the two steps.
            scriptPlayer.Stop();
            Debug.Log("✅ Script player stopped.");
        }
        else
        {
            Debug.LogWarning("⚠️ IScriptPlayer service not available.");
        }
        
        // The hide command is started without being awaited, so the state reset below may begin
        // before the printer has finished hiding, and its errors are not observed here.
        new HidePrinter().ExecuteAsync(asyncToken).Forget();

        // ====================== Naninovel State Reset ======================
        if (ResetState && stateManager != null)
        {
            // The reset is awaited, so the time-scale restore below happens only after it
            // completes.
            await stateManager.ResetStateAsync();
            Debug.Log("✅ Game state reset.");
        }
        else if (ResetState && stateManager == null)
        {
            Debug.LogWarning("⚠️ IStateManager service not available.");
        }
        
        Time.timeScale = 1f;

        Debug.Log("✅ Time scale restored to 1.");
    }
    
    /// <summary>
    /// Polls Engine.GetService once per Update frame. The timeout uses Time.time, which is scaled
    /// game time and does not advance while Time.timeScale is 0. On timeout it only logs and
    /// returns. WaitForInputManager and WaitForStateManager follow the same pattern.
    /// </summary>
    private async UniTask WaitForScriptPlayer()
    {
        var scriptPlayer = Engine.GetService<IScriptPlayer>();
        if (scriptPlayer != null) return;
        
        Debug.Log("⏳ Waiting for script player to be ready...");
        var startTime = Time.time;
        
        // Wait until script player is available
        while (scriptPlayer == null)
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            if (scriptPlayer != null) break;
            
            if (Time.time - startTime > DEPENDENCY_WAIT_TIMEOUT)
            {
                Debug.LogWarning($"⚠️ Timeout waiting for script player after {DEPENDENCY_WAIT_TIMEOUT} seconds.");
                return;
            }
            
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
        
        Debug.Log("✅ Script player is now ready.");
    }
    
    private async UniTask WaitForInputManager()
    {
        var inputManager = Engine.GetService<IInputManager>();
        if (inputManager != null) return;
        
        Debug.Log("⏳ Waiting for input manager to be ready...");
        var startTime = Time.time;
        
        // Wait until input manager is available
        while (inputManager == null)
        {
            inputManager = Engine.GetService<IInputManager>();
            if (inputManager != null) break;
            
            if (Time.time - startTime > DEPENDENCY_WAIT_TIMEOUT)
            {
                Debug.LogWarning($"⚠️ Timeout waiting for input manager after {DEPENDENCY_WAIT_TIMEOUT} seconds.");
                return;
            }
            
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
        
        Debug.Log("✅ Input manager is now ready.");
    }
    
    private async UniTask WaitForStateManager()
    {
        var stateManager = Engine.GetService<IStateManager>();
        if (stateManager != null) return;
        
        Debug.Log("⏳ Waiting for state manager to be ready...");
        var startTime = Time.time;
        
        // Wait until state manager is available
        while (stateManager == null)
        {
            stateManager = Engine.GetService<IStateManager>();
            if (stateManager != null) break;
            
            if (Time.time - startTime > DEPENDENCY_WAIT_TIMEOUT)
            {
                Debug.LogWarning($"⚠️ Timeout waiting for state manager after {DEPENDENCY_WAIT_TIMEOUT} seconds.");
                return;
            }
            
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
        
        Debug.Log("✅ State manager is now ready.");
    }
}
