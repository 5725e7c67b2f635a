/*
 * Plays one assigned clip either through the SoundManager singleton or through an AudioSource that
 * Awake adds to this GameObject. Awake sets up the local source and, for the SFX category, routes
 * it to a mixer group from AudioSettingsBootstrapper, or from SoundManager when that yields none;
 * Start may then call PlaySound. PlaySound picks the manager route only when useSoundManager is
 * set and the singleton exists, and keeps the returned source in currentPlayingSource. The
 * setters, IsPlaying, StopSound and GetCurrentAudioSource act on that held source while
 * useSoundManager is set and a source is held, and on the local source otherwise, so Awake must
 * have run before they are called.
 */
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Simple sound player that works with SoundManager.
/// Provides a clean way to play sound effects from anywhere in the game.
/// </summary>
public class SimpleSoundPlayer : MonoBehaviour
{
    [SerializeField] private AudioClip soundClip;
    [SerializeField] private float volume = 1f;
    [SerializeField] private AudioEnums.SoundCategory soundCategory = AudioEnums.SoundCategory.SFX;
    [SerializeField] private bool loop = false;
    [SerializeField] private bool playOnStart = false;

    /// <summary>
    /// Read on every call, so the route can change between plays; with it set but no SoundManager
    /// present, playback falls back to the local source.
    /// </summary>
    [SerializeField] private bool useSoundManager = true;
    /// <summary>
    /// Overlap maps to allowMultiple and Replace to stopPrevious; any other mode, such as Single,
    /// sends both as false to the manager.
    /// </summary>
    [SerializeField] private SimpleSoundPlayMode playMode;

    private AudioSource audioSource;
    /// <summary>
    /// Null until a manager play returns a source, and cleared again by StopSound; while it is null
    /// the local source handles every call.
    /// </summary>
    private AudioSource currentPlayingSource;

    private void Awake()
    {
        // Create audio source for local playback
        audioSource = gameObject.AddComponent<AudioSource>();
        // Serialized settings are copied once here, and playOnAwake is turned off so the local
        // source only ever starts from PlaySound.
        audioSource.clip = soundClip;
        audioSource.loop = loop;
        audioSource.volume = volume;
        audioSource.playOnAwake = false;
        
        // Assign mixer group based on sound category
        if (soundCategory == AudioEnums.SoundCategory.SFX)
        {
            // The bootstrapper's group wins; SoundManager is asked only when that is missing or
            // null, and if both give nothing the source keeps its default output. Non-SFX
            // categories get no group on the local source.
            AudioMixerGroup sfxGroup = AudioSettingsBootstrapper.Instance != null ? AudioSettingsBootstrapper.Instance.GetSFXMixerGroup() : null;
            if (sfxGroup == null && SoundManager.Instance != null)
            {
                sfxGroup = SoundManager.Instance.GetMixerGroupForCategory(AudioEnums.SoundCategory.SFX);
            }
            if (sfxGroup != null)
            {
                audioSource.outputAudioMixerGroup = sfxGroup;
            }
        }
    }

    private void Start()
    {
        // Start runs after Awake, so the local source is already configured when this plays it.
        if (playOnStart)
        {
            PlaySound();
        }
    }

    /// <summary>
    /// Play the assigned sound.
    /// </summary>
    public void PlaySound()
    {
        if (soundClip == null)
        {
            Debug.LogWarning($"[SimpleSoundPlayer] No sound clip assigned to SimpleSoundPlayer on {gameObject.name}.");
            return;
        }

        if (useSoundManager && SoundManager.Instance != null)
        {
            // Play through SoundManager
            bool allowMultiple = playMode == SimpleSoundPlayMode.Overlap;
            // For example, Overlap gives allowMultiple true and stopPrevious false, Replace gives
            // false and true, and Single gives false and false. The instance ID passed below lets
            // the manager tie sources to this component, matching the ID StopSound sends.
            bool stopPrevious = playMode == SimpleSoundPlayMode.Replace;
            
            // Play sound with different modes
            currentPlayingSource = SoundManager.Instance.PlaySound(
                soundClip, 
                soundCategory, 
                volume, 
                allowMultiple, 
                stopPrevious, 
                this.GetInstanceID(),
                loop
            );
            
            // Only non-Overlap plays have the loop flag reapplied here; an Overlap result is still
            // stored, so later setters reach only the most recent overlapping source.
            if (currentPlayingSource != null && !allowMultiple)
            {
                // When we have a single playing source, ensure proper configuration
                Debug.Log($"[SimpleSoundPlayer] Successfully got AudioSource from SoundManager: {currentPlayingSource.name}");
                
                // Don't set clip - SoundManager already configured it
                currentPlayingSource.loop = loop;
                
                Debug.Log($"[SimpleSoundPlayer] Set loop to {loop} on AudioSource");
                Debug.Log($"[SimpleSoundPlayer] AudioSource isPlaying: {currentPlayingSource.isPlaying}, Volume: {currentPlayingSource.volume}");
            }
            else if (currentPlayingSource == null)
            {
                // A null result leaves currentPlayingSource null, so later setters, IsPlaying and
                // StopSound fall back to the local source.
                Debug.LogError($"[SimpleSoundPlayer] SoundManager returned null AudioSource for category {soundCategory}");
            }
        }
        else
        {
            // Play locally
            if (!useSoundManager)
            {
                Debug.Log("[SimpleSoundPlayer] UseSoundManager is disabled, using local AudioSource");
            }
            else if (SoundManager.Instance == null)
            {
                Debug.LogWarning("[SimpleSoundPlayer] SoundManager.Instance is null, falling back to local AudioSource");
            }
            
            // Replace stops first so Play starts from the beginning; Single returns before Play
            // when already playing; any other mode calls Play directly.
            if (playMode == SimpleSoundPlayMode.Replace && audioSource.isPlaying)
            {
                audioSource.Stop();
            }
            
            if (playMode == SimpleSoundPlayMode.Single && audioSource.isPlaying)
            {
                return; // Don't play if already playing in Single mode
            }
            
            audioSource.Play();
            Debug.Log($"[SimpleSoundPlayer] Playing sound on local AudioSource: {audioSource.name}, isPlaying: {audioSource.isPlaying}");
        }
    }

