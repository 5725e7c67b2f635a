/*
 * Plays the show timeline each time the object is enabled. On Hide it plays the hide timeline,
 * waits for its duration and deactivates the object, so the next enable shows it again. isHiding
 * ignores repeated Hide calls while one is running.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

public class MenuTimelineController : MonoBehaviour
{
    [SerializeField] private PlayableDirector director;
    [SerializeField] private TimelineAsset showTimeline;
    [SerializeField] private TimelineAsset hideTimeline;

    private bool isHiding = false;

    void OnEnable()
    {
        PlayShowAnimation();
    }

    public void Hide()
    {
        if (!isHiding)
        {
            StartCoroutine(PlayHideAnimationAndDisable());
        }
    }

    private void PlayShowAnimation()
    {
        director.playableAsset = showTimeline;
        director.time = 0;
        director.Play();
    }

    private IEnumerator PlayHideAnimationAndDisable()
    {
        isHiding = true;
        director.playableAsset = hideTimeline;
        director.time = 0;
        director.Play();
        
        // Wait for animation duration
        yield return new WaitForSeconds((float)hideTimeline.duration);
        
        // The flag is cleared first because deactivation stops this coroutine, which leaves the
        // flag ready for the next Hide.
        isHiding = false;
        gameObject.SetActive(false);
    }

}
