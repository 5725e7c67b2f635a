/*
 * Keeps one persistent instance that pauses other playing timelines when a registered timeline
 * starts, and restores the camera to its paused-time pose when that timeline stops. Each paused
 * director is pushed onto a stack, with a camera snapshot and a paused flag stored in dictionaries
 * keyed by director. On stop, the stopped director is removed from all three. The stack is then
 * popped until a director with both entries is found, and its camera is restored. Paused timelines
 * are not resumed here, and only registered directors send their events to these handlers.
 */
using UnityEngine;
using UnityEngine.Playables;
using System.Collections.Generic;
using System.Linq;

public class TimelineManager : MonoBehaviour
{
    public static TimelineManager Instance { get; private set; }

    /// <summary>
    /// The most recently interrupted timeline is on top. A director that is paused again after
    /// being resumed elsewhere is pushed again, so entries can repeat.
    /// </summary>
    private Stack<PlayableDirector> timelineStack = new Stack<PlayableDirector>();
    private Dictionary<PlayableDirector, CameraPositionData> savedCameraPositions = new Dictionary<PlayableDirector, CameraPositionData>();

    /// <summary>
    /// True means this manager paused the director; the entry is removed when that director stops
    /// or is unregistered.
    /// </summary>
    private Dictionary<PlayableDirector, bool> pausedByManager = new Dictionary<PlayableDirector, bool>();

    /// <summary>
    /// Holds both orthographic size and field of view so that restoring can use whichever matches
    /// the camera's projection at that time.
    /// </summary>
    private struct CameraPositionData
    {
        public Vector3 position;
        public Quaternion rotation;
        public float orthographicSize;
        public float fieldOfView;
        public Camera camera;
    }

