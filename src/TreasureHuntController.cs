using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Counts collected marked orbs and invokes events when the count reaches a threshold.
/// Place one instance in the scene and assign the same instance to each TreasureHuntOrb's "Controller" field.
/// </summary>
public class TreasureHuntController : MonoBehaviour
{
    [Header("Threshold")]
    [Tooltip("Number of marked orbs the player must collect to trigger the events.")]
    [SerializeField] private int threshold = 3;

    [Header("Events")]
    [Tooltip("Invoked when collected count reaches or exceeds the threshold. Fires in order.")]
    [SerializeField] private UnityEvent[] onThresholdReachedEvents = new UnityEvent[0];

    [Header("Options")]
    [Tooltip("If true, threshold events fire only once. If false, they fire every time collected count crosses the threshold again.")]
    [SerializeField] private bool triggerOnce = true;

    [Header("Debug")]
    [SerializeField] private bool showDebugLog;

    private int collectedCount;
    private bool hasTriggered;

    /// <summary>
    /// Number of orbs collected so far this play session.
    /// </summary>
    public int CollectedCount => collectedCount;

    /// <summary>
    /// True once collected count has reached or exceeded the threshold.
    /// </summary>
    public bool HasReachedThreshold => collectedCount >= threshold;

    /// <summary>
    /// Called by TreasureHuntOrb when a marked orb is collected. Do not call from inspector.
    /// </summary>
    public void OnOrbCollected(TreasureHuntOrb orb)
    {
        // A null orb is ignored and does not count.
        if (orb == null)
            return;

        collectedCount++;

        if (showDebugLog)
            Debug.Log($"[TreasureHuntController] Orb collected. Count: {collectedCount} / {threshold}", this);

        // Below the threshold nothing fires; for example, with threshold 3 the first two orbs only
        // raise the count.
        if (collectedCount < threshold)
            return;

        // With triggerOnce off, events fire on every collection at or above the threshold: the
        // 3rd, the 4th, and so on.
        if (triggerOnce && hasTriggered)
            return;

        hasTriggered = true;
        InvokeThresholdEvents();
    }

    /// <summary>
    /// Resets count and allows events to fire again.
    /// </summary>
    public void ResetProgress()
    {
        collectedCount = 0;
        hasTriggered = false;

        if (showDebugLog)
            Debug.Log("[TreasureHuntController] Progress reset.", this);
    }

    private void InvokeThresholdEvents()
    {
        if (onThresholdReachedEvents == null)
            return;

        for (int i = 0; i < onThresholdReachedEvents.Length; i++)
        {
            // Null slots are skipped, but the debug count below still includes them.
            if (onThresholdReachedEvents[i] != null)
                onThresholdReachedEvents[i].Invoke();
        }

        if (showDebugLog)
            Debug.Log($"[TreasureHuntController] Threshold reached. Invoked {onThresholdReachedEvents.Length} event(s).", this);
    }
}
