/*
 * Subscribes to its own director's play and stop events at Start. On each play it logs every
 * output track with its type and, for animation tracks, the bound object.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[RequireComponent(typeof(PlayableDirector))]
public class TimelinePlayableDebugger : MonoBehaviour
{
    private PlayableDirector director;

    void Start()
    {
        director = GetComponent<PlayableDirector>();
        // These handlers are added once in Start and are not removed in this class.
        director.played += OnDirectorPlayed;
        director.stopped += OnDirectorStopped;
    }

    private void OnDirectorPlayed(PlayableDirector obj)
    {
        // Nothing is logged on play when the asset is not a timeline asset.
        TimelineAsset timelineAsset = obj.playableAsset as TimelineAsset;
        if (timelineAsset != null)
        {
            foreach (var track in timelineAsset.GetOutputTracks())
            {
                Debug.Log($"Track: {track.name}, Type: {track.GetType()}");
                if (track is AnimationTrack animTrack)
                {
                    var component = obj.GetGenericBinding(track);
                    Debug.Log($"Animation track bound to: {component}");
                }
            }
        }
    }

    private void OnDirectorStopped(PlayableDirector obj)
    {
        Debug.Log("Timeline stopped");
    }
}