    private void Awake()
    {
        // The first instance survives scene loads; any later one destroys its whole GameObject.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void OnTimelineStarted(PlayableDirector director)
    {
        if (director == null) return;

        // The list is built before the loop, so pausing directors cannot change the sequence being
        // iterated.
        foreach (var otherDirector in FindObjectsOfType<PlayableDirector>()
            .Where(d => d != director && d != null && d.state == PlayState.Playing).ToList())
        {
            if (otherDirector.state != PlayState.Playing) continue;

            // A playing director is not paused now, so a flag left from an earlier pause is cleared.
            pausedByManager.Remove(otherDirector);

            if (!pausedByManager.ContainsKey(otherDirector) || !pausedByManager[otherDirector])
            {

                // Setting the current time again and evaluating applies the timeline at that frame
                // to its bound objects, so the camera read next matches the paused frame.
                double currentTime = otherDirector.time;
                otherDirector.time = currentTime;
                otherDirector.Evaluate();

                CameraPositionData cameraData = GetCameraPositionFromTimeline(otherDirector);
                savedCameraPositions[otherDirector] = cameraData;

                otherDirector.Pause();
                pausedByManager[otherDirector] = true;

                // Writes the time back after Pause so the paused position is the one the snapshot
                // was taken at.
                otherDirector.time = currentTime;

                timelineStack.Push(otherDirector);

                Debug.Log($"[TimelineManager] Paused timeline '{otherDirector.name}' and saved camera position (pos: {cameraData.position}) because '{director.name}' started playing.");
            }
        }
    }

    public void OnTimelineStopped(PlayableDirector director)
    {
        if (director == null) return;

        // The stopped director's own flag and snapshot are removed first, so its camera can never
        // be the one restored.
        if (pausedByManager.ContainsKey(director))
        {
            pausedByManager.Remove(director);
        }

        if (savedCameraPositions.ContainsKey(director))
        {
            savedCameraPositions.Remove(director);
        }

        // Removes the stopped director and destroyed ones while keeping the order. With stack A,
        // B, C (C on top) and B stopping, popping fills temp with C then A, and pushing back gives
        // A under C.
        Stack<PlayableDirector> tempStack = new Stack<PlayableDirector>();
        while (timelineStack.Count > 0)
        {
            PlayableDirector dir = timelineStack.Pop();
            if (dir != null && dir != director)
            {
                tempStack.Push(dir);
            }
        }
        while (tempStack.Count > 0)
        {
            timelineStack.Push(tempStack.Pop());
        }

        // Entries without both a flag and a snapshot are popped and dropped. The first entry with
        // both has its camera restored and the loop ends, which leaves deeper entries for later
        // stops.
        while (timelineStack.Count > 0)
        {
            PlayableDirector previousDirector = timelineStack.Pop();

            if (previousDirector == null) continue;

            if (pausedByManager.ContainsKey(previousDirector) && pausedByManager[previousDirector] &&
                savedCameraPositions.ContainsKey(previousDirector))
            {
                CameraPositionData cameraData = savedCameraPositions[previousDirector];
                RestoreCameraPosition(cameraData);
                savedCameraPositions.Remove(previousDirector);

                Debug.Log($"[TimelineManager] Restored camera to timeline '{previousDirector.name}' position (pos: {cameraData.position}) after '{director.name}' stopped. Timeline remains paused.");
                break;
            }
        }
    }

    public void RegisterTimeline(PlayableDirector director)
    {
        if (director == null) return;

        // Removing before adding keeps a single subscription per handler when a director is
        // registered more than once; removing an absent handler does nothing.
        director.played -= OnTimelineStarted;
        director.stopped -= OnTimelineStopped;

        director.played += OnTimelineStarted;
        director.stopped += OnTimelineStopped;

        Debug.Log($"[TimelineManager] Registered timeline '{director.name}' for automatic interruption handling.");
    }

    public void UnregisterTimeline(PlayableDirector director)
    {
        if (director == null) return;

        director.played -= OnTimelineStarted;
        director.stopped -= OnTimelineStopped;

        // The director stays in the stack, but with no flag or snapshot it is dropped when popped.
        if (pausedByManager.ContainsKey(director))
        {
            pausedByManager.Remove(director);
        }

        if (savedCameraPositions.ContainsKey(director))
        {
            savedCameraPositions.Remove(director);
        }

        Debug.Log($"[TimelineManager] Unregistered timeline '{director.name}'.");
    }

    public void AutoRegisterAllTimelines()
    {
        PlayableDirector[] allDirectors = FindObjectsOfType<PlayableDirector>();
        foreach (var director in allDirectors)
        {
            if (director != null)
            {
                RegisterTimeline(director);
            }
        }
        Debug.Log($"[TimelineManager] Auto-registered {allDirectors.Length} timeline(s) in the scene.");
    }

    public void RestorePreviousCameraPosition()
    {
        if (timelineStack.Count > 0)
        {
            // Pops exactly one entry. If that entry lacks a flag or a snapshot, it is discarded
            // and nothing is restored or logged.
            PlayableDirector previousDirector = timelineStack.Pop();
            if (previousDirector != null && pausedByManager.ContainsKey(previousDirector) &&
                pausedByManager[previousDirector] && savedCameraPositions.ContainsKey(previousDirector))
            {
                RestoreCameraPosition(savedCameraPositions[previousDirector]);
                savedCameraPositions.Remove(previousDirector);
                Debug.Log($"[TimelineManager] Manually restored camera to timeline '{previousDirector.name}' position.");
            }
        }
        else
        {
            Debug.LogWarning("[TimelineManager] No previous timeline camera position to restore.");
        }
    }

    private CameraPositionData GetCameraPositionFromTimeline(PlayableDirector director)
    {
        CameraPositionData data = new CameraPositionData();

        // The search returns null only when the director or its asset is missing, or when no main
        // camera exists. The fallback then uses the main camera; with no camera at all, the
        // snapshot holds none and restoring it does nothing.
        Camera timelineCamera = FindCameraControlledByTimeline(director);

        if (timelineCamera != null)
        {
            data.camera = timelineCamera;
            data.position = timelineCamera.transform.position;
            data.rotation = timelineCamera.transform.rotation;
            data.orthographicSize = timelineCamera.orthographicSize;
            data.fieldOfView = timelineCamera.fieldOfView;
        }
        else
        {
            Camera mainCamera = Camera.main;
            if (mainCamera != null)
            {
                data.camera = mainCamera;
                data.position = mainCamera.transform.position;
                data.rotation = mainCamera.transform.rotation;
                data.orthographicSize = mainCamera.orthographicSize;
                data.fieldOfView = mainCamera.fieldOfView;
            }
        }

        return data;
    }

    private Camera FindCameraControlledByTimeline(PlayableDirector director)
    {
        if (director == null || director.playableAsset == null) return null;

        // Each output's bound object is checked in turn, and the first hit wins. A Camera matches
        // directly; a Transform matches through a Camera on it or on its children. After that
        // comes a camera under the director's object, then the main camera.
        foreach (var output in director.playableAsset.outputs)
        {
            if (output.sourceObject == null) continue;

            UnityEngine.Object boundObject = director.GetGenericBinding(output.sourceObject);

            if (boundObject is Camera camera)
            {
                return camera;
            }

            if (boundObject is Transform transform)
            {

                Camera cam = transform.GetComponent<Camera>();
                if (cam != null) return cam;

                cam = transform.GetComponentInChildren<Camera>();
                if (cam != null) return cam;
            }
        }

        if (director.gameObject != null)
        {
            Camera cam = director.gameObject.GetComponentInChildren<Camera>();
            if (cam != null) return cam;
        }

        return Camera.main;
    }

    private void RestoreCameraPosition(CameraPositionData data)
    {
        if (data.camera == null) return;

        data.camera.transform.position = data.position;
        data.camera.transform.rotation = data.rotation;

        // Only the setting that matches the camera's current projection is written back.
        if (data.camera.orthographic)
        {
            data.camera.orthographicSize = data.orthographicSize;
        }
        else
        {
            data.camera.fieldOfView = data.fieldOfView;
        }
    }

    /// <summary>
    /// Forgets all stacked directors and snapshots but leaves the event subscriptions in place.
    /// </summary>
    public void Clear()
    {
        timelineStack.Clear();
        savedCameraPositions.Clear();
        pausedByManager.Clear();
        Debug.Log("[TimelineManager] Cleared all timeline tracking data.");
    }

    private void OnDestroy()
    {

        // Unsubscribes from the directors found in the scene when this object is destroyed,
        // including directors that were never registered. Removing a handler that was never added
        // does nothing.
        foreach (var director in FindObjectsOfType<PlayableDirector>())
        {
            if (director != null)
            {
                director.played -= OnTimelineStarted;
                director.stopped -= OnTimelineStopped;
            }
        }
    }
}
