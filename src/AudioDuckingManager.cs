/*
 * Fades selected Audio Mixer groups down while a trigger is active and back up afterwards. Each
 * frame it scans every AudioSource in the scene for a playing source routed to the voice group or
 * an extra trigger group, or checks whether manual ducking is on. When that trigger state changes,
 * it fades each ducking group's exposed mixer parameter, named after the group with "Volume"
 * appended, toward its duck level or toward the level read at Start. Starting or stopping ducking
 * first cancels the running fades, so each new fade begins from the mixer's current value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioDuckingManager : MonoBehaviour
{
    public AudioMixer audioMixer; // Assign your Audio Mixer
    public AudioMixerGroup voiceGroup; // Voice AudioMixerGroup for detection
    public AudioMixerGroup[] additionalTriggerGroups; // Additional groups that can trigger ducking (SFX, etc.)

    /// <summary>
    /// Entries with a null audioGroup are logged and skipped, both at Start and on every duck or
    /// restore.
    /// </summary>
    public DuckingGroup[] duckingGroups;

    /// <summary>
    /// Seconds per fade, used for both ducking and restoring; zero or less skips the fade loop and
    /// sets the target at once.
    /// </summary>
    public float fadeTime = 0.5f; // Time for fading in and out

    /// <summary>
    /// Set only by StartDucking and cleared only by StopDucking; Update compares it with the
    /// trigger state so fades start on a transition instead of every frame.
    /// </summary>
    private bool isDucking = false;
    /// <summary>
    /// While set, Update treats the trigger as active, so finished voice or SFX playback cannot end
    /// a manual duck.
    /// </summary>
    private bool manualDucking = false;
    private bool previousVoicePlaying = false;
    /// <summary>
    /// Holds one handle per non-null group for the most recent duck or restore, so the opposite
    /// transition can cancel them.
    /// </summary>
    private List<Coroutine> activeFadeCoroutines = new List<Coroutine>();

    void Start()
    {
        foreach (var group in duckingGroups)
        {
            if (group.audioGroup != null)
            {
                // Use the AudioMixerGroup name + "Volume" to get the parameter
                string volumeParameterName = group.audioGroup.name + "Volume";
                // On failure this only logs; later fades for the group also fail to read the
                // parameter and end without changing anything.
                if (!audioMixer.GetFloat(volumeParameterName, out group.originalVolume))
                {
                    Debug.LogError($"[AudioDuckingManager] ✗ Failed to get original volume for {group.audioGroup.name} using parameter '{volumeParameterName}'!");
                    Debug.LogError($"[AudioDuckingManager] Make sure the volume parameter in the Audio Mixer is named exactly '{volumeParameterName}'");
                }
            }
            else
            {
                Debug.LogError($"[AudioDuckingManager] ✗ Ducking group has null audioGroup!");
            }
        }
    }

    /// <summary>
    /// Ducking follows the trigger level rather than each clip: if a voice line ends while a
    /// trigger-group SFX still plays, anyTriggerPlaying stays true and the mix stays ducked.
    /// </summary>
    void Update()
    {
        // Check all audio groups that can trigger ducking
        bool voicePlaying = IsAudioPlayingInGroup(voiceGroup);
        bool additionalGroupsPlaying = IsAnyAudioPlayingInGroups(additionalTriggerGroups);
        bool anyTriggerPlaying = voicePlaying || additionalGroupsPlaying || manualDucking;
        
        if (anyTriggerPlaying != previousVoicePlaying)
        {
            previousVoicePlaying = anyTriggerPlaying;
        }
        
        if (anyTriggerPlaying && !isDucking)
        {
            StartDucking();
        }
        else if (!anyTriggerPlaying && isDucking)
        {
            StopDucking();
        }
    }

    /// <summary>
    /// ManualStartDucking also calls this while already ducking, which restarts every fade from the
    /// mixer's current value.
    /// </summary>
    void StartDucking()
    {
        isDucking = true;
        Debug.Log($"[AudioDuckingManager] Starting ducking for {duckingGroups.Length} groups");
        
        // Stop any active fade coroutines
        StopAllFadeCoroutines();
        
        foreach (var group in duckingGroups)
        {
            if (group.audioGroup != null)
            {
                Debug.Log($"[AudioDuckingManager] Starting ducking for group: {group.audioGroup.name} (duck volume: {group.duckVolume})");
                Coroutine fadeCoroutine = StartCoroutine(FadeGroupVolume(group, group.duckVolume, fadeTime));
                activeFadeCoroutines.Add(fadeCoroutine);
            }
            else
            {
                Debug.LogError($"[AudioDuckingManager] Cannot start ducking - group is null!");
            }
        }
    }

    void StopDucking()
    {
        isDucking = false;
        Debug.Log($"[AudioDuckingManager] Stopping ducking for {duckingGroups.Length} groups");
        
        // Stop any active fade coroutines
        StopAllFadeCoroutines();
        
        foreach (var group in duckingGroups)
        {
            if (group.audioGroup != null)
            {
                Debug.Log($"[AudioDuckingManager] Restoring volume for group: {group.audioGroup.name} (original volume: {group.originalVolume})");
                Coroutine fadeCoroutine = StartCoroutine(FadeGroupVolume(group, group.originalVolume, fadeTime));
                activeFadeCoroutines.Add(fadeCoroutine);
            }
            else
            {
                Debug.LogError($"[AudioDuckingManager] Cannot stop ducking - group is null!");
            }
        }
    }

    /// <summary>
    /// Uses scaled Time.deltaTime, so at a time scale of 0 the fade does not advance. Example: from
    /// 0 to -20 over 0.5 s, after 0.25 s the value is Lerp(0, -20, 0.5) = -10. Lerp clamps its
    /// factor, so an overshooting last frame lands on the target.
    /// </summary>
    IEnumerator FadeGroupVolume(DuckingGroup duckingGroup, float targetVolume, float duration)
    {
        float currentTime = 0f;
        // Use the AudioMixerGroup name + "Volume" to get the parameter
        string volumeParameterName = duckingGroup.audioGroup.name + "Volume";
        
        // Get the current volume from the mixer
        float startVolume;
        // The start value is read fresh, so a fade cancelled halfway is continued from wherever it
        // stopped.
        if (!audioMixer.GetFloat(volumeParameterName, out startVolume))
        {
            Debug.LogError($"[AudioDuckingManager] Failed to get start volume for {duckingGroup.audioGroup.name} using parameter '{volumeParameterName}'!");
            yield break;
        }
        
        Debug.Log($"[AudioDuckingManager] Starting fade for {duckingGroup.audioGroup.name} from {startVolume} to {targetVolume}");
        
        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            float newVolume = Mathf.Lerp(startVolume, targetVolume, currentTime / duration);
            
            // Set the volume on the mixer using the correct parameter name
            if (!audioMixer.SetFloat(volumeParameterName, newVolume))
            {
                Debug.LogError($"[AudioDuckingManager] Failed to set volume for {duckingGroup.audioGroup.name} to {newVolume}!");
            }
            
            yield return null;
        }
        
        // Final volume set to ensure it reaches target
        if (audioMixer.SetFloat(volumeParameterName, targetVolume))
        {
            Debug.Log($"[AudioDuckingManager] ✓ Fade complete for {duckingGroup.audioGroup.name}. Volume set to {targetVolume}");
        }
        else
        {
            Debug.LogError($"[AudioDuckingManager] ✗ Failed to set final volume for {duckingGroup.audioGroup.name} to {targetVolume}!");
        }
    }
    
    /// <summary>
    /// Stopped fades leave each parameter at the last value they set; the new fades take over from
    /// there.
    /// </summary>
    void StopAllFadeCoroutines()
    {
        foreach (Coroutine coroutine in activeFadeCoroutines)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }
        activeFadeCoroutines.Clear();
    }

    // Check if audio is playing in a specific mixer group
    bool IsAudioPlayingInGroup(AudioMixerGroup group)
    {
        // Get all audio sources in the scene and check their mixer groups
        AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
        // A null group matches playing sources that have no output group assigned.
        foreach (AudioSource source in allAudioSources)
        {
            if (source.outputAudioMixerGroup == group && source.isPlaying)
            {
                return true;
            }
        }
        return false;
    }

    // Check if audio is playing in any of the specified mixer groups
    bool IsAnyAudioPlayingInGroups(AudioMixerGroup[] groups)
    {
        // Null or empty means no extra triggers; a null entry inside the array matches unrouted
        // playing sources.
        if (groups == null || groups.Length == 0)
            return false;
            
        AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in allAudioSources)
        {
            if (source.isPlaying)
            {
                foreach (AudioMixerGroup group in groups)
                {
                    if (source.outputAudioMixerGroup == group)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    // Public methods for manual control if needed
    public void ManualStartDucking()
    {
        // The flag is set first, so on the next Update the trigger is still active and the duck is
        // kept.
        manualDucking = true;
        StartDucking();
    }

    public void ManualStopDucking()
    {
        // If a trigger source is still playing, the next Update sees it and starts ducking again.
        manualDucking = false;
        StopDucking();
    }

    // Public method to add a new ducking group at runtime
    public void AddDuckingGroup(AudioMixerGroup audioGroup, float duckVolume = -80f)
    {
        // Get the original volume using the correct parameter name
        string volumeParameterName = audioGroup.name + "Volume";
        float originalVol;
        // The group is appended only when its parameter can be read, so every added entry has a
        // valid originalVolume.
        if (audioMixer.GetFloat(volumeParameterName, out originalVol))
        {
            DuckingGroup newGroup = new DuckingGroup
            {
                audioGroup = audioGroup,
                duckVolume = duckVolume,
                originalVolume = originalVol
            };
            
            // Array.Resize on a null array creates a one-element array. A group added while
            // ducking is not faded until the next duck or restore.
            System.Array.Resize(ref duckingGroups, duckingGroups == null ? 1 : duckingGroups.Length + 1);
            duckingGroups[duckingGroups.Length - 1] = newGroup;
            
            Debug.Log($"[AudioDuckingManager] Added new ducking group: {audioGroup.name} with duck volume: {duckVolume}");
        }
        else
        {
            Debug.LogError($"[AudioDuckingManager] Failed to get original volume for {audioGroup.name}!");
        }
    }
}
