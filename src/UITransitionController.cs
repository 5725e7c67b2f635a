/*
 * Plays a set of PlayableDirector timelines when the attached Button is clicked, then raises
 * onAllTransitionsComplete once every started director has reported stopped. StartTransition adds
 * each director to a set, subscribes to its stopped event and plays it either at once or after its
 * delay through a coroutine. OnTimelineComplete removes each stopped director and finishes the
 * transition when the set is empty. An in-progress flag blocks repeat clicks, and the button can
 * stay non-interactable until completion or CancelTransition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;
using UnityEngine.Events;

[RequireComponent(typeof(Button))]
public class UITransitionController : MonoBehaviour
{
    [System.Serializable]
    public class TimelineEntry
    {
        public string description;
        public PlayableDirector timeline;
        [Tooltip("Optional delay before playing this timeline")]
        public float delay = 0f;
    }

    [Header("Timeline Configuration")]
    [Tooltip("All timelines that should play during this transition")]
    public List<TimelineEntry> transitionTimelines = new List<TimelineEntry>();
    [Tooltip("Optional: If true, will automatically stop timelines at start")]
    public bool resetTimelinesOnStart = true;

    [Header("Events")]
    [Tooltip("Events to trigger after ALL timelines finish")]
    public UnityEvent onAllTransitionsComplete;

    [Header("Options")]
    [Tooltip("Should the button be automatically disabled during transition?")]
    public bool disableButtonDuringTransition = true;

    private Button _button;
    private bool _transitionInProgress = false;
    /// <summary>
    /// Directors still expected to stop. A delayed play checks membership here, so clearing the set
    /// keeps pending delays from playing.
    /// </summary>
    private HashSet<PlayableDirector> _activeTimelines = new HashSet<PlayableDirector>();

    private void Awake()
    {
        _button = GetComponent<Button>();
        _button.onClick.AddListener(StartTransition);

        ValidateTimelines();
    }

    private void ValidateTimelines()
    {
        if (transitionTimelines.Count == 0)
        {
            Debug.LogWarning("No timelines assigned to MultiTimelineTransitionController on " + gameObject.name);
            return;
        }

        // Initialize all timelines to their first frame
        if (resetTimelinesOnStart)
        {
            foreach (var entry in transitionTimelines)
            {
                if (entry.timeline != null)
                {
                    entry.timeline.time = 0;
                    // Evaluate applies time zero to the bound objects, so they show the first
                    // frame before anything plays.
                    entry.timeline.Evaluate();
                    entry.timeline.Stop();
                }
                else
                {
                    Debug.LogError($"Null timeline found in MultiTimelineTransitionController on {gameObject.name}");
                }
            }
        }
    }

    public void StartTransition()
    {
        // Ignores clicks while a transition runs; with an empty list nothing starts and the flag
        // stays false.
        if (_transitionInProgress) return;
        if (transitionTimelines.Count == 0) return;

        _transitionInProgress = true;
        _activeTimelines.Clear();

        if (disableButtonDuringTransition)
        {
            _button.interactable = false;
        }

        // Play all timelines
        foreach (var entry in transitionTimelines)
        {
            if (entry.timeline == null) continue;

            _activeTimelines.Add(entry.timeline);
            // Subscribed before Play, so a director that stops at once is still counted.
            entry.timeline.stopped += OnTimelineComplete;

            if (entry.delay <= 0f)
            {
                entry.timeline.Play();
            }
            else
            {
                StartCoroutine(PlayTimelineDelayed(entry.timeline, entry.delay));
            }
        }
    }

    private IEnumerator PlayTimelineDelayed(PlayableDirector timeline, float delay)
    {
        yield return new WaitForSeconds(delay);
        // this != null is Unity's destroyed-object check. A director removed by CancelTransition
        // during the wait is not played.
        if (this != null && timeline != null && _activeTimelines.Contains(timeline))
        {
            timeline.Play();
        }
    }

    private void OnTimelineComplete(PlayableDirector director)
    {
        // Unsubscribed so that a later stop of the same director, outside a transition, does not
        // reach this handler.
        director.stopped -= OnTimelineComplete;
        _activeTimelines.Remove(director);

        // Check if all timelines have finished
        if (_activeTimelines.Count == 0)
        {
            // Example: with three directors, the set goes 3, 2, 1, 0, and only the last stop
            // completes the transition.
            CompleteAllTransitions();
        }
    }

    private void CompleteAllTransitions()
    {
        _transitionInProgress = false;

        if (disableButtonDuringTransition)
        {
            _button.interactable = true;
        }

        onAllTransitionsComplete?.Invoke();
    }

    public void CancelTransition()
    {
        foreach (var entry in transitionTimelines)
        {
            if (entry.timeline != null && _activeTimelines.Contains(entry.timeline))
            {
                // Unsubscribing before Stop keeps the stopped event from counting down the set, so
                // a cancel never raises onAllTransitionsComplete.
                entry.timeline.stopped -= OnTimelineComplete;
                entry.timeline.Stop();
            }
        }

        _activeTimelines.Clear();
        _transitionInProgress = false;

        if (disableButtonDuringTransition)
        {
            _button.interactable = true;
        }
    }

    private void OnDestroy()
    {
        if (_button != null)
        {
            _button.onClick.RemoveListener(StartTransition);
        }

        foreach (var entry in transitionTimelines)
        {
            if (entry.timeline != null)
            {
                // Removes this handler from directors that may outlive this component.
                entry.timeline.stopped -= OnTimelineComplete;
            }
        }
    }
}
