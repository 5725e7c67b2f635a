using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Controller for stopping groups of audio sources together within categories
/// This works with Unity's audio system to manage multiple audio sources under each mixer group
/// </summary>
public class AudioGroupController : MonoBehaviour
{
    [Header("Audio Group Control")]
    [SerializeField] private bool enableDebugLogging = false;
    [SerializeField] private float defaultFadeOutDuration = 1f;
    
    [Header("Quick Stop Categories")]
    [SerializeField] private AudioEnums.SoundCategory[] quickStopCategories = 
    {
        AudioEnums.SoundCategory.SFX,
        AudioEnums.SoundCategory.Voice
    };
    
    // Track active fade coroutines
    private Dictionary<AudioEnums.SoundCategory, Coroutine> activeFadeCoroutines = new Dictionary<AudioEnums.SoundCategory, Coroutine>();
    
    // Volumes saved by the running fade of each category
    private Dictionary<AudioEnums.SoundCategory, Dictionary<AudioSource, float>> fadeSavedVolumes = new Dictionary<AudioEnums.SoundCategory, Dictionary<AudioSource, float>>();
    
    // Events
    public System.Action<AudioEnums.SoundCategory> OnCategoryStopped;
    public System.Action<AudioEnums.SoundCategory> OnCategoryFadeStarted;
    public System.Action<AudioEnums.SoundCategory> OnCategoryFadeCompleted;

    void Awake()
    {
    }

    /// <summary>
    /// Stop all audio in a specific category
    /// </summary>
    /// <param name="category">Category to stop</param>
    /// <param name="includeFadeOut">Whether to fade out before stopping</param>
    /// <param name="fadeDuration">Fade out duration in seconds</param>
    public void StopCategory(AudioEnums.SoundCategory category, bool includeFadeOut = false, float fadeDuration = -1f)
    {
        if (SoundManager.Instance == null)
        {
            LogDebug($"Cannot stop {category} - SoundManager.Instance is null");
            return;
        }

        // Use default fade duration if not specified
        if (fadeDuration < 0f)
            fadeDuration = defaultFadeOutDuration;

        // Stop any existing fade coroutines for this category
        if (activeFadeCoroutines.ContainsKey(category) && activeFadeCoroutines[category] != null)
        {
            StopCoroutine(activeFadeCoroutines[category]);
            RestoreFadeVolumes(category);
            activeFadeCoroutines.Remove(category);
        }

        // A fade of zero or less, or includeFadeOut false, stops at once.
        if (includeFadeOut && fadeDuration > 0f)
        {
            FadeOutCategory(category, fadeDuration);
        }
        else
        {
            StopCategoryImmediate(category);
        }
    }

    /// <summary>
    /// Stop all audio in a category immediately
    /// </summary>
    /// <param name="category">Category to stop</param>
    public void StopCategoryImmediate(AudioEnums.SoundCategory category)
    {
        if (SoundManager.Instance == null)
        {
            LogDebug($"Cannot stop {category} - SoundManager.Instance is null");
            return;
        }

        // Stop all audio sources in this category by actually stopping the AudioSource components
        int stoppedCount = 0;
        
        // Get all audio sources under the category from SoundManager
        var audioSources = GetAudioSourcesForCategory(category);
        
        foreach (var source in audioSources)
        {
            if (source != null && source.isPlaying)
            {
                // Stop does not reset volume; a cancelled fade puts back its saved volumes itself.
                source.Stop();
                stoppedCount++;
                LogDebug($"Stopped audio source: {source.name}");
            }
        }

        // Also stop AnimatorSoundTrigger instances that are playing sounds in this category
        StopAnimatorSoundTriggersForCategory(category);

        LogDebug($"Stopped {stoppedCount} audio sources for category: {category}");
        OnCategoryStopped?.Invoke(category);
    }

