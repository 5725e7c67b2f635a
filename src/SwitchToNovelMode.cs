/*
 * Naninovel script command @novel that moves from the scene's own camera into the novel layer,
 * optionally starting a script. It waits for the instantiated Naninovel camera object, disables
 * "Main Camera", waits for the camera manager to expose its camera and enables it, plays
 * ScriptName from Label when ScriptName is given, and finally turns Naninovel input back on. Every
 * wait is bounded by five seconds and, like a missing service, ends in a warning rather than an
 * exception, so a missing dependency does not stop the command.
 */
using System;
using UnityEngine;
using Naninovel;

[CommandAlias("novel")]
public class SwitchToNovelMode : Command
{
    /// <summary>
    /// Name of the script to play; when not assigned, no script is started but input is still
    /// re-enabled at the end.
    /// </summary>
    public StringParameter ScriptName;
    /// <summary>
    /// Passed to PreloadAndPlayAsync alongside ScriptName and used only when ScriptName is
    /// assigned.
    /// </summary>
    public StringParameter Label;
    
    // Dependency wait timeout in seconds
    private const float DEPENDENCY_WAIT_TIMEOUT = 5f;
    
    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Wait for dependencies to be ready
        await WaitForCamera("NaniCamera(Clone)", "Naninovel camera");
        
        // ---- Disable adventure camera ----
        GameObject adventureCameraObj = GameObject.Find("Main Camera");
        if (adventureCameraObj != null)
        {
            var camera = adventureCameraObj.GetComponent<Camera>();
            if (camera != null)
            {
                camera.enabled = false;
                Debug.Log("✅ Adventure camera disabled.");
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

        // ---- Enable Naninovel camera ----
        await WaitForNaninovelCamera();
        
        var naninovelCamera = Engine.GetService<ICameraManager>();
        // Checked again after the wait, because the wait can time out and leave either the service
        // or its camera null.
        if (naninovelCamera != null && naninovelCamera.Camera != null)
        {
            naninovelCamera.Camera.enabled = true;
            Debug.Log("✅ Naninovel camera enabled.");
        }
        else
        {
            Debug.LogWarning("⚠️ Naninovel camera not available after waiting.");
        }


        // ---- Load specified script ----
        if (Assigned(ScriptName))
        {
            await WaitForScriptPlayer();
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            if (scriptPlayer != null)
            {
                Debug.Log($"🎬 Loading script: {ScriptName}");
                
                // Awaited, so input below is turned on only after this call completes.
                await scriptPlayer.PreloadAndPlayAsync(ScriptName, Label);
                
                Debug.Log($"✅ Script {ScriptName} loaded and playing.");
            }
            else
            {
                Debug.LogError("🚨 IScriptPlayer service not available after waiting!");
            }
        }
        else
        {
            Debug.LogWarning("⚠️ ScriptName not assigned in SwitchToNovelMode command.");
        }
        
        // ----- Re-enable Naninovel input -----
        await WaitForInputManager();
        
        // Reached on every path, including when no script was played.
        var inputManager = Engine.GetService<IInputManager>();
        if (inputManager != null)
        {
            inputManager.ProcessInput = true;
            Debug.Log("✅ Naninovel input enabled.");
        }
        else
        {
            Debug.LogWarning("⚠️ IInputManager service not available after waiting.");
        }
    }
    
    /// <summary>
    /// Looks the object up by exact name via GameObject.Find, which only sees active objects;
    /// "NaniCamera(Clone)" relies on Unity appending "(Clone)" to an instantiated object's name.
    /// Polls once per Update until found or until DEPENDENCY_WAIT_TIMEOUT seconds of Time.time have
    /// passed, then returns without throwing.
    /// </summary>
    private async UniTask WaitForCamera(string cameraName, string description)
    {
        var camera = GameObject.Find(cameraName);
        if (camera != null) return;
        
        Debug.Log($"⏳ Waiting for {description} ({cameraName}) to be ready...");
        var startTime = Time.time;
        
        // Wait until camera is available
        while (camera == null)
        {
            camera = GameObject.Find(cameraName);
            if (camera != null) break;
            
            if (Time.time - startTime > DEPENDENCY_WAIT_TIMEOUT)
            {
                Debug.LogWarning($"⚠️ Timeout waiting for {cameraName} after {DEPENDENCY_WAIT_TIMEOUT} seconds.");
                return;
            }
            
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
        
        Debug.Log($"✅ {description} ({cameraName}) is now ready.");
    }
    
    /// <summary>
    /// Ready means both the service and its Camera are non-null; the first check lets an
    /// already-ready manager return at once without logging.
    /// </summary>
    private async UniTask WaitForNaninovelCamera()
    {
        var cameraManager = Engine.GetService<ICameraManager>();
        if (cameraManager != null && cameraManager.Camera != null) return;
        
        Debug.Log("⏳ Waiting for Naninovel camera manager to be ready...");
        var startTime = Time.time;
        
        // Wait until Naninovel camera manager is available
        while (cameraManager == null || cameraManager.Camera == null)
        {
            cameraManager = Engine.GetService<ICameraManager>();
            if (cameraManager != null && cameraManager.Camera != null) break;
            
            if (Time.time - startTime > DEPENDENCY_WAIT_TIMEOUT)
            {
                Debug.LogWarning($"⚠️ Timeout waiting for Naninovel camera manager after {DEPENDENCY_WAIT_TIMEOUT} seconds.");
                return;
            }
            
            await UniTask.Yield(PlayerLoopTiming.Update);
        }
        
        Debug.Log("✅ Naninovel camera manager is now ready.");
    }
    
    /// <summary>
    /// Same polling pattern as WaitForCamera, but against Engine.GetService; Time.time is scaled,
    /// so the limit does not run down while Time.timeScale is 0.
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
    
    /// <summary>
    /// Same pattern for IInputManager; it runs after any script has started, so its five-second
    /// limit adds to the script player's wait rather than overlapping it.
    /// </summary>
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
}
