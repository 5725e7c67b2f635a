/*
 * Invokes onSceneStart once, after the first frame has finished and then delay more seconds.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class SceneStartEventHandler : MonoBehaviour
{
    public float delay = 0.1f;
    public UnityEvent onSceneStart;

    void Start()
    {
        // Start with both EndOfFrame and a delay
        StartCoroutine(StartWithDelayAndEndOfFrame());
    }

    IEnumerator StartWithDelayAndEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        // WaitForSeconds runs on scaled time, so the event waits while the time scale is zero.
        yield return new WaitForSeconds(delay);
        onSceneStart.Invoke();
    }
}
