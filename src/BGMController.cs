using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Naninovel;

/// <summary>
/// Plays named BGM tracks through SoundManager, loops between custom start and end points, and
/// handles fades and timed track changes.
/// </summary>
public class BGMController : MonoBehaviour
{
    [System.Serializable]
    public class BGMTrack
    {
        public string name;
        public AudioClip clip;
        [Tooltip("If enabled, loops from the start (0:00:000) to the end of the clip. Otherwise uses custom loop times.")]
        public bool useNormalLoop = false;
        /// <summary>
        /// Example: "01:05:250" means 1 minute, 5 seconds and 250 ms, or 65.25 seconds.
        /// </summary>
        public string loopStartTime = "00:00:000";  // Format: MM:SS:mmm
        public string loopEndTime = "00:00:000";    // Format: MM:SS:mmm
    }

    [SerializeField] private bool playOnStart = true;
    [SerializeField] private string defaultTrackName = "Default";
    [SerializeField] private List<BGMTrack> bgmTracks = new List<BGMTrack>();
    
    [Header("BGM Transition Settings")]
    [SerializeField] public float defaultFadeOutTime = 2f;
    [SerializeField] public float defaultDowntime = 0f;
    [SerializeField] public float defaultFadeInTime = 2f;

    private Dictionary<string, BGMTrack> bgmDictionary = new Dictionary<string, BGMTrack>();
    private AudioSource bgmSource;
    private BGMTrack currentTrack;
    private float loopStartSeconds;
    private float loopEndSeconds;
    private Coroutine loopCoroutine;

    private void Awake()
    {
        // Build dictionary for quick lookup
        foreach (var track in bgmTracks)
        {
            // Duplicate names overwrite earlier entries, so the last track in the list wins.
            bgmDictionary[track.name] = track;
        }
    }

    private void Start()
    {
        // Silently skips autoplay when the default name is not in the list.
        if (playOnStart && bgmDictionary.ContainsKey(defaultTrackName))
        {
            PlayBGM(defaultTrackName);
        }
    }

    public void PlayBGM(string trackName)
    {
        // Validate track name
        if (!bgmDictionary.ContainsKey(trackName))
        {
            Debug.LogError($"BGM track '{trackName}' not found!");
            return;
        }

        // Stop current BGM if playing
        StopBGM();

        // Set up new track
        currentTrack = bgmDictionary[trackName];

        // Play the audio clip through SoundManager
        bgmSource = SoundManager.Instance.PlaySound(currentTrack.clip, AudioEnums.SoundCategory.BGM);

        if (bgmSource == null)
        {
            Debug.LogError("Failed to get BGM AudioSource from SoundManager!");
            return;
        }

        // Reset the audio source time
        bgmSource.time = 0f;

        // Convert times to seconds
        ConvertLoopTimes();

        // Start looping
        StartLooping();
    }

    private void ConvertLoopTimes()
    {
        if (currentTrack.useNormalLoop)
        {
            // For normal loop, start is 0 and end is the clip length
            loopStartSeconds = 0f;
            // A null clip gives an end of 0, which makes the loop check trigger every frame.
            loopEndSeconds = currentTrack.clip != null ? currentTrack.clip.length : 0f;
        }
        else
        {
            // For custom loop, convert from string format
            loopStartSeconds = ConvertTimeStringToSeconds(currentTrack.loopStartTime);
            loopEndSeconds = ConvertTimeStringToSeconds(currentTrack.loopEndTime);
            // An end of 0, the default "00:00:000", sets no end point: the track plays to the
            // clip's end, as a normal loop does
            if (loopEndSeconds == 0f && currentTrack.clip != null)
            {
                loopEndSeconds = currentTrack.clip.length;
            }
        }
    }

    /// <summary>
    /// Expects exactly three colon-separated parts; any other count logs an error and returns 0.
    /// Non-numeric parts make float.Parse throw.
    /// </summary>
    private float ConvertTimeStringToSeconds(string timeString)
    {
        // Format: MM:SS:mmm
        string[] parts = timeString.Split(':');
        if (parts.Length != 3)
        {
            Debug.LogError($"Invalid time format: {timeString}. Use MM:SS:mmm");
            return 0f;
        }

        float minutes = float.Parse(parts[0]);
        float seconds = float.Parse(parts[1]);
        // The last part is always divided by 1000, so "5" means 5 ms, not 500 ms.
        float milliseconds = float.Parse(parts[2]) / 1000f;

        // Example: "02:30:500" gives 2*60 + 30 + 0.5 = 150.5 seconds.
        return (minutes * 60f) + seconds + milliseconds;
    }

