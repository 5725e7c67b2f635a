/*
 * Plays the assigned timeline once at Start; the hasPlayed flag makes later PlayTimeline calls
 * only log.
 */
using UnityEngine;
using UnityEngine.Playables;

public class OneTimeTimeline : MonoBehaviour
{
    [SerializeField] private PlayableDirector timeline;
    private bool hasPlayed = false;

    void Start()
    {
        // Keeps the director from starting on its own.
        timeline.playOnAwake = false;
        PlayTimeline();
    }

    public void PlayTimeline()
    {
        if (!hasPlayed)
        {
            timeline.Play();
            hasPlayed = true;
        }
        else
        {
            Debug.Log("Timeline has already played once.");
        }
    }

    public bool HasTimelinePlayed()
    {
        return hasPlayed;
    }
}