    /// <summary>
    /// Fade out all audio in a category over time
    /// </summary>
    /// <param name="category">Category to fade out</param>
    /// <param name="fadeDuration">Fade duration in seconds</param>
    public void FadeOutCategory(AudioEnums.SoundCategory category, float fadeDuration)
    {
        // Stop any existing fade coroutine for this category
        if (activeFadeCoroutines.ContainsKey(category) && activeFadeCoroutines[category] != null)
        {
            StopCoroutine(activeFadeCoroutines[category]);
            RestoreFadeVolumes(category);
        }

        // Start new fade coroutine
        activeFadeCoroutines[category] = StartCoroutine(FadeOutCategoryCoroutine(category, fadeDuration));
    }

    /// <summary>
    /// Stop multiple categories at once
    /// </summary>
    /// <param name="categories">Categories to stop</param>
    /// <param name="includeFadeOut">Whether to fade out before stopping</param>
    /// <param name="fadeDuration">Fade out duration in seconds</param>
    public void StopMultipleCategories(AudioEnums.SoundCategory[] categories, bool includeFadeOut = false, float fadeDuration = -1f)
    {
        foreach (var category in categories)
        {
            StopCategory(category, includeFadeOut, fadeDuration);
        }
    }

    /// <summary>
    /// Stop all categories except specified ones
    /// </summary>
    /// <param name="excludeCategories">Categories to keep playing</param>
    /// <param name="includeFadeOut">Whether to fade out before stopping</param>
    /// <param name="fadeDuration">Fade out duration in seconds</param>
    public void StopAllExcept(AudioEnums.SoundCategory[] excludeCategories, bool includeFadeOut = false, float fadeDuration = -1f)
    {
        // Except also removes duplicates; a null excludeCategories array throws here.
        var allCategories = System.Enum.GetValues(typeof(AudioEnums.SoundCategory))
            .Cast<AudioEnums.SoundCategory>()
            .Except(excludeCategories);

        StopMultipleCategories(allCategories.ToArray(), includeFadeOut, fadeDuration);
    }

    /// <summary>
    /// Stop all audio categories
    /// </summary>
    /// <param name="includeFadeOut">Whether to fade out before stopping</param>
    /// <param name="fadeDuration">Fade out duration in seconds</param>
    public void StopAllCategories(bool includeFadeOut = false, float fadeDuration = -1f)
    {
        var allCategories = System.Enum.GetValues(typeof(AudioEnums.SoundCategory)).Cast<AudioEnums.SoundCategory>();
        StopMultipleCategories(allCategories.ToArray(), includeFadeOut, fadeDuration);
    }

    /// <summary>
    /// Quick stop for common categories (SFX + Voice)
    /// </summary>
    public void QuickStop()
    {
        StopMultipleCategories(quickStopCategories);
    }

    /// <summary>
    /// Quick fade stop for common categories
    /// </summary>
    public void QuickFadeStop()
    {
        StopMultipleCategories(quickStopCategories, true, defaultFadeOutDuration);
    }

    /// <summary>
    /// Get playing status for a category
    /// </summary>
    /// <param name="category">Category to check</param>
    /// <returns>Number of playing sound sources in the category</returns>
    public int GetPlayingCount(AudioEnums.SoundCategory category)
    {
        return GetAudioSourcesForCategory(category).Count(source => source != null && source.isPlaying);
    }

    /// <summary>
    /// Check if any audio in a category is currently playing
    /// </summary>
    /// <param name="category">Category to check</param>
    /// <returns>True if any audio is playing in the category</returns>
    public bool IsCategoryPlaying(AudioEnums.SoundCategory category)
    {
        return GetPlayingCount(category) > 0;
    }