    private void StartLooping()
    {
        // Stop any existing loop coroutine
        if (loopCoroutine != null)
        {
            StopCoroutine(loopCoroutine);
        }

        // Start new loop coroutine
        loopCoroutine = StartCoroutine(LoopBGM());
    }

    private IEnumerator LoopBGM()
    {
        while (true)
        {
            // Waits one frame first so the loop check runs after the source has started playing.
            yield return null;  // Check every frame

            // If AudioSource not valid, try to restart from SoundManager
            if (bgmSource == null || !bgmSource.isPlaying)
            {
                if (currentTrack != null)
                {
                    bgmSource = SoundManager.Instance.PlaySound(currentTrack.clip, AudioEnums.SoundCategory.BGM);
                    if (bgmSource == null)
                    {
                        Debug.LogError("Failed to restart BGM AudioSource!");
                        yield break;
                    }
                    // A source that stopped at the clip's end loops on from the loop start
                    bgmSource.time = loopStartSeconds;
                }
                else
                {
                    yield break;
                }
            }

            // Check if we've reached the loop end point or the end of the clip
            if (bgmSource.time >= loopEndSeconds || bgmSource.time >= bgmSource.clip.length)
            {
                // Print the exact time just before looping
                Debug.Log($"[BGMController] About to loop. Current time: {bgmSource.time}, loopEndSeconds: {loopEndSeconds}");

                // Stop the audio to completely clear any buffered audio
                bgmSource.Stop();

                // Jump back to loop start
                bgmSource.time = loopStartSeconds;

                // Print the time right after setting
                Debug.Log($"[BGMController] Set time to loopStartSeconds: {loopStartSeconds}, actual time after set: {bgmSource.time}");

                // Restart playback
                bgmSource.Play();

                // Print the time after Play()
                Debug.Log($"[BGMController] After Play(), time is: {bgmSource.time}");
            }
        }
    }

    public void StopBGM()
    {
        if (bgmSource != null)
        {
            bgmSource.Stop();
            // Clearing the reference makes later pause, resume and fade calls see no active BGM.
            bgmSource = null;
        }

        if (loopCoroutine != null)
        {
            StopCoroutine(loopCoroutine);
            loopCoroutine = null;
        }
    }

    public void PauseBGM()
    {
        if (bgmSource != null)
        {
            bgmSource.Pause();
            if (loopCoroutine != null)
            {
                StopCoroutine(loopCoroutine);
                loopCoroutine = null;
            }
        }
    }

    public void ResumeBGM()
    {
        if (bgmSource != null && !bgmSource.isPlaying)
        {
            // The coroutine is restarted because pausing stopped it.
            bgmSource.UnPause();
            // Restart looping since it was paused
            StartLooping();
        }
    }

    /// <summary>
    /// Fades out the currently playing BGM over the specified duration.
    /// </summary>
    /// <param name="fadeDuration">Duration of the fade in seconds</param>
    /// <param name="onFadeComplete">Optional callback when fade completes</param>
    public void FadeOutBGM(float fadeDuration = -1f, System.Action onFadeComplete = null)
    {
        // Use default fade out time if not specified
        if (fadeDuration < 0f)
        {
            // Any negative duration, including the -1 default, selects the inspector fade-out
            // time.
            fadeDuration = defaultFadeOutTime;
        }
        // With nothing playing the callback still runs at once, so callers waiting on it are never
        // left hanging.
        if (bgmSource == null || !bgmSource.isPlaying)
        {
            Debug.Log("FadeOutBGM: No BGM playing to fade out");
            if (onFadeComplete != null) onFadeComplete();
            return;
        }

        Debug.Log($"Starting BGM fade out over {fadeDuration} seconds. Current volume: {bgmSource.volume}");
        StartCoroutine(FadeOutCoroutine(fadeDuration, onFadeComplete));
    }

