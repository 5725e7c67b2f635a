using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Invokes onDestroyed when this object is destroyed. Optionally, it first waits and skips the
/// invoke if combat has reached GameOver.
/// </summary>
public class DestroyEventTrigger : MonoBehaviour
{
    [Header("Events")]
    [SerializeField] private UnityEvent onDestroyed;
    
    [Header("Safeguard Settings")]
    [Tooltip("If enabled, will check CombatManager GameState before triggering event")]
    [SerializeField] private bool checkGameState = false;
    
    [Tooltip("Delay in seconds before checking GameState and triggering event (only used if checkGameState is enabled)")]
    [SerializeField] private float safeguardDelay = 0.1f;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugLog = true;

    private void OnDestroy()
    {
        if (checkGameState)
        {
            // Start coroutine to check GameState after delay
            if (CombatManager.instance != null)
            {
                // The coroutine runs on CombatManager because coroutines on this object stop once
                // it is destroyed. The wait would otherwise never finish.
                CombatManager.instance.StartCoroutine(TriggerEventWithSafeguard());
            }
            else
            {
                // If CombatManager doesn't exist, trigger immediately
                if (showDebugLog)
                {
                    Debug.LogWarning($"⚠️ DestroyEventTrigger on {gameObject.name}: CombatManager.instance is null, triggering event immediately");
                }
                onDestroyed?.Invoke();
            }
        }
        else if (onDestroyed != null)
        {
            // Trigger immediately without safeguard
            onDestroyed.Invoke();
            if (showDebugLog)
            {
                Debug.Log($"🔥 Destroy event triggered on {gameObject.name}");
            }
        }
    }

    /// <summary>
    /// This is called from OnDestroy, so gameObject.name and the serialized fields are read after
    /// this object has been destroyed.
    /// </summary>
    private System.Collections.IEnumerator TriggerEventWithSafeguard()
    {
        // Wait for the specified delay
        yield return new WaitForSeconds(safeguardDelay);

        // Check GameState from CombatManager
        if (CombatManager.instance != null)
        {
            // Check if GameState is GameOver - if so, don't trigger the event
            if (CombatManager.instance.currentState == CombatManager.GameState.GameOver)
            {
                if (showDebugLog)
                {
                    Debug.Log($"⚠️ Destroy event blocked on {gameObject.name} - GameState is GameOver");
                }
                // A GameOver reached within the delay suppresses the event, so it does not run
                // during a game-over teardown.
                yield break; // Exit coroutine without triggering event
            }
        }
        else
        {
            if (showDebugLog)
            {
                Debug.LogWarning($"⚠️ DestroyEventTrigger: CombatManager.instance became null during safeguard delay");
            }
            // If the manager disappears during the wait, the event is dropped. This differs from
            // the immediate invoke used when the manager was already null at destroy time.
            yield break; // Exit coroutine without triggering event
        }

        // Safeguard checks passed, trigger the event
        if (onDestroyed != null)
        {
            onDestroyed.Invoke();
            if (showDebugLog)
            {
                Debug.Log($"🔥 Destroy event triggered on {gameObject.name} (after safeguard check)");
            }
        }
        else
        {
            if (showDebugLog)
            {
                Debug.LogWarning($"⚠️ DestroyEventTrigger: onDestroyed event is null on {gameObject.name}");
            }
        }
    }
    
    // Optional: Manual trigger method if you want to call it manually
    public void TriggerDestroyEvent()
    {
        // This invokes directly, skipping the GameOver safeguard even when checkGameState is set.
        onDestroyed?.Invoke();
    }
}
