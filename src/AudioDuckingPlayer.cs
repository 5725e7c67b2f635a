using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a clip through SoundManager and drives the BGM category volume down while it plays, then
/// back up. Only one ducking sequence runs per component; a new play cancels the previous one.
/// </summary>
public class AudioDuckingPlayer : MonoBehaviour
{
    [Header("Audio Clip")]
    [SerializeField] private AudioClip assignedClip; // Assign your audio clip in the inspector
    [SerializeField] private float startOffset = 0f; // Delay before BGM ducks (at start of clip)
    [SerializeField] private float endOffset = 0f; // Delay before BGM returns to normal (at end of clip)
    
    [Header("Ducking Settings")]
    [SerializeField] private float duckVolume = 0.3f; // Volume to duck BGM to (0.0 - 1.0)
    [SerializeField] private float duckFadeInDuration = 0.2f; // Time to fade BGM down
    [SerializeField] private float duckFadeOutDuration = 0.5f; // Time to fade BGM back up
    
    private SoundManager soundManager;
    private Coroutine currentDuckingCoroutine;
    private bool isDucking = false;
    /// <summary>
    /// Also acts as a "not captured yet" marker: while it equals 1, the next duck reads the current
    /// BGM volume again.
    /// </summary>
    private float originalBGMVolume = 1f;
    
    private void Awake()
    {
        soundManager = SoundManager.Instance;
        if (soundManager == null)
        {
            Debug.LogError("AudioDuckingPlayer: SoundManager instance not found!");
        }
    }
    
    /// <summary>
    /// Play the assigned audio clip with BGM ducking
    /// </summary>
    /// <param name="category">Sound category (usually Voice or SFX)</param>
    /// <param name="volume">Volume multiplier (0.0 - 1.0)</param>
    /// <param name="useOneShot">Use PlayOneShot for the sound</param>
    /// <returns>The audio source playing the sound</returns>
    public AudioSource PlayAssignedClip(AudioEnums.SoundCategory category = AudioEnums.SoundCategory.SFX, float volume = 1f, bool useOneShot = false)
    {
        if (assignedClip == null)
        {
            Debug.LogError("AudioDuckingPlayer: No audio clip assigned! Please assign a clip in the inspector.");
            return null;
        }
        
        return PlayWithDucking(assignedClip, category, volume, useOneShot);
    }
    
    /// <summary>
    /// Assign a new audio clip to this player
    /// </summary>
    /// <param name="clip">Audio clip to assign</param>
    public void AssignClip(AudioClip clip)
    {
        assignedClip = clip;
    }
    
    /// <summary>
    /// Get the currently assigned audio clip
    /// </summary>
    /// <returns>Currently assigned audio clip</returns>
    public AudioClip GetAssignedClip()
    {
        return assignedClip;
    }
    
    /// <summary>
    /// Play an audio clip with automatic BGM ducking (defaults to SFX category)
    /// </summary>
    /// <param name="clip">Audio clip to play</param>
    /// <param name="volume">Volume multiplier (0.0 - 1.0, default: 1.0)</param>
    /// <returns>The audio source playing the sound</returns>
    public AudioSource PlayClip(AudioClip clip, float volume = 1f)
    {
        return PlayWithDucking(clip, AudioEnums.SoundCategory.SFX, volume);
    }
    
    /// <summary>
    /// Play an audio clip with custom sound category and ducking
    /// </summary>
    /// <param name="clip">Audio clip to play</param>
    /// <param name="category">Sound category for playback</param>
    /// <param name="volume">Volume multiplier (0.0 - 1.0, default: 1.0)</param>
    /// <returns>The audio source playing the sound</returns>
    public AudioSource PlayClip(AudioClip clip, AudioEnums.SoundCategory category, float volume = 1f)
    {
        return PlayWithDucking(clip, category, volume);
    }
    
    /// <summary>
    /// Signal Emitter method - Play the assigned audio clip with BGM ducking (no parameters)
    /// </summary>
    public void PlayAssignedClipSignal()
    {
        if (assignedClip != null)
        {
            PlayWithDucking(assignedClip, AudioEnums.SoundCategory.SFX, 1f);
        }
        else
        {
            Debug.LogWarning("AudioDuckingPlayer: No clip assigned for Signal Emitter to play!");
        }
    }
    
    /// <summary>
    /// Signal Emitter method - Play a specific audio clip with BGM ducking (single clip parameter)
    /// </summary>
    /// <param name="clip">Audio clip to play</param>
    public void PlayClipSignal(AudioClip clip)
    {
        if (clip != null)
        {
            PlayWithDucking(clip, AudioEnums.SoundCategory.SFX, 1f);
        }
        else
        {
            Debug.LogWarning("AudioDuckingPlayer: Null clip passed to PlayClipSignal!");
        }
    }
    
