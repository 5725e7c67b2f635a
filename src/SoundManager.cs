using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using AudioEnums; 

/// <summary>
/// Persistent audio service: one instance survives scene loads, owns a pool of AudioSources per
/// category, and tracks non-one-shot plays by (clip, instanceId) so repeats can be refused,
/// replaced or stopped.
/// </summary>
public class SoundManager : MonoBehaviour
{
    
    /// <summary>
    /// Inspector-defined pool for one category; sources is filled at startup with sourceCount
    /// instances and is the full set, while the queue in availableSources holds only those handed
    /// back.
    /// </summary>
    [System.Serializable]
    private class AudioSourceGroup
    {
        public AudioCategoryMixer audioCategoryMixer;
        public int sourceCount;
        public List<AudioSource> sources = new List<AudioSource>();
    }

    public static SoundManager Instance { get; private set; }

    [SerializeField] private AudioSourceGroup[] audioSourceGroups;
    [SerializeField] private AudioSource audioSourcePrefab;
    [SerializeField] private float fadeOutDuration = 1.0f;
    [SerializeField] private AudioClip enemyHitSound;
    [SerializeField] private AudioClip killSound;

    private Dictionary<SoundCategory, Queue<AudioSource>> availableSources = new Dictionary<SoundCategory, Queue<AudioSource>>();
    /// <summary>
    /// Keyed by clip plus caller id so the same clip can play once per id; instanceId 0 is shared
    /// by PlaySingleSound and any caller that passes no id.
    /// </summary>
    private Dictionary<(AudioClip clip, int instanceId), AudioSource> currentlyPlayingSounds = new Dictionary<(AudioClip clip, int instanceId), AudioSource>();
    private Dictionary<AudioClip, float> lastPlayTimes = new Dictionary<AudioClip, float>();
    private Dictionary<AudioSource, int> sourcePlayIds = new Dictionary<AudioSource, int>();
    private bool settingsInitialized = false;

    /// <summary>
    /// First instance becomes the singleton and builds the pools; any later copy, such as the one
    /// in a reloaded scene, destroys itself so pools and the sceneLoaded handler exist once.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            InitializeAudioSources();
            VerifyCategories();

