using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Boss lifecycle: pauses the HUD timer, stops overtime spawning, registers with BossHUD, and fires
/// the win when the last win-condition boss falls.
/// </summary>
public class BossTrigger : MonoBehaviour
{
   [Header("Boss Settings")]
    public bool winCondition = false;
    private bool hasTriggeredWin = false;
    private bool isRegisteredToBossUI = false;
    private bool hasInitialized = false;
    private bool activationStateVerified = false;
    private bool isQuitting = false;

    [Header("Multi-Boss Behavior")]
    [Tooltip("Should this boss join existing boss fights when activated?")]
    public bool canJoinActiveFights = true;
    
    [Tooltip("Delay before joining active fight (seconds)")]
    public float joinDelay = 0.5f;
    
    [Tooltip("Delay before checking if this boss should trigger UI (seconds)")]
    public float uiTriggerDelay = 0.1f;
    
    // Static tracking for multiple bosses
    private static List<BossTrigger> activeBosses = new List<BossTrigger>();
    /// <summary>
    /// True once some boss has shown the UI; later bosses join the existing bar instead, and it is
    /// cleared when the last boss is defeated.
    /// </summary>
    private static bool bossUIInitialized = false;
    
    // Helper method to check if any boss is active
    public static bool HasActiveBoss()
    {
        return activeBosses.Count > 0;
    }

    void OnEnable()
    {
        // Add this boss to active tracking
        if (!activeBosses.Contains(this))
        {
            activeBosses.Add(this);
            Debug.Log($"📝 {gameObject.name} added to active bosses list. Total: {activeBosses.Count}");
        }

        // Reset verification flag
        activationStateVerified = false;

        // Apply immediate activation state
        ApplyBossActivationState();

        // Stop overtime spawning (call once when boss activates)
        if (CombatManager.instance != null)
        {
            // Runs on every enable, including re-enables, not just on first activation.
            CombatManager.instance.StopOvertimeSpawningAndDespawnAll();
        }

        // Only call StartCoroutine once (first boss to activate starts initialization)
        if (!hasInitialized)
        {
            if (HUDManager.Instance == null)
            {
                Debug.LogError("❌ HUDManager instance not found!");
                return;
            }

            StartCoroutine(DelayedUIIntialization());
            hasInitialized = true;
        }
    }
    
    // New method to apply activation state as soon as possible
    private void ApplyBossActivationState()
    {
        if (HUDManager.Instance == null)
            return;

        // Pause main timer immediately when any boss activates
        HUDManager.Instance.PauseTimer();

        // Show boss HUD immediately if this is the first boss or if UI isn't initialized yet
        if (activeBosses.Count > 0)
        {
            // Called from OnEnable after this boss was added, so Count == 1 means this is the only
            // boss.
            if (activeBosses.Count == 1 || !bossUIInitialized)
            {
                HUDManager.Instance.ShowBossHUD();
            }
        }
    }

    void Update()
    {
        // Check if boss state was applied correctly (if not verified via ApplyBossActivationState on enable)
        if (!activationStateVerified && HUDManager.Instance != null)
        {
            bool timerState = HUDManager.Instance.timer != null && HUDManager.Instance.timer.gameObject.activeInHierarchy;
            bool bossState = HUDManager.Instance.bossHUD != null && HUDManager.Instance.bossHUD.activeInHierarchy;

            // Verified once the timer object is hidden and the boss HUD is shown; until then
            // activation is re-applied every frame.
            if (!timerState && bossState)
            {
                activationStateVerified = true;
                return;
            }
            ApplyBossActivationState();
        }
    }

    void OnDisable()
    {
        // Unregister first, while the boss still counts as registered, then drop it from the
        // shared list.
        UnregisterFromBossUI();

        // Remove this boss from tracking
        activeBosses.Remove(this);
        Debug.Log($"📝 {gameObject.name} removed from active bosses list. Remaining: {activeBosses.Count}");

        // Allow UI initialization to run again when re-enabled
        hasInitialized = false;

        // Re-check overtime spawning if no more bosses exist
        if (activeBosses.Count == 0 && CombatManager.instance != null)
        {
            CombatManager.instance.RecheckOvertimeSpawningAfterBossEnd();
        }
    }

    void Start()
    {
        // Only start if we haven't already
        if (!hasInitialized && enabled)
        {
            if (HUDManager.Instance == null)
            {
                Debug.LogError("❌ HUDManager instance not found!");
                return;
            }

            StartCoroutine(DelayedUIIntialization());
            hasInitialized = true;
        }
    }

    System.Collections.IEnumerator DelayedUIIntialization()
    {
        yield return new WaitForSeconds(uiTriggerDelay);

        // The first boss, or one that won't join, takes over the UI; the others merge into the
        // existing bar.
        if (!canJoinActiveFights || !bossUIInitialized)
        {
            TriggerBossUI();
            bossUIInitialized = true;
        }
        else
        {
            RegisterToBossUI();
        }
    }
    