    /// <summary>
    /// Core method to play a sound with BGM ducking
    /// </summary>
    /// <param name="clip">Audio clip to play</param>
    /// <param name="category">Sound category for playback</param>
    /// <param name="volume">Volume multiplier (0.0 - 1.0)</param>
    /// <param name="useOneShot">Use PlayOneShot for better performance on repeated short sounds</param>
    /// <param name="customDuckVolume">Override default duck volume</param>
    /// <param name="customStartOffset">Override default duck delay at start</param>
    /// <param name="customEndOffset">Override default return delay at end</param>
    /// <returns>The audio source playing the sound</returns>
    public AudioSource PlayWithDucking(AudioClip clip, AudioEnums.SoundCategory category, float volume = 1f, 
                                     bool useOneShot = false, float? customDuckVolume = null, 
                                     float? customStartOffset = null, float? customEndOffset = null)
    {
        if (soundManager == null)
        {
            Debug.LogError("AudioDuckingPlayer: Cannot play sound - SoundManager not available");
            return null;
        }
        
        if (clip == null)
        {
            Debug.LogError("AudioDuckingPlayer: Cannot play null audio clip");
            return null;
        }
        
        // Stop any existing ducking coroutine
        if (currentDuckingCoroutine != null)
        {
            StopCoroutine(currentDuckingCoroutine);
        }
        
        // Use custom values or defaults
        float finalDuckVolume = customDuckVolume ?? duckVolume;
        float finalStartOffset = customStartOffset ?? startOffset;
        float finalEndOffset = customEndOffset ?? endOffset;
        
        // Start the ducking coroutine
        currentDuckingCoroutine = StartCoroutine(DuckingCoroutine(clip, category, volume, useOneShot, 
                                                               finalDuckVolume, finalStartOffset, finalEndOffset));
        
        // The sound is played inside the coroutine, so no audio source is returned here
        return null;
    }
    
    /// <summary>
    /// Play sound with default ducking settings
    /// </summary>
    /// <param name="clip">Audio clip to play</param>
    /// <param name="category">Sound category</param>
    /// <param name="volume">Volume multiplier</param>
    /// <returns>The audio source playing the sound</returns>
    public AudioSource PlayWithDucking(AudioClip clip, AudioEnums.SoundCategory category, float volume = 1f)
    {
        return PlayWithDucking(clip, category, volume, false);
    }
    
    /// <summary>
    /// Stop current ducking effect and return BGM to normal
    /// </summary>
    public void StopDucking()
    {
        if (currentDuckingCoroutine != null)
        {
            StopCoroutine(currentDuckingCoroutine);
            currentDuckingCoroutine = null;
        }
        
        // ReturnBGMToNormal is started by itself and not tracked, so a later PlayWithDucking
        // cannot cancel it; the two may then both write BGM volume.
        if (isDucking)
        {
            StartCoroutine(ReturnBGMToNormal());
        }
    }
    
    /// <summary>
    /// Main coroutine for handling the ducking effect with optional offsets
    /// </summary>
    private IEnumerator DuckingCoroutine(AudioClip clip, AudioEnums.SoundCategory category, float volume, bool useOneShot,
                                        float duckVol, float startOff, float endOff)
    {
        // Wait for start offset
        if (startOff > 0f)
        {
            yield return new WaitForSeconds(startOff);
        }
        else if (startOff < 0f)
        {
            // Start ducking immediately but don't play sound yet
            yield return StartCoroutine(DuckBGM(duckVol, duckFadeInDuration));
        }
        
        // Start ducking BGM if not already ducked
        if (!isDucking)
        {
            yield return StartCoroutine(DuckBGM(duckVol, duckFadeInDuration));
        }
        
        // Play the sound using SoundManager
        AudioSource audioSource = null;
        
        // This respects the category parameter and will play the clip in the specified lane
        audioSource = soundManager.PlaySound(clip, category, volume, useOneShot);
        
        if (audioSource == null)
        {
            Debug.LogError("AudioDuckingPlayer: Failed to play audio clip");
            yield break;
        }
        
        // Wait for the sound to finish before starting return offset
        float remainingWait = 0f;
        // A one-shot source may be shared or may not hold this clip as its clip, so the wait uses
        // the clip length; e.g. a 2.5 s clip with endOff 0.5 starts the restore 3 s after play.
        if (useOneShot)
        {
            remainingWait = clip.length;
        }
        else
        {
            // Wait for the actual sound to finish playing
            while (audioSource.isPlaying && audioSource.clip == clip)
            {
                yield return null;
            }
        }
        
        if (remainingWait > 0f)
        {
            yield return new WaitForSeconds(remainingWait);
        }
        
        // Apply the end offset before starting the fade out
        if (endOff > 0f)
        {
            yield return new WaitForSeconds(endOff);
        }
        
        // Now start the fade out with the configured duration
        yield return StartCoroutine(ReturnBGMToNormal());
        
        // Only reached on a full run; a stopped coroutine leaves the handle set, which
        // StopCoroutine on a finished coroutine tolerates.
        currentDuckingCoroutine = null;
    }
    