            SceneManager.sceneLoaded += OnSceneLoaded;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // Try to load and apply saved settings, but don't fail if it doesn't work
        StartCoroutine(DelayedVolumeInitialization());
    }

    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private IEnumerator DelayedVolumeInitialization()
    {
        // Wait one frame to ensure all AudioSources are properly initialized
        yield return null;
        
        // Additional safety check - ensure audioSourceGroups is not null
        while (audioSourceGroups == null || audioSourceGroups.Length == 0)
        {
            // If audioSourceGroups is not initialized yet, wait a bit more
            yield return new WaitForSeconds(0.1f);
        }
        
        // Up to five attempts with a growing wait of 0.1 s, 0.2 s, 0.3 s, 0.4 s between them; the
        // fifth failure falls through to defaults without a wait.
        int retryCount = 0;
        const int maxRetries = 5;
        
        while (!settingsInitialized && retryCount < maxRetries)
        {
            bool shouldRetry = false;
            try
            {
                LoadAndApplySavedVolumeSettings();
                // Only reached when no exception escaped, so a thrown load leaves the flag false
                // and the loop retries.
                settingsInitialized = true;
            }
            catch (System.Exception)
            {
                // LoadAndApplySavedVolumeSettings rethrows after its own fallback, which is what
                // drives this retry path.
                retryCount++;
                shouldRetry = retryCount < maxRetries;
            }

            if (shouldRetry)
            {
                yield return new WaitForSeconds(0.1f * retryCount);
            }
        }
        
        if (!settingsInitialized)
        {
            ApplyDefaultVolumeSettings();
        }
    }

    /// <summary>
    /// Runs on every scene load after the first, reapplying saved volumes once settings are known,
    /// otherwise restarting initialization.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Delay volume loading to ensure all AudioSources are properly initialized
        StartCoroutine(DelayedSceneVolumeApplication());
    }

    private IEnumerator DelayedSceneVolumeApplication()
    {
        // Wait one frame to ensure all AudioSources are properly initialized
        yield return null;
        
        // Only apply volume settings if settings have been initialized
        if (settingsInitialized)
        {
            LoadAndApplySavedVolumeSettings();
        }
        else
        {
            // If settings aren't initialized yet, start the initialization process
            StartCoroutine(DelayedVolumeInitialization());
        }
    }

    private void ApplyDefaultVolumeSettings()
    {
        // Apply default volume settings (1.0 = 100%) immediately to prevent silence
        SetAllCategoriesVolume(1f);
        Debug.Log("SoundManager: Applied default volume settings (all AudioSource volumes at 1.0)");
    }

    /// <summary>
    /// Runs in Awake before any PlaySound; a group with a null mixer entry gets no queue, so
    /// TryGetAudioSource later reports that category as undefined.
    /// </summary>
    private void InitializeAudioSources()
    {
        if (audioSourceGroups == null || audioSourceGroups.Length == 0)
        {
            Debug.LogWarning("SoundManager: audioSourceGroups is not assigned or empty. Audio sources will not be initialized.");
            return;
        }

        foreach (AudioSourceGroup group in audioSourceGroups)
        {
            if (group == null || group.audioCategoryMixer == null)
            {
                Debug.LogWarning("SoundManager: Skipping null audio group or category mixer.");
                continue;
            }

            Queue<AudioSource> queue = new Queue<AudioSource>();

            // A sourceCount of zero or less still registers an empty queue, so the category exists
            // but every request falls to the scan of group.sources, which is also empty.
            for (int i = 0; i < group.sourceCount; i++)
            {
                AudioSource newSource = Instantiate(audioSourcePrefab, transform);
                // FadeBgmVolume finds BGM sources by this name, so the category name must stay in
                // it.
                newSource.name = $"{group.audioCategoryMixer.category}_{i}";
                newSource.outputAudioMixerGroup = group.audioCategoryMixer.mixerGroup;
                newSource.playOnAwake = false;
                newSource.volume = 1f;
                // BGM sources loop by default; PlaySound overwrites loop from isLooping on every
                // non-one-shot play.
                newSource.loop = (group.audioCategoryMixer.category == SoundCategory.BGM);
                
                group.sources.Add(newSource);
                queue.Enqueue(newSource);
            }

            availableSources[group.audioCategoryMixer.category] = queue;
        }

    }

    /// <summary>
    /// Checks each enum value against the pools but takes no action on a missing one.
    /// </summary>
    private void VerifyCategories()
    {
        foreach (SoundCategory category in System.Enum.GetValues(typeof(SoundCategory)))
        {
            if (!availableSources.ContainsKey(category))
            {
                // Category not found, but this is not an error - just means no sources are available
            }
        }
    }

    public void PlayEnemyHitSound(float volume = 1f)
    {
        if (enemyHitSound != null)
        {
            PlaySound(enemyHitSound, SoundCategory.SFX, volume, true);
        }
    }

    public void PlayKillSound(float volume = 1f)
    {
        if (killSound != null)
        {
            PlaySound(killSound, SoundCategory.SFX, volume, true);
        }
    }

    /// <summary>
    /// Play a sound with automatic per-audio volume application
    /// This method automatically applies the category-specific volume settings
    /// </summary>
    public AudioSource PlaySound(AudioClip clip, SoundCategory category, float volume = 1f, 
        bool useOneShot = false, bool replaceIfPlaying = false, int instanceId = 0, bool isLooping = false)
    {
        // Store the key once
        var key = (clip, instanceId);
        
        // Calculate volume based on category
        float finalVolume = volume;
        
        // For SFX category, apply the saved volume setting
        if (category == SoundCategory.SFX)
        {
            // Only SFX is scaled by the saved setting here; other categories take the caller's
            // volume unchanged. Example: volume 0.5 with saved SFX 0.8 gives 0.4.
            finalVolume = volume * SettingsSaver.LoadSFXVolume();
        }
        
        // One-shots are not tracked and the source is enqueued straight back, so the same source
        // can be handed out again while its one-shot is still sounding.
        if (useOneShot)
        {
            // Play the sound without interruption using an audio source from the queue.
            if (!TryGetAudioSource(category, out AudioSource source))
            {
                Debug.LogWarning($"[SoundManager] Failed to get audio source for {category} - no sources available!");
                return null;
            }

            source.PlayOneShot(clip, finalVolume);
            
            // Return the source back to the queue when done.
            if (availableSources.TryGetValue(category, out var queue))
            {
                queue.Enqueue(source);
            }

            return source;
        }

        // If the same sound with the same ID is already playing and replaceIfPlaying is false, return the existing source.
        if (currentlyPlayingSounds.TryGetValue(key, out AudioSource existingSource))
        {
            // An entry whose source has stopped is dropped below and the clip is played again on a
            // fresh source.
            if (existingSource.isPlaying)
            {
                if (replaceIfPlaying)
                {
                    // If replacing is enabled, stop the current sound and remove it from the dictionary.
                    StopSoundAndReturnToQueue(existingSource, category);
                    // The stopped source is already back in the queue, so the new play below may
                    // receive that same source.
                    currentlyPlayingSounds.Remove(key);
                }
                else
                {
                    return existingSource; // Do not play again if the same sound with the same ID is playing.
                }
            }
            else
            {
                currentlyPlayingSounds.Remove(key); // Clean up stopped source if it's no longer playing.
            }
        }

        // Play the new sound using an available AudioSource from the queue.
        if (!TryGetAudioSource(category, out AudioSource newSource))
        {
            return null; // No available sources, cannot play the sound.
        }

        newSource.clip = clip;
        newSource.volume = finalVolume;
        newSource.loop = isLooping;
        newSource.Play();
        sourcePlayIds[newSource] = sourcePlayIds.TryGetValue(newSource, out int lastPlayId) ? lastPlayId + 1 : 1;

        // If not BGM, and not looping, return the source to the queue when it's done playing.
        if (category != SoundCategory.BGM && !isLooping)
        {
            // BGM and looping sounds are never returned automatically; they stay out of the queue
            // until stopped through StopSoundForInstance, replacement or a fade-out.
            StartCoroutine(ReturnSourceToQueue(newSource, availableSources[category], clip, instanceId));
        }

        // Track this sound as currently playing with its unique ID.
        currentlyPlayingSounds[key] = newSource;

        return newSource;
    }

    /// <summary>
    /// Clearing clip marks the source as already returned, which makes a pending
    /// ReturnSourceToQueue exit without enqueuing it a second time.
    /// </summary>
    private void StopSoundAndReturnToQueue(AudioSource source, SoundCategory category)
    {
        source.Stop();
        source.clip = null;
        source.loop = false;

        if (availableSources.TryGetValue(category, out var queue))
        {
            queue.Enqueue(source);
        }
    }

    // Add method to stop specific instance of an enemy's hit sound
    public void StopSoundForInstance(AudioClip clip, int instanceId)
    {
        var key = (clip, instanceId);
        if (currentlyPlayingSounds.TryGetValue(key, out AudioSource source))
        {
            // The entry is removed even if the source has already stopped, so a later play with
            // this key always starts anew.
            currentlyPlayingSounds.Remove(key);
            if (source != null && source.isPlaying)
            {
                // Throws if the source belongs to no group, since GetCategoryForSource uses First.
                SoundCategory category = GetCategoryForSource(source);
                StopSoundAndReturnToQueue(source, category);
            }
        }
    }

    /// <summary>
    /// Plays a single sound, ensuring only one instance of the same sound plays at a time
    /// </summary>
    public AudioSource PlaySingleSound(AudioClip clip, SoundCategory category, float volume = 1f)
    {
        if (clip == null)
        {
            return null;
        }

        // Check if the sound is already playing
        var key = (clip, 0); // Using 0 as the instance ID for single sounds
        if (currentlyPlayingSounds.TryGetValue(key, out AudioSource existingSource))
        {
            if (existingSource.isPlaying)
            {
                // Sound is already playing, return existing source
                return existingSource;
            }
        }


        // Play the sound if it's not already playing
        return PlaySound(clip, category, volume);
    }

    /// <summary>
    /// Drops lastPlayTimes entries older than 60 seconds.
    /// </summary>
    private void CleanupOldEntries()
    {
        float currentTime = Time.time;
        var keysToRemove = lastPlayTimes
            .Where(kvp => currentTime - kvp.Value > 60f) // Remove entries older than 60 seconds
            .Select(kvp => kvp.Key)
            .ToList();

        foreach (var key in keysToRemove)
        {
            lastPlayTimes.Remove(key);
        }
    }

    /// <summary>
    /// Order: queued source first, then any idle source of the group, then the group's first source
    /// even if it is playing. Fails only when the category has no queue or no sources.
    /// </summary>
    private bool TryGetAudioSource(SoundCategory category, out AudioSource source)
    {
        source = null;

        if (!availableSources.TryGetValue(category, out Queue<AudioSource> queue))
        {
            Debug.LogError($"[SoundManager] No audio sources defined for category: {category}");
            return false;
        }

        if (queue.Count > 0)
        {
            source = queue.Dequeue();
        }
        else
        {
            // Find the actual AudioSourceGroup for this category
            var group = audioSourceGroups.FirstOrDefault(g => g.audioCategoryMixer.category == category);
            if (group != null)
            {
                var idleSources = group.sources.Where(s => !s.isPlaying).ToList();
                source = idleSources.FirstOrDefault();

                if (source == null)
                {
                    source = group?.sources.FirstOrDefault();
                }
            }
        }

        if (source == null)
        {
            return false;
        }

        return true;
    }

    private SoundCategory GetCategoryForSource(AudioSource source)
    {
        // Throws InvalidOperationException when no group owns the source.
        return audioSourceGroups.First(g => g.sources.Contains(source)).audioCategoryMixer.category;
    }

    /// <summary>
    /// Waits for the clip length in scaled time, so pausing via timeScale delays the return; a clip
    /// cleared in the meantime means another path already re-queued the source.
    /// </summary>
    private IEnumerator ReturnSourceToQueue(AudioSource source, Queue<AudioSource> queue, AudioClip clip = null, int instanceId = 0)
    {
        sourcePlayIds.TryGetValue(source, out int playId);

        // Wait until the audio finishes playing
        if (source.clip != null)
        {
            yield return new WaitForSeconds(source.clip.length);
        }

        // Check if the source has been returned already or handed to a newer play (safety check)
        if (source.clip == null || (sourcePlayIds.TryGetValue(source, out int currentPlayId) && currentPlayId != playId))
        {
            yield break;
        }

        // Reset properties and re-add to the queue
        source.clip = null;
        source.loop = false;
        queue.Enqueue(source);

        // Remove from currentlyPlayingSounds dictionary
        if (clip != null)
        {
            var key = (clip, instanceId);
            // Removed only if the key still points at this source; a newer play under the same key
            // keeps its entry.
            if (currentlyPlayingSounds.TryGetValue(key, out AudioSource trackedSource) && trackedSource == source)
            {
                currentlyPlayingSounds.Remove(key);
            }
        }
    }

    /// <summary>
    /// Gradually increases the volume of the given AudioSource over the specified duration.
    /// </summary>
    /// <param name="source">The AudioSource whose volume will be increased.</param>
    /// <param name="duration">Time in seconds over which the fade-in occurs.</param>
    /// <param name="targetVolume">The final volume to reach (usually 1.0).</param>
    private IEnumerator FadeInSound(AudioSource source, float duration, float targetVolume)
    {
        // Uses unscaled time so fades run while the game is paused; a duration of zero or less
        // skips the loop and sets the target at once.
        float elapsedTime = 0f;
        
        while (elapsedTime < duration)
        {
            elapsedTime += Time.unscaledDeltaTime;
            float t = elapsedTime / duration;
            source.volume = Mathf.Lerp(0f, targetVolume, t);
            yield return null;
        }

        // Ensure we end up exactly at the target volume.
        source.volume = targetVolume;
    }

    /// <summary>
    /// Smoothly fades the volume of the given AudioSource to zero over the specified duration, then stops the AudioSource.
    /// </summary>
    /// <param name="source">The AudioSource to fade out.</param>
    /// <param name="duration">The duration of the fade-out effect in seconds.</param>
    private IEnumerator FadeOutSound(AudioSource source, float duration)
    {
        // The start volume is restored after stopping so the pooled source is not left silent for
        // its next use.
        float startVolume = source.volume;
        float elapsedTime = 0f;
        
        while (elapsedTime < duration)
        {
            elapsedTime += Time.unscaledDeltaTime;
            float t = elapsedTime / duration;
            source.volume = Mathf.Lerp(startVolume, 0f, t);
            yield return null;
        }
        
        source.Stop();
        source.volume = startVolume;
        // The source was just stopped but its clip is still set, so ReturnSourceToQueue waits a
        // full clip length before re-queuing it.
        StartCoroutine(ReturnSourceToQueue(source, availableSources[GetCategoryForSource(source)]));
    }

    /// <summary>
    /// Fades out all currently playing sounds across all categories
    /// </summary>
    public void FadeOutAllSounds(System.Action onFadeComplete = null)
    {
        StartCoroutine(FadeOutCoroutine(onFadeComplete));
    }

    /// <summary>
    /// Only sources playing at the start are faded; each one ramps from its current volume and is
    /// left at volume 1 after stopping.
    /// </summary>
    private IEnumerator FadeOutCoroutine(System.Action onFadeComplete)
    {
        var activeSources = audioSourceGroups
            .SelectMany(g => g.sources)
            .Where(s => s.isPlaying)
            .ToList();

        var startVolumes = activeSources.ToDictionary(s => s, s => s.volume);

        float elapsedTime = 0f;
        
        while (elapsedTime < fadeOutDuration)
        {
            elapsedTime += Time.unscaledDeltaTime;
            // With fadeOutDuration at zero the loop is skipped and sources stop at once.
            float t = elapsedTime / fadeOutDuration;
            
            foreach (var source in activeSources)
            {
                source.volume = Mathf.Lerp(startVolumes[source], 0f, t);
            }
            
            yield return null;
        }

        // Stop all sounds when done
        foreach (var source in activeSources)
        {
            source.volume = 0f;
            source.Stop();
            source.volume = 1f;
        }

        onFadeComplete?.Invoke();
    }

    /// <summary>
    /// Immediately stops all playing sounds
    /// </summary>
    public void StopAllSounds()
    {
        // Stops playback only; tracked entries and queue membership are left as they are, and the
        // tracked entries are dropped on the next play with that key because isPlaying is false.
        foreach (var group in audioSourceGroups)
        {
            foreach (var source in group.sources)
            {
                source.Stop();
            }
        }
    }

    /// <summary>
    /// Stops all sounds of a specific category
    /// </summary>
    public void StopCategory(SoundCategory category)
    {
        foreach (var group in audioSourceGroups)
        {
            if (group.audioCategoryMixer.category == category)
            {
                foreach (var source in group.sources)
                {
                    source.Stop();
                }
                // Only the first group with this category is stopped.
                break;
            }
        }
    }
    
    /// <summary>
    /// Stops multiple categories at once
    /// </summary>
    public void StopCategories(SoundCategory[] categories)
    {
        foreach (var category in categories)
        {
            StopCategory(category);
        }
    }

    /// <summary>
    /// Stops all sounds except those in the specified categories
    /// </summary>
    public void StopAllExcept(SoundCategory[] excludeCategories)
    {
        foreach (var group in audioSourceGroups)
        {
            if (!excludeCategories.Contains(group.audioCategoryMixer.category))
            {
                foreach (var source in group.sources)
                {
                    source.Stop();
                }
            }
        }
    }

    /// <summary>
    /// Set the volume of a specific sound category
    /// Volume control is handled by AudioSettingsBootstrapper using AudioMixer
    /// </summary>
    public void SetVolume(SoundCategory category, float volume)
    {
        // Safety check: ensure audioSourceGroups is initialized
        if (audioSourceGroups == null)
        {
            Debug.LogWarning($"[SoundManager] SetVolume called for {category} but audioSourceGroups is not initialized yet. Skipping volume setting.");
            return;
        }
        
        // NOTE: AudioSource.volume control has been disabled to avoid conflicts with AudioMixer.
        // All volume control is now handled by AudioSettingsBootstrapper via AudioMixer.
        Debug.LogWarning($"[SoundManager] SetVolume called for {category} with volume {volume}. " +
                        "Volume control should be handled by AudioSettingsBootstrapper via AudioMixer. " +
                        "Setting AudioSource volumes to 1.0 to avoid conflicts.");
        
        // Set all AudioSource volumes to 1.0 (full volume) - AudioMixer will handle actual volume control
        foreach (var group in audioSourceGroups)
        {
            if (group != null && group.audioCategoryMixer.category == category)
            {
                foreach (var source in group.sources)
                {
                    if (source != null)
                    {
                        source.volume = 1.0f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Get the current volume of a specific sound category
    /// </summary>
    public float GetVolume(SoundCategory category)
    {
        // Safety check: ensure audioSourceGroups is initialized
        if (audioSourceGroups == null)
        {
            Debug.LogWarning($"[SoundManager] GetVolume called for {category} but audioSourceGroups is not initialized yet. Returning 0.");
            return 0f;
        }
        
        // Reports the first source's volume as the category's; 1 when the category has no group or
        // no sources.
        foreach (var group in audioSourceGroups)
        {
            if (group != null && group.audioCategoryMixer.category == category && group.sources != null && group.sources.Count > 0)
            {
                return group.sources[0].volume;
            }
        }
        return 1f;
    }

    /// <summary>
    /// Smoothly changes the volume for BGM category only
    /// </summary>
    public void FadeBgmVolume(float targetVolume, float duration, System.Action onComplete = null)
    {
        // Get all BGM sources
        List<AudioSource> bgmSources = GetComponentsInChildren<AudioSource>()
            .Where(source => source.name.Contains("BGM"))
            .ToList();

        if (bgmSources.Count == 0)
        {
            onComplete?.Invoke();
            return;
        }

        StartCoroutine(FadeBgmVolumeCoroutine(bgmSources, targetVolume, duration, onComplete));
    }

    private IEnumerator FadeBgmVolumeCoroutine(List<AudioSource> sources, float targetVolume, float duration, System.Action onComplete = null)
    {
        // Store initial volumes for each source
        Dictionary<AudioSource, float> initialVolumes = new Dictionary<AudioSource, float>();
        foreach (var source in sources)
        {
            initialVolumes[source] = source.volume;
        }

        float elapsedTime = 0f;
        float lastLogTime = 0f;
        
        while (elapsedTime < duration)
        {
            elapsedTime += Time.unscaledDeltaTime;
            // Clamped so the last frame cannot overshoot the target when elapsed time passes the
            // duration.
            float t = Mathf.Clamp01(elapsedTime / duration);
            
            if (elapsedTime - lastLogTime >= 0.5f)
            {
                lastLogTime = elapsedTime;
            }

            foreach (var source in sources)
            {
                source.volume = Mathf.Lerp(
                    initialVolumes[source],
                    targetVolume,
                    t
                );
            }

            yield return null;
        }

        // Set final volume
        foreach (var source in sources)
        {
            source.volume = targetVolume;
        }

        onComplete?.Invoke();
    }

    /// <summary>
    /// Sets the volume for all sound categories to a single value
    /// </summary>
    public void SetAllCategoriesVolume(float value)
    {
        // Safety check: ensure availableSources is initialized
        if (availableSources == null || availableSources.Count == 0)
        {
            Debug.LogWarning("[SoundManager] SetAllCategoriesVolume called but availableSources is not initialized yet. Skipping volume setting.");
            return;
        }
        
        foreach (var category in availableSources.Keys)
        {
            SetVolume(category, value);
        }
    }

    /// <summary>
    /// Writes 1.0 defaults for all four channels on first run, resets every source to volume 1,
    /// then lets AudioSettingsBootstrapper apply the mixer levels.
    /// </summary>
    private void LoadAndApplySavedVolumeSettings()
    {
        try
        {
            // Ensure we have default values if no saved settings exist
            if (!PlayerPrefs.HasKey("MasterVolume"))
            {
                // A failure to save defaults is swallowed so the volume reset below still runs.
                try
                {
                    SettingsSaver.SaveMasterVolume(1.0f);
                    SettingsSaver.SaveBGMVolume(1.0f);
                    SettingsSaver.SaveSFXVolume(1.0f);
                    SettingsSaver.SaveVoiceVolume(1.0f);
                }
                catch (System.Exception)
                {
                }
            }

            // Apply default volume settings immediately to prevent silence
            // This ensures sounds work even if AudioSettingsBootstrapper fails
            SetAllCategoriesVolume(1.0f);

            // Make sure AudioSettingsBootstrapper is properly initialized
            if (AudioSettingsBootstrapper.Instance != null)
            {
                AudioSettingsBootstrapper.Instance.ApplySavedVolumes();
            }
        }
        catch (System.Exception)
        {
            // Ensure sounds work by applying default settings as fallback
            ApplyDefaultVolumeSettings();
            // Defaults are already applied before the rethrow, so the caller's retry starts from
            // audible volumes.
            throw; // Re-throw to let caller know about the error
        }
    }

    /// <summary>
    /// Manually refresh volume settings from saved preferences.
    /// Useful for when the sound manager needs to be re-synchronized.
    /// </summary>
    public void RefreshVolumeSettings()
    {
        if (settingsInitialized)
        {
            LoadAndApplySavedVolumeSettings();
        }
        else
        {
            StartCoroutine(DelayedVolumeInitialization());
        }
    }

    /// <summary>
    /// Force refresh volume settings by re-initializing the volume system.
    /// </summary>
    public void ForceRefreshVolumeSettings()
    {
        // Clearing the flag makes the next initialization coroutine run its full retry loop again.
        settingsInitialized = false;
        StartCoroutine(DelayedVolumeInitialization());
    }

    /// <summary>
    /// Check if sound manager volume settings are properly initialized.
    /// </summary>
    public bool AreSettingsInitialized()
    {
        return settingsInitialized;
    }

    /// <summary>
    /// Get the AudioMixerGroup for a specific SoundCategory
    /// </summary>
    public AudioMixerGroup GetMixerGroupForCategory(SoundCategory category)
    {
        foreach (var group in audioSourceGroups)
        {
            if (group.audioCategoryMixer.category == category)
            {
                // Logs on every lookup.
                Debug.Log($"SoundManager: Found mixer group for {category}: {(group.audioCategoryMixer.mixerGroup != null ? group.audioCategoryMixer.mixerGroup.name : "NULL")}");
                return group.audioCategoryMixer.mixerGroup;
            }
        }
        
        Debug.LogWarning($"SoundManager: No mixer group found for category {category}");
        return null;
    }
}
