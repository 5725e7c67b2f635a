/*
 * Pauses, resumes or toggles the assigned director; pausing records this object's position and
 * resuming puts it back after Play.
 */
using UnityEngine;
using UnityEngine.Playables;

public class TimelineControl : MonoBehaviour
{
    public PlayableDirector director;
    private Vector3 savedPosition;

    public void TogglePlayPause()
    {
        // Toggling neither records nor restores the position.
        if (director.state == PlayState.Playing)
        {
            director.Pause();
        }
        else
        {
            director.Play();
        }
    }

    public void PauseTimeline()
    {
        savedPosition = transform.position;
        director.Pause();
    }

    public void ResumeTimeline()
    {
        director.Play();
        transform.position = savedPosition;
    }
}
