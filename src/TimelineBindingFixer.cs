/*
 * Repairs animation track bindings on timeline directors by matching each track's name to a scene
 * object. After a short delay on Start or enable, it gathers directors from the inspector list,
 * and optionally from the whole scene, into one list without duplicates. For each timeline asset
 * it checks every animation track's binding and searches for a replacement when the binding is
 * missing or inactive. It then rebuilds the graph of any director whose bindings changed.
 * DebugBindings logs the current bindings using the same gathered list.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using System.Collections;
using System.Collections.Generic;

public class TimelineBindingFixer : MonoBehaviour
{
    [Header("Timeline References")]
    [SerializeField] private PlayableDirector[] timelineDirectors;
    [SerializeField] private bool findDirectorsAutomatically = true;

    [Header("Binding Fix Settings")]
    [SerializeField] private bool fixOnStart = true;
    [SerializeField] private bool fixOnEnable = false;
    /// <summary>
    /// Seconds to wait before the fix runs, so that other objects get their Start first.
    /// </summary>
    [SerializeField] private float delayBeforeFix = 0.1f;

    [Header("Debug")]
    [SerializeField] private bool enableDebugLogging = true;

    /// <summary>
    /// Rebuilt from scratch on every fix or debug call, so it holds no state between calls.
    /// </summary>
    private List<PlayableDirector> foundDirectors = new List<PlayableDirector>();

    void Start()
    {
        if (fixOnStart)
        {
            StartCoroutine(FixBindingsDelayed());
        }
    }

    void OnEnable()
    {
        if (fixOnEnable)
        {
            StartCoroutine(FixBindingsDelayed());
        }
    }

    private IEnumerator FixBindingsDelayed()
    {
        // Waits in scaled game time, so a time scale of zero holds the fix back.
        yield return new WaitForSeconds(delayBeforeFix);
        FixAllTimelineBindings();
    }

    private void FindTimelineDirectors()
    {
        // Clearing first stops directors destroyed since the last call from staying in the list.
        foundDirectors.Clear();

        if (timelineDirectors != null)
        {
            foreach (var director in timelineDirectors)
            {
                if (director != null && !foundDirectors.Contains(director))
                {
                    foundDirectors.Add(director);
                }
            }
        }

        if (findDirectorsAutomatically)
        {
            // The Contains checks add a director only once, even when it is both in the array and
            // in the scene.
            PlayableDirector[] allDirectors = FindObjectsOfType<PlayableDirector>();
            foreach (var director in allDirectors)
            {
                if (director != null && !foundDirectors.Contains(director))
                {
                    foundDirectors.Add(director);
                }
            }
        }

        if (enableDebugLogging)
        {
            Debug.Log($"[TimelineBindingFixer] Found {foundDirectors.Count} timeline directors");
        }
    }

    public void FixAllTimelineBindings()
    {
        FindTimelineDirectors();

        foreach (var director in foundDirectors)
        {
            if (director != null)
            {
                FixTimelineBindings(director);
            }
        }
    }

    private void FixTimelineBindings(PlayableDirector director)
    {
        // Only timeline assets have tracks to inspect; other playable assets are left alone.
        if (director.playableAsset == null) return;

        TimelineAsset timeline = director.playableAsset as TimelineAsset;
        if (timeline == null) return;

        if (enableDebugLogging)
        {
            Debug.Log($"[TimelineBindingFixer] Fixing bindings for timeline: {timeline.name}");
        }

        bool hasFixedBindings = false;

        // Only animation tracks are checked; other track types keep their bindings.
        foreach (var track in timeline.GetOutputTracks())
        {
            if (track is AnimationTrack animTrack)
            {
                UnityEngine.Object currentBinding = director.GetGenericBinding(animTrack);

                if (NeedsBindingFix(currentBinding, animTrack.name))
                {

                    if (TryFixBinding(director, animTrack, animTrack.name))
                    {
                        hasFixedBindings = true;
                    }
                }
            }
        }

        if (hasFixedBindings)
        {
            // The graph is rebuilt once, after all tracks are handled, and only when at least one
            // track was rebound.
            director.RebuildGraph();
            if (enableDebugLogging)
            {
                Debug.Log($"[TimelineBindingFixer] Rebuilt graph for {director.name}");
            }
        }
    }

    private bool NeedsBindingFix(UnityEngine.Object binding, string trackName)
    {

        // A missing or destroyed binding needs a fix, and so does a binding whose GameObject is
        // inactive in the hierarchy.
        if (binding == null) return true;

        if (binding is Component comp && !comp.gameObject.activeInHierarchy) return true;

        if (binding is GameObject go)
        {
            if (!go.activeInHierarchy) return true;

            if (go.GetComponent<Animator>() == null && go.GetComponent<Transform>() == null)
            {
                return true;
            }
        }

        // Any other binding, such as an active component, is left as it is.
        return false;
    }

    private bool TryFixBinding(PlayableDirector director, TrackAsset track, string trackName)
    {

        // A failed search leaves the old binding in place and returns false, so this track alone
        // does not cause a rebuild.
        GameObject targetObject = FindTargetObject(trackName);

        if (targetObject != null)
        {
            director.SetGenericBinding(track, targetObject);
            if (enableDebugLogging)
            {
                Debug.Log($"[TimelineBindingFixer] Fixed binding for track '{trackName}' to {targetObject.name}");
            }
            return true;
        }

        if (enableDebugLogging)
        {
            Debug.LogWarning($"[TimelineBindingFixer] Could not find target object for track '{trackName}'");
        }
        return false;
    }

    private GameObject FindTargetObject(string trackName)
    {

        GameObject found = GameObject.Find(trackName);
        if (found != null) return found;

        // The markers are removed in this order so that 'Animation' goes before 'Anim'.
        // 'PlayerAnimationTrack' becomes 'PlayerAnimation' and then 'Player'; removing 'Anim'
        // first would leave 'Playeration'. Replace is case-sensitive.
        string cleanName = trackName.Replace("Track", "").Replace("Animation", "").Replace("Anim", "").Trim();
        found = GameObject.Find(cleanName);
        if (found != null) return found;

        // Skipped when stripping leaves nothing, because Contains with an empty string is true for
        // every name.
        if (cleanName.Length > 0)
        {
            GameObject[] allObjects = FindObjectsOfType<GameObject>();
            foreach (var obj in allObjects)
            {
                // Either name may contain the other, so 'Player' matches objects named 'Player2'
                // or 'Play'. The first object the scene search returns wins.
                if (obj.name.Contains(cleanName) || cleanName.Contains(obj.name))
                {
                    return obj;
                }
            }
        }

        // The last resort compares the raw track name with this fixer's own GameObject name.
        if (trackName.Contains(gameObject.name) || gameObject.name.Contains(trackName))
        {
            return gameObject;
        }

        return null;
    }

    /// <summary>
    /// Same as FixAllTimelineBindings, but without the delay.
    /// </summary>
    public void ManualFixBindings()
    {
        FixAllTimelineBindings();
    }

    /// <summary>
    /// Logs each animation track's current binding without changing anything.
    /// </summary>
    public void DebugBindings()
    {
        FindTimelineDirectors();

        foreach (var director in foundDirectors)
        {
            if (director != null && director.playableAsset != null)
            {
                TimelineAsset timeline = director.playableAsset as TimelineAsset;
                if (timeline != null)
                {
                    Debug.Log($"[TimelineBindingFixer] Timeline: {timeline.name}");
                    foreach (var track in timeline.GetOutputTracks())
                    {
                        if (track is AnimationTrack)
                        {
                            UnityEngine.Object binding = director.GetGenericBinding(track);
                            Debug.Log($"  Track '{track.name}' -> {binding}");
                        }
                    }
                }
            }
        }
    }
}