    /// <summary>
    /// Get all audio sources for a specific category using reflection to access SoundManager's internal data
    /// </summary>
    /// <param name="category">Audio category</param>
    /// <returns>List of audio sources for the category</returns>
    private List<AudioSource> GetAudioSourcesForCategory(AudioEnums.SoundCategory category)
    {
        var sources = new List<AudioSource>();
        
        // Use reflection to access SoundManager's private audioSourceGroups and sources
        var soundManagerType = typeof(SoundManager);
        var audioSourceGroupsField = soundManagerType.GetField("audioSourceGroups", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        
        if (audioSourceGroupsField != null)
        {
            // Get the SoundManager instance
            var soundManagerInstance = SoundManager.Instance;
            // A null SoundManager.Instance makes this throw for an instance field; GetPlayingCount
            // and FadeOutCategory reach here without the null check that StopCategory does.
            var audioSourceGroups = audioSourceGroupsField.GetValue(soundManagerInstance) as object[];
            
            if (audioSourceGroups != null)
            {
                foreach (var group in audioSourceGroups)
                {
                    // Access the AudioSourceGroup properties via reflection
                    var groupType = group.GetType();
                    // These public fields are looked up by name on the group's runtime type;
                    // groups lacking them are skipped.
                    var mixerField = groupType.GetField("audioCategoryMixer");
                    var sourcesField = groupType.GetField("sources");
                    
                    if (mixerField != null && sourcesField != null)
                    {
                        var mixerStruct = mixerField.GetValue(group);
                        var categoryField = mixerStruct.GetType().GetField("category");
                        var groupCategory = categoryField.GetValue(mixerStruct);
                        
                        // Check if this group matches our category
                        if (groupCategory.Equals(category))
                        {
                            var audioSources = sourcesField.GetValue(group) as List<AudioSource>;
                            if (audioSources != null)
                            {
                                // The list is copied, so later changes in SoundManager do not
                                // affect a fade already running.
                                sources.AddRange(audioSources);
                            }
                        }
                    }
                }
            }
        }

        return sources;
    }

    /// <summary>
    /// Stop AnimatorSoundTrigger instances that are playing sounds in a specific category
    /// </summary>
    /// <param name="category">Category to stop</param>
    private void StopAnimatorSoundTriggersForCategory(AudioEnums.SoundCategory category)
    {
        // Find all AnimatorSoundTrigger instances in the scene
        AnimatorSoundTrigger[] triggers = FindObjectsOfType<AnimatorSoundTrigger>();
        
        foreach (var trigger in triggers)
        {
            if (trigger != null)
            {
                // Check if this trigger has any rules for the target category
                var rules = trigger.GetSoundRules();
                foreach (var rule in rules)
                {
                    if (rule.soundCategory == category && rule.isPlaying)
                    {
                        // Stop the rule if it's playing a sound in the target category
                        trigger.StopRule(rule.ruleName);
                        LogDebug($"Stopped AnimatorSoundTrigger rule: {rule.ruleName} for category: {category}");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Coroutine to fade out category audio over time
    /// </summary>
    /// <param name="category">Category to fade out</param>
    /// <param name="fadeDuration">Fade duration in seconds</param>
    private System.Collections.IEnumerator FadeOutCategoryCoroutine(AudioEnums.SoundCategory category, float fadeDuration)
    {
        OnCategoryFadeStarted?.Invoke(category);

        var audioSources = GetAudioSourcesForCategory(category);
        // Only sources playing when the fade starts are faded and stopped; ones that start during
        // the fade keep playing.
        var originalVolumes = new Dictionary<AudioSource, float>();

        // Store original volumes
        foreach (var source in audioSources)
        {
            if (source != null && source.isPlaying)
            {
                // Volumes are saved so they can be put back after stopping, so the next play of a
                // pooled source is not silent.
                originalVolumes[source] = source.volume;
            }
        }
        fadeSavedVolumes[category] = originalVolumes;

        float elapsedTime = 0f;
        while (elapsedTime < fadeDuration)
        {
            elapsedTime += Time.deltaTime;
            float progress = elapsedTime / fadeDuration;

            foreach (var kvp in originalVolumes)
            {
                var source = kvp.Key;
                var originalVolume = kvp.Value;
                
                if (source != null && source.isPlaying)
                {
                    // Lerp clamps progress to 1, so the last frame reaches exactly 0 even if
                    // elapsed time goes past the duration.
                    source.volume = Mathf.Lerp(originalVolume, 0f, progress);
                }
            }

            yield return null;
        }

        // Stop all sources after fade
        foreach (var kvp in originalVolumes)
        {
            var source = kvp.Key;
            var originalVolume = kvp.Value;
            
            if (source != null)
            {
                source.Stop();
                // Every saved source is stopped and set back to its saved volume, even if it ended
                // or was reused during the fade.
                source.volume = originalVolume; // Restore volume for next play
            }
        }

        // Stop any AnimatorSoundTrigger instances that are playing sounds in this category
        StopAnimatorSoundTriggersForCategory(category);

        // Removing the entry here lets StopCategory know this category has no fade running.
        activeFadeCoroutines.Remove(category);
        fadeSavedVolumes.Remove(category);
        OnCategoryFadeCompleted?.Invoke(category);
        LogDebug($"Fade out completed for category: {category}");
    }

    /// <summary>
    /// Stop all active fade coroutines
    /// </summary>
    public void StopAllFades()
    {
        foreach (var coroutine in activeFadeCoroutines.Values)
        {
            if (coroutine != null)
                StopCoroutine(coroutine);
        }
        foreach (var category in fadeSavedVolumes.Keys.ToList())
        {
            RestoreFadeVolumes(category);
        }
        activeFadeCoroutines.Clear();
    }

    private void RestoreFadeVolumes(AudioEnums.SoundCategory category)
    {
        Dictionary<AudioSource, float> savedVolumes;
        if (fadeSavedVolumes.TryGetValue(category, out savedVolumes))
        {
            foreach (var kvp in savedVolumes)
            {
                if (kvp.Key != null)
                    kvp.Key.volume = kvp.Value;
            }
            fadeSavedVolumes.Remove(category);
        }
    }

    void OnDestroy()
    {
        StopAllFades();
    }

    /// <summary>
    /// Log debug messages if enabled
    /// </summary>
    /// <param name="message">Debug message</param>
    private void LogDebug(string message)
    {
        if (enableDebugLogging)
        {
            Debug.Log($"[AudioGroupController] {message}");
        }
    }

    /// <summary>
    /// Static method to stop a category from anywhere
    /// </summary>
    /// <param name="category">Category to stop</param>
    /// <param name="includeFadeOut">Whether to fade out before stopping</param>
    /// <param name="fadeDuration">Fade out duration in seconds</param>
    public static void StopCategoryStatic(AudioEnums.SoundCategory category, bool includeFadeOut = false, float fadeDuration = 1f)
    {
        // Uses the first controller FindObjectOfType returns; with several in the scene, which one
        // is used is not fixed.
        var controller = FindObjectOfType<AudioGroupController>();
        if (controller != null)
        {
            controller.StopCategory(category, includeFadeOut, fadeDuration);
        }
        else
        {
            Debug.LogWarning("[AudioGroupController] No AudioGroupController found in scene. Cannot stop category.");
        }
    }

    /// <summary>
    /// Static method to stop all categories from anywhere
    /// </summary>
    /// <param name="includeFadeOut">Whether to fade out before stopping</param>
    /// <param name="fadeDuration">Fade out duration in seconds</param>
    public static void StopAllCategoriesStatic(bool includeFadeOut = false, float fadeDuration = 1f)
    {
        var controller = FindObjectOfType<AudioGroupController>();
        if (controller != null)
        {
            controller.StopAllCategories(includeFadeOut, fadeDuration);
        }
        else
        {
            Debug.LogWarning("[AudioGroupController] No AudioGroupController found in scene. Cannot stop all categories.");
        }
    }
}
