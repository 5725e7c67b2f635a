/*
 * Watches pairs of a source object and its reliant objects, and destroys the reliants once the
 * source reads as null. Update runs CheckAllPairs every frame, or every checkInterval seconds. For
 * each pair, CheckAllPairs destroys the reliants the first time the source is found missing. It
 * marks the pair complete once all reliants also read as null, and skips that pair from then on.
 * State is kept by list index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches source objects. When a source is gone, destroys all its reliant objects once.
/// </summary>
public class DestroyOnDestroyManager : MonoBehaviour
{
    [Header("Source -> Reliant Pairs")]
    [Tooltip("Each entry has one source object and its own reliant object array.")]
    [SerializeField]
    private List<DestroyPair> pairs = new List<DestroyPair>();

    [Header("Checking")]
    [Tooltip("How often to check scene presence. 0 means every frame.")]
    [Min(0f)]
    [SerializeField]
    private float checkInterval = 0f;

    [Header("Debug")]
    [SerializeField]
    private bool showDebugLog = false;

    [Serializable]
    public class DestroyPair
    {
        [Tooltip("Main object to watch. If this object is destroyed/missing, reliants will be destroyed.")]
        public GameObject source;

        [Tooltip("Objects that should be destroyed when source no longer exists.")]
        public GameObject[] reliants = Array.Empty<GameObject>();
    }

    /// <summary>
    /// Both sets hold list indices, not pair objects, so the state follows the position in the
    /// list. The first set means reliants have been destroyed; the second means the pair needs no
    /// further checks.
    /// </summary>
    private readonly HashSet<int> sourceAlreadyMissingHandled = new HashSet<int>();
    private readonly HashSet<int> completedPairs = new HashSet<int>();
    private float nextCheckTime;

    private void Update()
    {
        // With checkInterval 0.5, a check at time 2.0 schedules the next one for 2.5, and frames
        // in between return here; 0 skips the throttle.
        if (checkInterval > 0f && Time.time < nextCheckTime)
        {
            return;
        }

        nextCheckTime = Time.time + checkInterval;
        CheckAllPairs();
    }

    private void CheckAllPairs()
    {
        if (pairs == null || pairs.Count == 0)
        {
            return;
        }

        for (int i = 0; i < pairs.Count; i++)
        {
            if (completedPairs.Contains(i))
            {
                continue;
            }

            DestroyPair pair = pairs[i];
            if (pair == null)
            {
                // A null entry has nothing to watch, so it is retired at once.
                completedPairs.Add(i);
                continue;
            }

            // Unity's overloaded null is true both for an unassigned source and for a destroyed
            // one.
            bool sourceMissing = pair.source == null;
            // This guard makes Destroy run once per pair, however many checks follow.
            if (sourceMissing && !sourceAlreadyMissingHandled.Contains(i))
            {
                DestroyReliants(pair, i);
                sourceAlreadyMissingHandled.Add(i);
            }

            // Destroy takes effect at the end of the frame, so reliants destroyed on this pass
            // still read as non-null and the pair is completed on a later check.
            if (sourceMissing && AreAllReliantsDestroyed(pair))
            {
                completedPairs.Add(i);
                if (showDebugLog)
                {
                    Debug.Log($"{nameof(DestroyOnDestroyManager)} on {name}: Pair {i} fully cleared.");
                }
            }
        }
    }

    private void DestroyReliants(DestroyPair pair, int pairIndex)
    {
        if (pair.reliants == null || pair.reliants.Length == 0)
        {
            return;
        }

        for (int i = 0; i < pair.reliants.Length; i++)
        {
            GameObject reliant = pair.reliants[i];
            if (reliant == null)
            {
                continue;
            }

            Destroy(reliant);
            if (showDebugLog)
            {
                Debug.Log($"{nameof(DestroyOnDestroyManager)} on {name}: Destroying reliant '{reliant.name}' from pair {pairIndex}.");
            }
        }
    }

    private static bool AreAllReliantsDestroyed(DestroyPair pair)
    {
        // No reliants means the pair completes on the first check after its source goes missing.
        if (pair.reliants == null || pair.reliants.Length == 0)
        {
            return true;
        }

        for (int i = 0; i < pair.reliants.Length; i++)
        {
            if (pair.reliants[i] != null)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Optional manual trigger for instant checking from code or Inspector callbacks.
    /// </summary>
    public void CheckNow()
    {
        // Does not move nextCheckTime, so the throttled schedule in Update carries on unchanged.
        CheckAllPairs();
    }
}