    /// <summary>
    /// Coroutine to gradually lower BGM volume
    /// </summary>
    private IEnumerator DuckBGM(float targetVolume, float duration)
    {
        isDucking = true;
        
        // Store original BGM volume
        if (originalBGMVolume == 1f) // First time ducking in this session
        {
            originalBGMVolume = soundManager.GetVolume(AudioEnums.SoundCategory.BGM);
        }
        
        // The fade always starts from the stored original volume, not the current level, so
        // ducking again while partly ducked jumps back up first.
        float startVolume = originalBGMVolume;
        float elapsedTime = 0f;
        
        Debug.Log($"AudioDuckingPlayer: Starting BGM duck from {startVolume} to {targetVolume} over {duration}s");
        
        while (elapsedTime < duration)
        {
            // Unscaled time keeps the fade moving while Time.timeScale is 0, e.g. while paused.
            elapsedTime += Time.unscaledDeltaTime;
            float progress = elapsedTime / duration;
            float currentVolume = Mathf.Lerp(startVolume, targetVolume, progress);
            
            soundManager.SetVolume(AudioEnums.SoundCategory.BGM, currentVolume);
            yield return null;
        }
        
        // Ensure exact target volume
        soundManager.SetVolume(AudioEnums.SoundCategory.BGM, targetVolume);
        Debug.Log($"AudioDuckingPlayer: BGM ducked to {targetVolume}");
    }
    
    /// <summary>
    /// Coroutine to restore BGM volume to normal
    /// </summary>
    private IEnumerator ReturnBGMToNormal()
    {
        // Skips restore when nothing was ducked, so calling this twice does not fade twice.
        if (!isDucking)
            yield break;
            
        // Cleared before the fade, so IsDucking reports false while BGM is still rising.
        isDucking = false;
        
        float startVolume = soundManager.GetVolume(AudioEnums.SoundCategory.BGM);
        float targetVolume = originalBGMVolume;
        
        Debug.Log($"AudioDuckingPlayer: Returning BGM from {startVolume} to {targetVolume} over {duckFadeOutDuration}s");
        
        float elapsedTime = 0f;
        
        while (elapsedTime < duckFadeOutDuration)
        {
            elapsedTime += Time.unscaledDeltaTime;
            float progress = elapsedTime / duckFadeOutDuration;
            float currentVolume = Mathf.Lerp(startVolume, targetVolume, progress);
            
            soundManager.SetVolume(AudioEnums.SoundCategory.BGM, currentVolume);
            yield return null;
        }
        
        // Ensure exact original volume
        soundManager.SetVolume(AudioEnums.SoundCategory.BGM, targetVolume);
        Debug.Log($"AudioDuckingPlayer: BGM returned to normal volume {targetVolume}");
    }
    
    /// <summary>
    /// Set custom ducking parameters
    /// </summary>
    /// <param name="duckVol">Target volume for BGM during ducking</param>
    /// <param name="fadeInDuration">Time to fade BGM down</param>
    /// <param name="fadeOutDuration">Time to fade BGM back up</param>
    /// <param name="startOff">Delay at start of sound</param>
    /// <param name="endOff">Delay at end of sound</param>
    public void SetDuckingParameters(float duckVol, float fadeInDuration, float fadeOutDuration, float startOff, float endOff)
    {
        duckVolume = duckVol;
        duckFadeInDuration = fadeInDuration;
        duckFadeOutDuration = fadeOutDuration;
        startOffset = startOff;
        endOffset = endOff;
    }
    
    /// <summary>
    /// Check if currently ducking
    /// </summary>
    /// <returns>True if BGM is currently ducked</returns>
    public bool IsDucking()
    {
        return isDucking;
    }
    
    private void OnDestroy()
    {
        // Clean up by returning BGM to normal volume if this component is destroyed while ducking
        if (isDucking && soundManager != null)
        {
            soundManager.SetVolume(AudioEnums.SoundCategory.BGM, originalBGMVolume);
        }
    }
}