    /// <summary>
    /// Naninovel signal-friendly version of FadeOutBGM (supports void return).
    /// </summary>
    public void FadeOutBGMSignal()
    {
        FadeOutBGM();
    }

    /// <summary>
    /// Fades in the currently playing BGM over the specified duration.
    /// </summary>
    /// <param name="fadeDuration">Duration of the fade in seconds</param>
    /// <param name="onFadeComplete">Optional callback when fade completes</param>
    public void FadeInBGM(float fadeDuration = 2f, System.Action onFadeComplete = null)
    {
        if (bgmSource == null)
        {
            Debug.Log("FadeInBGM: No AudioSource available");
            if (onFadeComplete != null) onFadeComplete();
            return;
        }

        Debug.Log($"Starting BGM fade in over {fadeDuration} seconds. Current volume: {bgmSource.volume}");
        StartCoroutine(FadeInCoroutine(fadeDuration, onFadeComplete));
    }

    /// <summary>
    /// Coroutine that handles the fade out process.
    /// </summary>
    private IEnumerator FadeOutCoroutine(float fadeDuration, System.Action onFadeComplete)
    {
        float startVolume = bgmSource.volume;
        float timer = 0f;
        float lastLogTime = 0f;

        Debug.Log($"BGM fade out started from volume {startVolume}");

        // Uses unscaled time so the fade keeps going when Time.timeScale is 0, such as in a paused
        // menu.
        while (timer < fadeDuration)
        {
            timer += Time.unscaledDeltaTime;
            // With a zero duration the loop body never runs and the volume jumps straight to 0.
            float progress = timer / fadeDuration;
            
            // Smooth fade out using linear interpolation
            bgmSource.volume = Mathf.Lerp(startVolume, 0f, progress);

            // Log progress every 0.5 seconds
            if (timer - lastLogTime >= 0.5f)
            {
                Debug.Log($"BGM fade out progress: {progress:P0} complete. Current volume: {bgmSource.volume:F2}");
                lastLogTime = timer;
            }

            yield return null;
        }

        // Ensure volume is exactly 0 at the end
        bgmSource.volume = 0f;

        Debug.Log("BGM fade out completed");

        // Stop the BGM after fade out
        StopBGM();
        
        Debug.Log($"BGM fade out completed. Volume will be restored when next track plays.");

        // Call the completion callback if provided
        onFadeComplete?.Invoke();
    }

    /// <summary>
    /// Coroutine that handles the fade in process.
    /// </summary>
    private IEnumerator FadeInCoroutine(float fadeDuration, System.Action onFadeComplete)
    {
        // Capture the target volume at the beginning of the coroutine
        float targetVolume = bgmSource.volume;
        float startVolume = 0f;
        
        // Ensure we start from zero volume
        bgmSource.volume = 0f;
        
        // Make sure the audio is playing
        if (!bgmSource.isPlaying)
        {
            bgmSource.Play();
            // Restarts the loop coroutine together with playback so loop points keep working.
            StartLooping();
        }

        Debug.Log($"BGM fade in started from volume {startVolume} to {targetVolume}");

        if (fadeDuration <= 0f)
        {
            // Instant fade in
            bgmSource.volume = targetVolume;
            Debug.Log("BGM fade in completed instantly (0 duration)");
            onFadeComplete?.Invoke();
            yield break;
        }

        float timer = 0f;
        float lastLogTime = 0f;

        while (timer < fadeDuration)
        {
            timer += Time.unscaledDeltaTime;
            float progress = timer / fadeDuration;
            
            // Smooth fade in using linear interpolation
            bgmSource.volume = Mathf.Lerp(startVolume, targetVolume, progress);

            // Log progress every 0.5 seconds
            if (timer - lastLogTime >= 0.5f)
            {
                Debug.Log($"BGM fade in progress: {progress:P0} complete. Current volume: {bgmSource.volume:F2}");
                lastLogTime = timer;
            }

            yield return null;
        }

        // Ensure volume is exactly at target at the end
        bgmSource.volume = targetVolume;

        Debug.Log("BGM fade in completed");

        // Call the completion callback if provided
        onFadeComplete?.Invoke();
    }

