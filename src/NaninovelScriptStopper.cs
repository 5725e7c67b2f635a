/*
 * Persistent singleton MonoBehaviour that ends Naninovel script playback on request. The static
 * wrappers go through Instance, which finds an existing component or creates one on a new
 * GameObject. StopScript and ForceResetScriptState run coroutines on this component and report
 * true or false through an optional callback, while StopScriptImmediate starts the Stop command
 * without waiting. Every public operation first checks that the engine is initialized and an
 * IScriptPlayer service exists.
 */
using UnityEngine;
using System.Collections;
using System;
using Naninovel;
using Naninovel.Commands;

public class NaninovelScriptStopper : MonoBehaviour
{
    /// <summary>
    /// Shared by the Instance getter and Awake; Awake keeps the first registered component and
    /// destroys later copies.
    /// </summary>
    private static NaninovelScriptStopper instance;
    
    [Header("Debug Settings")]
    [SerializeField] private bool enableDebugLogs = true;
    
    public static NaninovelScriptStopper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<NaninovelScriptStopper>();
                if (instance == null)
                {
                    // Created only when no component exists in the scene; this new object is kept
                    // across scene loads.
                    GameObject go = new GameObject("NaninovelScriptStopper");
                    instance = go.AddComponent<NaninovelScriptStopper>();
                    DontDestroyOnLoad(go);
                }
            }
            return instance;
        }
    }
    
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            // Destroys the whole GameObject, including any other components placed on it.
            Destroy(gameObject);
        }
    }
    
    /// <summary>
    /// Stops the current Naninovel script using the official @stop command
    /// </summary>
    public void StopScript(Action<bool> onComplete = null)
    {
        if (!IsNaninovelReady())
        {
            LogDebug("❌ Naninovel not ready - cannot execute @stop command");
            // When the engine is not ready the callback runs synchronously with false before this
            // method returns.
            onComplete?.Invoke(false);
            return;
        }
        
        LogDebug("🛑 Executing official Naninovel @stop command...");
        // On the ready path the callback fires later, after the coroutine finishes, so callers
        // must not assume the script has stopped on return.
        StartCoroutine(StopScriptCoroutine(onComplete));
    }
    
    /// <summary>
    /// Stops the script immediately without waiting for callback
    /// </summary>
    public void StopScriptImmediate()
    {
        if (!IsNaninovelReady())
        {
            LogDebug("❌ Naninovel not ready - cannot execute @stop command");
            return;
        }
        
        try
        {
            // The task is not awaited, so the catch below only covers exceptions thrown before
            // ExecuteAsync returns its task.
            var stopCommand = new Naninovel.Commands.Stop();
            // For compatibility with different Naninovel versions
            #pragma warning disable CS0618 // Type or member is obsolete
            stopCommand.ExecuteAsync(default).Forget();
            #pragma warning restore CS0618
            
            LogDebug("✅ @stop command executed immediately");
        }
        catch (Exception e)
        {
            LogDebug($"❌ Error executing immediate @stop: {e.Message}");
        }
    }
    
    /// <summary>
    /// Checks if Naninovel is ready to execute commands
    /// </summary>
    private bool IsNaninovelReady()
    {
        // The && short-circuit keeps GetService from being called before the engine is
        // initialized.
        return Engine.Initialized && Engine.GetService<IScriptPlayer>() != null;
    }
    
    /// <summary>
    /// Gets the current script information for debugging; null when no script is playing
    /// </summary>
    public string GetCurrentScriptInfo()
    {
        if (!IsNaninovelReady())
        {
            return "Naninovel not ready";
        }
        
        var scriptPlayer = Engine.GetService<IScriptPlayer>();
        if (scriptPlayer != null && scriptPlayer.Playing)
        {
            string scriptName = scriptPlayer.PlayedScript?.Name ?? "Unknown";
            int currentIndex = scriptPlayer.PlayedIndex;
            return $"Playing: {scriptName} (Index: {currentIndex})";
        }
        
        return null;
    }
    
    /// <summary>
    /// Force stops all playback and resets the script state (equivalent to quick-load)
    /// </summary>
    public void ForceResetScriptState(Action<bool> onComplete = null)
    {
        if (!IsNaninovelReady())
        {
            LogDebug("❌ Naninovel not ready - cannot force reset");
            onComplete?.Invoke(false);
            return;
        }
        
        LogDebug("💥 Force resetting script state...");
        StartCoroutine(ForceResetCoroutine(onComplete));
    }
    
    private IEnumerator StopScriptCoroutine(Action<bool> onComplete)
    {
        bool success = false;
        bool commandFailed = false;
        
        // Use the official Naninovel Stop command
        var stopCommand = new Naninovel.Commands.Stop();
        // For compatibility with different Naninovel versions
            #pragma warning disable CS0618 // Type or member is obsolete
            var stopTask = stopCommand.ExecuteAsync(default);
            #pragma warning restore CS0618
        
        // ToCoroutine wraps the task so the coroutine can yield on it while frames keep running.
        yield return Naninovel.UniTask.ToCoroutine(() => stopTask);
        
        try
        {
            stopTask.GetAwaiter().GetResult();
            
            LogDebug("✅ Official @stop command completed successfully");
            success = true;
        }
        catch
        {
            commandFailed = true;
        }
        
        // Fallback: manual stop if command failed
        if (commandFailed || !success)
        {
            // Reached only when the awaited result threw, since success is set otherwise. A direct
            // scriptPlayer.Stop() then counts as success if the service exists and does not throw.
            LogDebug("❌ @stop command failed, trying manual fallback");
            try
            {
                var scriptPlayer = Engine.GetService<IScriptPlayer>();
                if (scriptPlayer != null)
                {
                    scriptPlayer.Stop();
                    LogDebug("⚠️ Fallback to manual scriptPlayer.Stop()");
                    success = true;
                }
            }
            catch (Exception fallbackEx)
            {
                LogDebug($"❌ Fallback stop also failed: {fallbackEx.Message}");
            }
        }
        
        // True if either the command or the manual fallback succeeded.
        onComplete?.Invoke(success);
    }
    
    private IEnumerator ForceResetCoroutine(Action<bool> onComplete)
    {
        bool success = false;
        bool hasError = false;
        
        var scriptPlayer = Engine.GetService<IScriptPlayer>();
        if (scriptPlayer != null)
        {
            // Step 1: Force stop using manual method
            try
            {
                // A failure here is recorded but does not abort; the wait and the Stop command
                // still run.
                scriptPlayer.Stop();
            }
            catch (Exception e)
            {
                LogDebug($"Error in step 1: {e.Message}");
                hasError = true;
            }
            
            // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the coroutine does not
            // move past this point.
            yield return new WaitForSeconds(0.1f);
            
            // Step 2: Execute official @stop command
            var stopCommand = new Naninovel.Commands.Stop();
            // For compatibility with different Naninovel versions
            #pragma warning disable CS0618 // Type or member is obsolete
            var stopTask = stopCommand.ExecuteAsync(default);
            #pragma warning restore CS0618
            yield return Naninovel.UniTask.ToCoroutine(() => stopTask);
            
            // After this settling pause, success is decided only by whether the player is still
            // playing; an error in step 1 does not set it to false.
            yield return new WaitForSeconds(0.1f);
            
            // Check if reset was successful
            if (!scriptPlayer.Playing)
            {
                LogDebug("✅ Force reset completed - script state is clean");
                success = true;
            }
            else
            {
                LogDebug("⚠️ Script still playing after force reset");
            }
        }
        
        // hasError only adds a log line and never changes the reported result.
        if (hasError)
        {
            LogDebug("❌ Errors occurred during force reset");
        }
        
        // If the IScriptPlayer service was null, the callback receives false without any waiting.
        onComplete?.Invoke(success);
    }
    
    private void LogDebug(string message)
    {
        // All messages from this class, failures included, go through here at info level, so
        // turning the flag off silences errors too.
        if (enableDebugLogs)
        {
            Debug.Log($"[NaninovelScriptStopper] {message}");
        }
    }
    
    // Convenience methods for static access
    
    /// <summary>
    /// Stops current script - static convenience method
    /// </summary>
    public static void StopCurrentScript(Action<bool> onComplete = null)
    {
        // Instance may create a new persistent GameObject on first use, so any static call can
        // spawn the component.
        Instance.StopScript(onComplete);
    }
    
    /// <summary>
    /// Instantly stops current script - static convenience method
    /// </summary>
    public static void StopCurrentScriptImmediate()
    {
        Instance.StopScriptImmediate();
    }
    
    /// <summary>
    /// Gets script status - static convenience method
    /// </summary>
    public static string GetScriptStatus()
    {
        // Returns "Naninovel not ready", a status line, or null when nothing is playing.
        return Instance.GetCurrentScriptInfo();
    }
    
    /// <summary>
    /// Force resets script state - static convenience method
    /// </summary>
    public static void ForceReset(Action<bool> onComplete = null)
    {
        Instance.ForceResetScriptState(onComplete);
    }
}
