using UnityEngine;

/// <summary>
/// Attach to UI panels that block gameplay (e.g. EffectInfoContainer).
/// When this GameObject becomes active, notifies CombatManager so game can be suspended.
/// When it is deactivated, requests resume; time is restored when all such panels are closed.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class MenuSuspendTrigger : MonoBehaviour
{
    /// <summary>
    /// How many enabled MenuSuspendTrigger instances are currently counted as pausing.
    /// (Only counts panels that are enabled and have not had OnDisable yet.)
    /// </summary>
    private static int _pauseRequestCount;

    /// <summary>
    /// True when the first counted panel changed the state to Paused itself.
    /// </summary>
    private static bool _pausedByTrigger;

    void OnEnable()
    {
        Debug.Log($"[MenuSuspendTrigger] OnEnable on '{gameObject.name}' (instance: {GetInstanceID()})");

        if (CombatManager.instance == null)
        {
            Debug.LogWarning($"[MenuSuspendTrigger] OnEnable skipped: CombatManager.instance is null (object: '{gameObject.name}')");
            return;
        }

        // The static counter outlives scene loads. An enable skipped while CombatManager is
        // missing is never counted, and its later disable still decrements.
        _pauseRequestCount++;
        Debug.Log($"[MenuSuspendTrigger] Pause request count = {_pauseRequestCount} (object: '{gameObject.name}')");

        // Only the first panel to open pauses. Recording previousState here lets other code return
        // to whatever state was interrupted.
        if (_pauseRequestCount == 1)
        {
            var cm = CombatManager.instance;
            // If something else already paused the game, previousState is left unchanged so its
            // original value survives.
            _pausedByTrigger = cm.currentState != CombatManager.GameState.Paused;
            if (cm.currentState != CombatManager.GameState.Paused)
            {
                cm.previousState = cm.currentState;
                Debug.Log($"[MenuSuspendTrigger] Setting Paused (previousState was {cm.previousState}, object: '{gameObject.name}')");
                cm.ChangeState(CombatManager.GameState.Paused);
            }
            else
                Debug.Log($"[MenuSuspendTrigger] Already Paused, no state change (object: '{gameObject.name}')");
        }
    }

    void OnDisable()
    {
        Debug.Log($"[MenuSuspendTrigger] OnDisable on '{gameObject.name}' (instance: {GetInstanceID()}, current count before: {_pauseRequestCount})");

        if (CombatManager.instance == null)
        {
            Debug.LogWarning($"[MenuSuspendTrigger] OnDisable skipped: CombatManager.instance is null (object: '{gameObject.name}')");
            if (_pauseRequestCount > 0)
                _pauseRequestCount--;
            return;
        }

        if (_pauseRequestCount > 0)
        {
            _pauseRequestCount--;
            Debug.Log($"[MenuSuspendTrigger] Pause request count = {_pauseRequestCount} (object: '{gameObject.name}')");

            // Resume happens only after the last counted panel closes, and it returns to
            // previousState only if this trigger did the pausing.
            if (_pauseRequestCount == 0)
            {
                var cm = CombatManager.instance;
                // A pause screen or other non-Paused state set while the panel was open is left
                // alone.
                if (cm != null && _pausedByTrigger && cm.currentState == CombatManager.GameState.Paused)
                {
                    _pausedByTrigger = false;
                    Debug.Log($"[MenuSuspendTrigger] Restoring to {cm.previousState} (object: '{gameObject.name}')");
                    cm.ChangeState(cm.previousState);
                }
                else
                    Debug.Log($"[MenuSuspendTrigger] Not restoring: cm is null or currentState is not Paused (currentState: {(cm != null ? cm.currentState.ToString() : "N/A")}, object: '{gameObject.name}')");
            }
        }
        else
        {
            // The count never goes below zero. Unmatched disables are only logged.
            Debug.LogWarning($"[MenuSuspendTrigger] OnDisable with count already 0 (possible double-disable or enable/disable order issue, object: '{gameObject.name}')");
        }
    }
}
