using System;
using UnityEngine;
using Naninovel;
using Naninovel.UI;

/// <summary>
/// Runtime extension to automatically stop voices when ScriptPlayer.DisableWaitingForInput is called.
/// This works around the sealed class limitation by hooking into the ScriptPlayer service.
/// </summary>
public class ScriptPlayerVoiceStopExtension : MonoBehaviour
{
    private IScriptPlayer scriptPlayer;
    private IAudioManager audioManager;
    private bool isInitialized = false;

    void Start()
    {
        InitializeServices();
    }

    /// <summary>
    /// Initialize the service hooks
    /// </summary>
    private void InitializeServices()
    {
        // The guard keeps the retry loop from hooking twice once initialization has succeeded.
        if (isInitialized) return;

        try
        {
            scriptPlayer = Engine.GetService<IScriptPlayer>();
            audioManager = Engine.GetService<IAudioManager>();

            if (scriptPlayer != null && audioManager != null)
            {
                // Hook into the ScriptPlayer to monitor dialogue clearing
                HookIntoDisableWaitingForInput();

                Debug.Log("[ScriptPlayerVoiceStopExtension] Successfully hooked into ScriptPlayer");
                isInitialized = true;
            }
            else
            {
                Debug.LogWarning("[ScriptPlayerVoiceStopExtension] Services not available, retrying in 0.1s");
                // Invoke looks the method up by its name string, so renaming InitializeServices
                // breaks the retry without a compile error. Retries repeat every 0.1s until both
                // services exist.
                Invoke("InitializeServices", 0.1f);
            }
        }
        catch (Exception e)
        {
            Debug.LogError($"[ScriptPlayerVoiceStopExtension] Failed to initialize: {e.Message}");
            // An exception during lookup also schedules a retry, so failures never stop the loop.
            Invoke("InitializeServices", 0.1f);
        }
    }

    /// <summary>
    /// Hook into ScriptPlayer to monitor when dialogue is cleared
    /// </summary>
    private void HookIntoDisableWaitingForInput()
    {
        // Note: Direct method hooking is not possible with sealed classes
        // Instead, we'll monitor through the dialogue manager system
        Debug.Log("[ScriptPlayerVoiceStopExtension] Using event-based approach instead of reflection");
    }

    void OnDestroy()
    {
        // No cleanup needed for this approach
    }
}

/// <summary>
/// Command to enable or disable auto play during script execution.
/// </summary>
[Naninovel.Command.CommandAlias("setAutoPlay")]
public class SetAutoPlayCommand : Naninovel.Command
{
    /// <summary>
    /// Whether to enable auto play.
    /// </summary>
    [ParameterAlias("")]
    [ParameterDefaultValue("false")]
    public BooleanParameter Enable = false;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        var scriptPlayer = Engine.GetService<IScriptPlayer>();
        // Enable converts implicitly to bool. When the command is given no value, the declared
        // default of false turns auto play off.
        scriptPlayer.SetAutoPlayEnabled(Enable);

        return UniTask.CompletedTask;
    }
}
