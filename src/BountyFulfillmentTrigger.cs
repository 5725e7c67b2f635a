/*
 * Counts deaths of a set of enemies and fires the configured events only when every enemy is dead
 * and SignalBountyFulfilled has been called, in either order. InitializeTracking, run from Start,
 * reads each enemy's EnemyStats. It counts enemies that are already dead and adds a listener to
 * the OnDeathEvent of the live ones. Each reported death raises killedCount. Both a death and the
 * signal call TryInvokeEvents, which checks the two flags. UnsubscribeAll removes the listeners on
 * re-initialisation and on destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Tracks a list of enemy GameObjects and fires FulfillBounty once
/// all of them have been killed by the player. Death means OnDeathEvent —
/// objects destroyed by other triggers are not counted.
/// </summary>
public class BountyFulfillmentTrigger : MonoBehaviour
{
    [Header("Enemies to Track")]
    [Tooltip("Enemy GameObjects to track. Each must have EnemyStats. Only deaths through combat (Kill/OnDeathEvent) count; objects destroyed by other triggers are ignored.")]
    [SerializeField] private List<GameObject> enemyObjects = new List<GameObject>();

    [Header("Events")]
    [Tooltip("Invoked when all tracked enemies have been killed by the player AND SignalBountyFulfilled() has been called.")]
    [SerializeField] private UnityEvent[] onBountyFulfilledEvents = System.Array.Empty<UnityEvent>();

    [Header("Settings")]
    [Tooltip("If true, events fire only once even if SignalBountyFulfilled is called again.")]
    [SerializeField] private bool triggerOnce = true;

    [Header("Debug")]
    [SerializeField] private bool showDebugLog = false;

    /// <summary>
    /// Only enemies that were alive at setup and got a listener are kept here; UnsubscribeAll walks
    /// this list, so already-dead enemies never need removing.
    /// </summary>
    private List<EnemyStats> trackedStats = new List<EnemyStats>();
    private int killedCount = 0;
    /// <summary>
    /// Alive-at-setup plus already-dead; null entries and objects without EnemyStats are left out
    /// of the total.
    /// </summary>
    private int totalTracked = 0;
    private bool allEnemiesKilled = false;
    private bool bountySignalled = false;
    private bool hasTriggered = false;

    private void Start()
    {
        InitializeTracking();
    }

    /// <summary>
    /// Subscribes to OnDeathEvent on every enemy in the list.
    /// Idempotent: safe to call multiple times (re-subscribes).
    /// </summary>
    public void InitializeTracking()
    {
        // Removing the old listeners first stops a second InitializeTracking call from adding a
        // duplicate listener, which would count one death twice. Resetting bountySignalled here
        // means a signal given before a re-run has to be given again.
        UnsubscribeAll();
        killedCount = 0;
        allEnemiesKilled = false;
        bountySignalled = false;
        hasTriggered = false;
        trackedStats.Clear();

        if (enemyObjects == null || enemyObjects.Count == 0)
        {
            if (showDebugLog)
                Debug.LogWarning($"[BountyFulfillmentTrigger] {gameObject.name}: No enemies assigned to track.", this);
            return;
        }

        for (int i = 0; i < enemyObjects.Count; i++)
        {
            GameObject obj = enemyObjects[i];
            if (obj == null)
            {
                if (showDebugLog)
                    Debug.LogWarning($"[BountyFulfillmentTrigger] {gameObject.name}: Skipping null enemy entry.", this);
                continue;
            }

            EnemyStats stats = obj.GetComponent<EnemyStats>();
            if (stats == null)
            {
                Debug.LogWarning($"[BountyFulfillmentTrigger] {gameObject.name}: {obj.name} has no EnemyStats; skipping.", this);
                continue;
            }

            // An enemy that is already dead is counted up front instead of being subscribed.
            if (stats.IsKilled)
            {
                killedCount++;
                if (showDebugLog)
                    Debug.Log($"[BountyFulfillmentTrigger] {gameObject.name}: {obj.name} was already killed (count {killedCount}).", this);
                continue;
            }

            stats.OnDeathEvent.AddListener(OnEnemyKilledByPlayer);
            trackedStats.Add(stats);
        }

        // Example: three enemies, one already dead, gives trackedStats 2, killedCount 1,
        // totalTracked 3; two reported deaths then bring killedCount to 3.
        totalTracked = trackedStats.Count + killedCount;

        // The totalTracked > 0 test keeps a run where every entry was skipped from counting as all
        // killed, so the events cannot fire in that case.
        if (killedCount >= totalTracked && totalTracked > 0)
            allEnemiesKilled = true;

        if (showDebugLog)
            Debug.Log($"[BountyFulfillmentTrigger] {gameObject.name}: Tracking {totalTracked} enemies ({killedCount} already dead).", this);
    }

    private void OnEnemyKilledByPlayer()
    {
        killedCount++;

        if (showDebugLog)
            Debug.Log($"[BountyFulfillmentTrigger] {gameObject.name}: Enemy killed by player ({killedCount}/{totalTracked}).", this);

        // Uses >= rather than == so that a count which goes past the total still counts as
        // complete.
        if (killedCount >= totalTracked)
            allEnemiesKilled = true;

        TryInvokeEvents();
    }

    /// <summary>
    /// Call this from the story system when the bounty fulfilment has been
    /// chosen by the player. Events only fire once all enemies are also dead.
    /// </summary>
    public void SignalBountyFulfilled()
    {
        // The flag stays set, so the signal may come before the last kill and the final death will
        // then fire the events.
        bountySignalled = true;

        if (showDebugLog)
            Debug.Log($"[BountyFulfillmentTrigger] {gameObject.name}: Bounty fulfilment signalled. All killed: {allEnemiesKilled}.", this);

        TryInvokeEvents();
    }

    private void TryInvokeEvents()
    {
        if (!bountySignalled || !allEnemiesKilled)
            return;

        // When triggerOnce is false, every later kill or signal after both conditions are met
        // fires all events again.
        if (triggerOnce && hasTriggered)
            return;

        hasTriggered = true;

        // If the array is null, the lifted comparison with a null length is false, so the loop
        // body never runs.
        for (int i = 0; i < onBountyFulfilledEvents?.Length; i++)
        {
            onBountyFulfilledEvents[i]?.Invoke();
        }

        if (showDebugLog)
            Debug.Log($"[BountyFulfillmentTrigger] {gameObject.name}: Bounty fulfilled — invoked {onBountyFulfilledEvents?.Length ?? 0} event(s).", this);
    }

    private void UnsubscribeAll()
    {
        foreach (var stats in trackedStats)
        {
            // Unity's null check skips enemies that were destroyed in the meantime.
            if (stats != null)
                stats.OnDeathEvent.RemoveListener(OnEnemyKilledByPlayer);
        }
        trackedStats.Clear();
    }

    private void OnDestroy()
    {
        UnsubscribeAll();
    }

    public bool AllEnemiesKilled => allEnemiesKilled;
    public bool BountySignalled => bountySignalled;
    public int KilledCount => killedCount;
    public int TotalTracked => totalTracked;
}