    /// <summary>
    /// Changes BGM with customizable timing: fade out current, downtime, then fade in new song.
    /// </summary>
    /// <param name="newTrackName">Name of the new track to play</param>
    public void ChangeBGM(string newTrackName)
    {
        if (!bgmDictionary.ContainsKey(newTrackName))
        {
            Debug.LogError($"BGM track '{newTrackName}' not found! Cannot change BGM.");
            return;
        }

        Debug.Log($"Starting BGM change to '{newTrackName}' - FadeOut: {defaultFadeOutTime}s, Downtime: {defaultDowntime}s, FadeIn: {defaultFadeInTime}s");

        // Use the default timings
        StartCoroutine(ChangeBGMCoroutine(newTrackName, defaultFadeOutTime, defaultDowntime, defaultFadeInTime, null));
    }

    /// <summary>
    /// Coroutine that handles the complete BGM change sequence.
    /// </summary>
    private IEnumerator ChangeBGMCoroutine(string newTrackName, float fadeOutDuration, float downtime, float fadeInDuration, System.Action onChangeComplete)
    {
        // Phase 1: Fade out current BGM
        if (bgmSource != null && bgmSource.isPlaying)
        {
            Debug.Log($"Phase 1: Fading out current BGM over {fadeOutDuration} seconds");
            yield return StartCoroutine(FadeOutCoroutine(fadeOutDuration, null));
        }
        else
        {
            Debug.Log("Phase 1: No current BGM to fade out");
        }

        // Phase 2: Downtime (silence)
        if (downtime > 0f)
        {
            Debug.Log($"Phase 2: Downtime - waiting {downtime} seconds in silence");
            // Downtime uses scaled time, unlike the fades, so it does not advance while
            // Time.timeScale is 0.
            yield return new WaitForSeconds(downtime);
        }

        // Phase 3: Start new BGM and fade in
        Debug.Log($"Phase 3: Starting new BGM '{newTrackName}' and fading in over {fadeInDuration} seconds");

        // Start the new BGM
        PlayBGM(newTrackName);

        // Fade in the new BGM
        if (bgmSource != null)
        {
            yield return StartCoroutine(FadeInCoroutine(fadeInDuration, null));
        }

        Debug.Log($"BGM change to '{newTrackName}' completed successfully");

        // Call the completion callback if provided
        onChangeComplete?.Invoke();
    }

    /// <summary>
    /// Dynamically adds a new BGM track to the controller.
    /// </summary>
    /// <param name="name">Unique name for the BGM track</param>
    /// <param name="clip">AudioClip to use for this track</param>
    /// <param name="loopStart">Start time for looping (for custom loops)</param>
    /// <param name="loopEnd">End time for looping (for custom loops)</param>
    public void AddBGMTrack(string name, AudioClip clip, string loopStart = "00:00:000", string loopEnd = "00:00:000", bool useNormalLoop = false)
    {
        // Check if track already exists
        if (bgmDictionary.ContainsKey(name))
        {
            Debug.LogWarning($"BGM track '{name}' already exists. Updating it.");
        }

        // Create new BGM track
        BGMTrack newTrack = new BGMTrack
        {
            name = name,
            clip = clip,
            useNormalLoop = useNormalLoop,
            loopStartTime = loopStart,
            loopEndTime = loopEnd
        };

        // Add or update in dictionary
        bgmDictionary[name] = newTrack;
    }

    /// <summary>
    /// Removes a BGM track from the controller.
    /// </summary>
    /// <param name="name">Name of the track to remove</param>
    public void RemoveBGMTrack(string name)
    {
        if (bgmDictionary.ContainsKey(name))
        {
            // Removing the playing track does not stop it; only future PlayBGM calls by that name
            // fail.
            bgmDictionary.Remove(name);
        }
        else
        {
            Debug.LogWarning($"BGM track '{name}' not found. Cannot remove.");
        }
    }

    /// <summary>
    /// Gets all available BGM track names.
    /// </summary>
    /// <returns>List of available BGM track names</returns>
    public List<string> GetAvailableBGMTracks()
    {
        return new List<string>(bgmDictionary.Keys);
    }

    private void OnDisable()
    {
        // Stops the source and loop so no coroutine outlives the disabled component.
        StopBGM();
    }
} 