    /// <summary>
    /// Stop the sound if it's playing.
    /// </summary>
    public void StopSound()
    {
        // The manager path stops by clip and instance ID rather than on the source itself, and
        // drops the reference even when the source has already finished.
        if (useSoundManager && currentPlayingSource != null)
        {
            if (currentPlayingSource.isPlaying)
            {
                SoundManager.Instance.StopSoundForInstance(soundClip, this.GetInstanceID());
            }
            currentPlayingSource = null;
        }
        else
        {
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
        }
    }

    /// <summary>
    /// Set the sound clip to play.
    /// </summary>
    public void SetSoundClip(AudioClip clip)
    {
        // A manager source already playing keeps its clip; the new clip is used from the next
        // PlaySound on.
        soundClip = clip;
        if (audioSource != null)
        {
            audioSource.clip = clip;
        }
    }

    /// <summary>
    /// Set loop property.
    /// </summary>
    public void SetLoop(bool shouldLoop)
    {
        // The local source is changed only when no manager source is held, so it keeps its old
        // loop flag while one is.
        loop = shouldLoop;
        if (useSoundManager && currentPlayingSource != null)
        {
            currentPlayingSource.loop = shouldLoop;
        }
        else
        {
            audioSource.loop = shouldLoop;
        }
    }

    /// <summary>
    /// Set volume.
    /// </summary>
    public void SetVolume(float newVolume)
    {
        // Out-of-range values are clamped, e.g. 1.5 becomes 1 and -0.2 becomes 0.
        volume = Mathf.Clamp(newVolume, 0f, 1f);
        if (useSoundManager && currentPlayingSource != null)
        {
            currentPlayingSource.volume = volume;
        }
        else
        {
            audioSource.volume = volume;
        }
    }

    /// <summary>
    /// Set sound category.
    /// </summary>
    public void SetSoundCategory(AudioEnums.SoundCategory category)
    {
        // Affects only later manager plays; the local source keeps the mixer group Awake chose.
        soundCategory = category;
    }

    /// <summary>
    /// Set whether to use SoundManager.
    /// </summary>
    public void SetUseSoundManager(bool useManager)
    {
        // After turning this off, StopSound and the setters act only on the local source, leaving
        // any held manager source as it is.
        useSoundManager = useManager;
    }

    /// <summary>
    /// Stops a still-playing manager source tied to this instance, or the local source, when the
    /// component goes away.
    /// </summary>
    private void OnDestroy()
    {
        // Clean up when destroyed
        StopSound();
    }

    /// <summary>
    /// Check if the sound is currently playing.
    /// </summary>
    public bool IsPlaying()
    {
        if (useSoundManager && currentPlayingSource != null)
        {
            return currentPlayingSource.isPlaying;
        }
        else
        {
            return audioSource.isPlaying;
        }
    }

    /// <summary>
    /// Get the current playing AudioSource (if using SoundManager).
    /// </summary>
    public AudioSource GetCurrentAudioSource()
    {
        if (useSoundManager && currentPlayingSource != null)
        {
            return currentPlayingSource;
        }
        // Also returned when useSoundManager is set but no manager source is held yet.
        return audioSource;
    }

    /// <summary>
    /// Context menu to debug SimpleSoundPlayer state.
    /// </summary>
    [ContextMenu("Debug State")]
    public void DebugState()
    {
        // Runs from the inspector context menu; each optional reference is checked before its name
        // or state is read.
        Debug.Log($"[SimpleSoundPlayer] === DEBUG STATE for {gameObject.name} ===");
        Debug.Log($"[SimpleSoundPlayer] Sound Clip: {(soundClip != null ? soundClip.name : "NULL")}");
        Debug.Log($"[SimpleSoundPlayer] Sound Category: {soundCategory}");
        Debug.Log($"[SimpleSoundPlayer] Volume: {volume}");
        Debug.Log($"[SimpleSoundPlayer] Loop: {loop}");
        Debug.Log($"[SimpleSoundPlayer] Play On Start: {playOnStart}");
        Debug.Log($"[SimpleSoundPlayer] Use Sound Manager: {useSoundManager}");
        Debug.Log($"[SimpleSoundPlayer] Play Mode: {playMode}");
        Debug.Log($"[SimpleSoundPlayer] SoundManager Instance: {(SoundManager.Instance != null ? "Available" : "NULL")}");
        Debug.Log($"[SimpleSoundPlayer] Local AudioSource: {(audioSource != null ? audioSource.name : "NULL")}");
        Debug.Log($"[SimpleSoundPlayer] Local AudioSource isPlaying: {(audioSource != null ? audioSource.isPlaying.ToString() : "N/A")}");
        Debug.Log($"[SimpleSoundPlayer] Current Playing Source: {(currentPlayingSource != null ? currentPlayingSource.name : "NULL")}");
        Debug.Log($"[SimpleSoundPlayer] Current Playing Source isPlaying: {(currentPlayingSource != null ? currentPlayingSource.isPlaying.ToString() : "N/A")}");
        Debug.Log($"[SimpleSoundPlayer] === END DEBUG STATE ===");
    }
}
