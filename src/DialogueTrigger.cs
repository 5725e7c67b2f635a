using UnityEngine;
using Naninovel;

/// <summary>
/// Starts a Naninovel script at Label when an object tagged "Player" enters this 2D trigger.
/// </summary>
public class DialogueTrigger : MonoBehaviour
{
    [Header("Dialogue Configuration")]
    public string ScriptName;
    public string Label;
    
    // Event for external scripts to listen to
    public static event System.Action OnDialogueTriggered;

    [Header("Trigger Settings")]
    [Tooltip("If true, dialogue can be triggered multiple times")]
    [SerializeField] private bool isReplayable = false;
    
    [Tooltip("Minimum time between replays (only used if isReplayable is true)")]
    [SerializeField] private float replayDelay = 0f;
    
    private bool hasTriggered = false;
    private bool isTriggering = false;
    /// <summary>
    /// Starts far in the past so the first trigger is never held back by the cooldown.
    /// </summary>
    private float lastTriggerTime = -999f;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!other.CompareTag("Player"))
            return;
        
        // Check if we can trigger
        if (CanTriggerDialogue())
        {
            TriggerDialogue();
        }
    }

    private bool CanTriggerDialogue()
    {
        // If not replayable and already triggered, don't trigger
        if (!isReplayable && hasTriggered)
            return false;
        
        // If replayable, check cooldown
        if (isReplayable && Time.time - lastTriggerTime < replayDelay)
            return false;
        
        return true;
    }

    /// <summary>
    /// Public and async void, so callers can't await it and an exception here is not returned to
    /// the caller.
    /// </summary>
    public async void TriggerDialogue()
    {
        // Check if we can trigger
        if (isTriggering || (!isReplayable && hasTriggered))
            return;
        isTriggering = true;
            
        // Change game state to Dialogue when entering dialogue mode
        if (CombatManager.instance != null)
        {
            CombatManager.instance.ChangeState(CombatManager.GameState.Dialogue);
            Debug.Log("🎭 DialogueTrigger: Changed CombatManager state to Dialogue");
        }
        else
        {
            Debug.LogWarning("⚠️ DialogueTrigger: CombatManager instance not found - cannot change game state");
        }
        
        // 🔥 强制先同步 Unity 和 Naninovel 的语言，确保 UI 和配置文件一致
        if (LocaleSyncManager.Instance != null)
        {
            Debug.Log("🌐 Forcing locale sync before script load...");
            await LocaleSyncManager.Instance.ForceLocaleSyncBeforeScriptLoad();
            Debug.Log("✅ Locale sync completed before script load.");
        }
        
        // 速度优先：不再等待音频准备完成，直接处理输入后加载脚本
        IInputManager inputManager = Engine.GetService<IInputManager>();

        // Retry pattern (wait unitl inputManager finish initializing)
        int retryCount = 0;
        // Waits up to 10 frames for the input service; after that it continues without enabling
        // input.
        while (inputManager == null && retryCount < 10)
        {
            Debug.LogWarning($"InputManager is null, retrying... ({retryCount + 1}/10)");
            await UniTask.Yield();
            inputManager = Engine.GetService<IInputManager>();
            retryCount++;
        }

        if (inputManager != null)
        {
            inputManager.ProcessInput = true;
            Debug.Log("✅ Naninovel input enabled successfully");
        }
        else
        {
            Debug.LogError("Failed to get InputManager service after retries!");
        }

        // The waits are over; nothing below yields, so a second call can no longer overlap this one.
        isTriggering = false;

        // Listeners are notified before the script starts to play.
        OnDialogueTriggered?.Invoke();
        
        // No null check here, so a missing script player throws at the next line.
        var scriptPlayer = Engine.GetService<IScriptPlayer>();
        
        // Debug: 检查当前脚本状态
        if (scriptPlayer.Playing)
        {
            var currentScript = scriptPlayer.PlayedScript;
            string scriptName = currentScript?.Name ?? "Unknown";
            Debug.LogWarning($"🚨 Script state issue detected! ScriptPlayer is still playing '{scriptName}' when trying to start '{ScriptName}'. " +
                           "This indicates improper cleanup during scene transition.");
        }
        
        var cameraManager = Engine.GetService<ICameraManager>();
        if (cameraManager != null && !cameraManager.RenderUI)
        {
            cameraManager.RenderUI = true;
            Debug.Log("✅ Enabled UI rendering before script start");
        }

        // Play without awaiting to avoid blocking on heavy loads; progress notifications may be delayed slightly
        scriptPlayer.PreloadAndPlayAsync(ScriptName, Label).Forget();

        // Update trigger state
        hasTriggered = true;
        lastTriggerTime = Time.time;
    }
    
    /// <summary>
    /// Manually reset the trigger (only works with replayable triggers)
    /// Call this if you want to allow re-triggering without waiting for cooldown
    /// </summary>
    public void ResetTrigger()
    {
        // Resetting also clears the cooldown, so a replayable trigger can fire on the next entry.
        hasTriggered = false;
        lastTriggerTime = -999f;
    }
}
