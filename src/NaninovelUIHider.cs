using UnityEngine;
using System;
using Naninovel;
using System.Collections.Generic;

/// <summary>
/// NaninovelUIHider hides all Naninovel UI elements and/or actors using the same method as Naninovel's @hideUI and @hideAll commands.
/// This script mimics the functionality of the HideUI and HideActors commands from Naninovel.Commands namespace.
/// You can configure which elements to hide (UI and/or actors) via inspector or call the methods manually from code or via [InvokeCommand].
/// </summary>
public class NaninovelUIHider : MonoBehaviour
{
    [Header("Settings")]
    [Tooltip("Whether to allow user to toggle UI back on with hotkeys or clicks")]
    public bool allowToggle = false;
    
    [Tooltip("Hide all actors (equivalent to @hideAll command - characters, backgrounds, etc.)")]
    public bool hideActors = false;
    
    /// <summary>
    /// A value of 0 or less skips the extra delay.
    /// </summary>
    [Tooltip("Delay before hiding UI (in seconds). Use this if you need to wait for Naninovel to initialize.")]
    public float delayBeforeHiding = 0.1f;
    
    [Tooltip("Enable debug logging to see what's happening")]
    public bool enableDebugLogs = true;
    
    [Header("What to Hide")]
    [Tooltip("Hide all UI elements (equivalent to @hideUI command)")]
    public bool hideUI = true;
    
    /// <summary>
    /// async void: the caller cannot observe exceptions thrown here. HideNaninovelElements catches
    /// and logs its own.
    /// </summary>
    private async void Start()
    {
        // Wait for Naninovel to initialize
        await UniTask.Yield();
        
        // Optional delay to ensure Naninovel is fully ready
        if (delayBeforeHiding > 0)
        {
            await UniTask.Delay(TimeSpan.FromSeconds(delayBeforeHiding));
        }
        
        await HideNaninovelElements();
    }
    
    /// <summary>
    /// Hides Naninovel elements based on inspector settings
    /// </summary>
    private async UniTask HideNaninovelElements()
    {
        // Every failure is logged and swallowed, never rethrown.
        try
        {
            // Wait for Engine to be initialized first
            if (!Engine.Initialized)
            {
                if (enableDebugLogs)
                {
                    Debug.LogWarning("🔄 NaninovelUIHider: Naninovel Engine not initialized yet, waiting...");
                }
                
                // Polls every 100 ms for up to 5 s of scaled time.
                if (!await WaitForEngineInitialization(5f))
                {
                    Debug.LogError("❌ NaninovelUIHider: Naninovel Engine failed to initialize within timeout!");
                    return;
                }
            }
            
            // Hide UI if enabled
            if (hideUI)
            {
                // UI is hidden before actors, and the actor fades start only after this call
                // returns.
                await HideAllUI();
            }
            
            // Hide actors if enabled (equivalent to @hideAll command)
            if (hideActors)
            {
                await HideAllActors();
            }
        }
        catch (Exception e)
        {
            Debug.LogError($"❌ NaninovelUIHider: Error hiding Naninovel elements: {e.Message}");
        }
    }
    
    /// <summary>
    /// Hides all Naninovel UI elements (equivalent to @hideUI command without parameter)
    /// </summary>
    private async UniTask HideAllUI()
    {
        try
        {
            // Get UI Manager service
            var uiManager = Engine.GetService<IUIManager>();
            if (uiManager != null)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"🔄 NaninovelUIHider: Hiding all UI elements (allowToggle: {allowToggle})");
                }
                
                // With allowToggle false the player cannot bring the UI back through the toggle
                // input.
                uiManager.SetUIVisibleWithToggle(false, allowToggle);
                
                if (enableDebugLogs)
                {
                    Debug.Log("✅ NaninovelUIHider: Successfully hid all UI elements");
                }
            }
            else
            {
                Debug.LogError("❌ NaninovelUIHider: IUIManager service not found!");
            }
        }
        catch (Exception e)
        {
            Debug.LogError($"❌ NaninovelUIHider: Error hiding UI: {e.Message}");
        }
    }
    
    /// <summary>
    /// Hides all Naninovel actors (characters, backgrounds, etc.) - equivalent to @hideAll command
    /// </summary>
    private async UniTask HideAllActors()
    {
        try
        {
            if (enableDebugLogs)
            {
                Debug.Log("🔄 NaninovelUIHider: Hiding all actors (characters, backgrounds, etc.)");
            }
            
            // Get all actor managers (equivalent to what HideActors command does with null parameter)
            var allActorManagers = Engine.FindAllServices<IActorManager>();
            var hideTasks = new List<UniTask>();
            
            foreach (var actorManager in allActorManagers)
            {
                if (actorManager != null)
                {
                    // Get all actors from this manager
                    var allActors = actorManager.GetAllActors();
                    
                    foreach (var actor in allActors)
                    {
                        // Actors that are already hidden are skipped, so the logged count covers
                        // only the actors actually faded out.
                        if (actor != null && actor.Visible)
                        {
                            // Use actor manager's configuration for transition
                            var duration = actorManager.ActorManagerConfiguration?.DefaultDuration ?? 0.35f;
                            var easing = actorManager.ActorManagerConfiguration?.DefaultEasing ?? EasingType.Linear;
                            
                            // Create task to hide this actor
                            var hideTask = actor.ChangeVisibilityAsync(false, duration, easing);
                            hideTasks.Add(hideTask);
                        }
                    }
                }
            }
            
            // Wait for all actors to finish hiding
            if (hideTasks.Count > 0)
            {
                await UniTask.WhenAll(hideTasks);
                
                if (enableDebugLogs)
                {
                    Debug.Log($"✅ NaninovelUIHider: Successfully hid {hideTasks.Count} actors");
                }
            }
            else
            {
                if (enableDebugLogs)
                {
                    Debug.Log("ℹ️ NaninovelUIHider: No visible actors found to hide");
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError($"❌ NaninovelUIHider: Error hiding actors: {e.Message}");
        }
    }
    
    /// <summary>
    /// Waits for Naninovel Engine to be initialized with timeout
    /// </summary>
    private async UniTask<bool> WaitForEngineInitialization(float timeoutSeconds)
    {
        var startTime = Time.time;
        // Scaled Time.time, so a timeScale of 0 stalls this timeout.
        while (!Engine.Initialized && Time.time - startTime < timeoutSeconds)
        {
            await UniTask.Delay(100);
        }
        return Engine.Initialized;
    }
    
    /// <summary>
    /// Public method to manually trigger UI hiding from code or [InvokeCommand]
    /// This is the method that [InvokeCommand] can call directly
    /// </summary>
    public void HideElementsManually()
    {
        // Not awaited: this returns at the first await, and any errors are logged inside.
        HideNaninovelElements();
    }
    
    /// <summary>
    /// Immediately shows Naninovel UI back (equivalent to @showUI command)
    /// </summary>
    public void ShowUIBack()
    {
        try
        {
            if (!Engine.Initialized)
            {
                Debug.LogWarning("⚠️ NaninovelUIHider: Cannot show UI - Naninovel Engine not initialized");
                return;
            }
            
            var uiManager = Engine.GetService<IUIManager>();
            if (uiManager != null)
            {
                // Always re-enables toggling, whatever allowToggle was set to when hiding.
                uiManager.SetUIVisibleWithToggle(true, true);
                
                if (enableDebugLogs)
                {
                    Debug.Log("✅ NaninovelUIHider: UI shown back");
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError($"❌ NaninovelUIHider: Error showing UI: {e.Message}");
        }
    }
}