    void CheckAndJoinActiveFight()
    {
        // If there's already an active boss fight, join the UI updates
        if (HUDManager.Instance != null &&
            HUDManager.Instance.bossHUD != null &&
            HUDManager.Instance.bossHUD.activeInHierarchy)
        {
            Debug.Log($"🤺 {gameObject.name} joining existing boss fight!");
            
            // Delay the join slightly to ensure the boss has fully initialized
            StartCoroutine(JoinActiveFightDelayed());
        }
    }
    
    System.Collections.IEnumerator JoinActiveFightDelayed()
    {
        yield return new WaitForSeconds(joinDelay);
        RegisterToBossUI();
    }
    
    private void RegisterToBossUI()
    {
        if (isRegisteredToBossUI) return;
        
        if (HUDManager.Instance?.bossHUD != null)
        {
            BossHUD bossHUD = HUDManager.Instance.bossHUD.GetComponent<BossHUD>();
            if (bossHUD != null)
            {
                bossHUD.UpdateBoss(gameObject);
                isRegisteredToBossUI = true;
                Debug.Log($"✅ {gameObject.name} registered to BossHUD");
            }
        }
    }
    
    private void UnregisterFromBossUI()
    {
        if (!isRegisteredToBossUI) return;
        
        if (HUDManager.Instance?.bossHUD != null)
        {
            BossHUD bossHUD = HUDManager.Instance.bossHUD.GetComponent<BossHUD>();
            if (bossHUD != null)
            {
                bossHUD.RemoveBoss(gameObject);
                isRegisteredToBossUI = false;
                Debug.Log($"❌ {gameObject.name} unregistered from BossHUD");
            }
        }
    }

    public void TriggerBossUI()
    {
        if (HUDManager.Instance == null) return;

        Debug.Log($"📊 Triggering Boss UI for {gameObject.name}");
        
        HUDManager.Instance.ShowBossHUD();
        HUDManager.Instance.PauseTimer();
        
        // Register to the UI
        RegisterToBossUI();
    }
    
    public void DisableBossUI()
    {
        if (HUDManager.Instance == null) return;
        
        // Unregister this boss from UI
        UnregisterFromBossUI();
        
        // Check if this was the last boss
        if (!AreOtherBossesRemaining())
        {
            Debug.Log("📊 Disabling Boss UI - no other bosses remain");
            HUDManager.Instance.HideBossHUD();
            HUDManager.Instance.ResumeTimer();

            // Reset initialization flag when all bosses are defeated
            // so that new fights can properly initialize UI
            bossUIInitialized = false;
        }
    }
    
    /// <summary>
    /// Counts only bosses still active in the hierarchy, so an inactive but still-listed boss does
    /// not block the win.
    /// </summary>
    private bool AreOtherBossesRemaining()
    {
        // Check if any other bosses are still active
        bool otherBossesInList = activeBosses.Any(boss => 
            boss != this && boss.gameObject.activeInHierarchy);
        
        // Also check BossHUD's internal tracking
        if (HUDManager.Instance?.bossHUD != null)
        {
            BossHUD bossHUD = HUDManager.Instance.bossHUD.GetComponent<BossHUD>();
            if (bossHUD != null)
            {
                // We can't directly check BossHUD's active bosses, but we can rely on our tracking
                return otherBossesInList;
            }
        }
        
        return otherBossesInList;
    }
    
    public void HandleBossDefeat()
    {
        // After a win has fired, further defeat calls are ignored.
        if (hasTriggeredWin) return;
        
        // Always disable the UI for this boss
        DisableBossUI();
        
        // Only trigger win if no other bosses remain and this boss has win condition
        if (winCondition && !AreOtherBossesRemaining())
        {
            hasTriggeredWin = true;
            // Use a helper to ensure the call survives object destruction
            WinHelper.TriggerWinDelayed();
        }
    }

    // Helper class to ensure win triggers even when the boss object is destroyed
    private static class WinHelper
    {
        public static void TriggerWinDelayed()
        {
            if (WinCondition.Instance != null)
            {
                // SendMessage looks the method up by name; with DontRequireReceiver, a missing
                // TriggerWin is silently ignored.
                WinCondition.Instance.gameObject.SendMessage("TriggerWin", 0.1f, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnApplicationQuit()
    {
        isQuitting = true;
    }

    void OnDestroy()
    {
        // Fallback cleanup if bosses are destroyed directly (not on scene unload or quit)
        if (!hasTriggeredWin && !isQuitting && gameObject.scene.isLoaded)
        {
            // Destruction of a boss is treated as a defeat, so destroying any win-condition boss
            // directly can still fire the win.
            HandleBossDefeat();
        }
        
        // Ensure we're removed from tracking
        activeBosses.Remove(this);
    }
}
