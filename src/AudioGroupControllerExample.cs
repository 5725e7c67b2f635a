using UnityEngine;
using UnityEngine.UI;
using NaninovelAudioEnums = AudioEnums.SoundCategory;

/// <summary>
/// Example script showing how to use the new audio group control methods.
/// This demonstrates the functionality for stopping or fading out specific audio categories.
/// </summary>
public class AudioGroupControllerExample : MonoBehaviour
{
    /// <summary>
    /// Every action below checks this reference first, so a missing controller falls back to
    /// SoundManager or does nothing, never throws.
    /// </summary>
    [Header("Audio Group Controller Reference")]
    [SerializeField] private AudioGroupController audioGroupController;
    
    [Header("UI References (Optional)")]
    [SerializeField] private Button stopSFXButton;
    [SerializeField] private Button stopVoiceButton;
    [SerializeField] private Button stopBGMButton;
    [SerializeField] private Button stopAllButton;
    [SerializeField] private Button quickStopButton;
    [SerializeField] private Button fadeOutAllButton;
    
    [Header("Fade Settings")]
    [SerializeField] private float fadeOutDuration = 2f;
    
    private void Start()
    {
        // Find AudioGroupController if not assigned
        if (audioGroupController == null)
        {
            // Runs only when the inspector field is empty; if no AudioGroupController exists in
            // the scene the field stays null and the fallbacks apply.
            audioGroupController = FindObjectOfType<AudioGroupController>();
        }
        
        // Setup button listeners
        SetupUIButtons();
    }
    
    /// <summary>
    /// Each button is optional; unassigned ones are skipped so the example works with any subset of
    /// the UI wired up.
    /// </summary>
    private void SetupUIButtons()
    {
        if (stopSFXButton != null)
            stopSFXButton.onClick.AddListener(() => StopSFX());
            
        if (stopVoiceButton != null)
            stopVoiceButton.onClick.AddListener(() => StopVoice());
            
        if (stopBGMButton != null)
            stopBGMButton.onClick.AddListener(() => StopBGM());
            
        if (stopAllButton != null)
            stopAllButton.onClick.AddListener(() => StopAllSounds());
            
        if (quickStopButton != null)
            quickStopButton.onClick.AddListener(() => QuickStop());
            
        if (fadeOutAllButton != null)
            fadeOutAllButton.onClick.AddListener(() => FadeOutAllSounds());
    }
    
    /// <summary>
    /// Stop all SFX sounds immediately
    /// </summary>
    public void StopSFX()
    {
        // The controller takes priority; SoundManager is used only when no controller was assigned
        // or found.
        if (audioGroupController != null)
        {
            audioGroupController.StopCategory(NaninovelAudioEnums.SFX);
            Debug.Log("Stopped all SFX sounds");
        }
        else if (SoundManager.Instance != null)
        {
            // Fallback: use SoundManager directly
            SoundManager.Instance.StopCategory(NaninovelAudioEnums.SFX);
            Debug.Log("Stopped all SFX sounds via SoundManager");
        }
    }
    
    /// <summary>
    /// Stop all Voice sounds immediately
    /// </summary>
    public void StopVoice()
    {
        if (audioGroupController != null)
        {
            audioGroupController.StopCategory(NaninovelAudioEnums.Voice);
            Debug.Log("Stopped all Voice sounds");
        }
        else if (SoundManager.Instance != null)
        {
            // Fallback: use SoundManager directly
            SoundManager.Instance.StopCategory(NaninovelAudioEnums.Voice);
            Debug.Log("Stopped all Voice sounds via SoundManager");
        }
    }
    
    /// <summary>
    /// Stop all BGM sounds immediately
    /// </summary>
    public void StopBGM()
    {
        if (audioGroupController != null)
        {
            audioGroupController.StopCategory(NaninovelAudioEnums.BGM);
            Debug.Log("Stopped all BGM sounds");
        }
        else if (SoundManager.Instance != null)
        {
            // Fallback: use SoundManager directly
            SoundManager.Instance.StopCategory(NaninovelAudioEnums.BGM);
            Debug.Log("Stopped all BGM sounds via SoundManager");
        }
    }
    
    /// <summary>
    /// Stop all sounds in all categories immediately
    /// </summary>
    public void StopAllSounds()
    {
        // The fallback calls SoundManager.StopAllSounds rather than a per-category stop, so both
        // paths end every category.
        if (audioGroupController != null)
        {
            audioGroupController.StopAllCategories();
            Debug.Log("Stopped all sounds");
        }
        else if (SoundManager.Instance != null)
        {
            // Fallback: use SoundManager directly
            SoundManager.Instance.StopAllSounds();
            Debug.Log("Stopped all sounds via SoundManager");
        }
    }
    
    /// <summary>
    /// Quick stop SFX and Voice only
    /// </summary>
    public void QuickStop()
    {
        // Unlike the stop methods there is no SoundManager fallback, so without a controller this
        // does nothing.
        if (audioGroupController != null)
        {
            audioGroupController.QuickStop();
            Debug.Log("Quick stopped SFX and Voice sounds");
        }
    }
    
    /// <summary>
    /// Fade out all sounds gracefully over the configured duration
    /// </summary>
    public void FadeOutAllSounds()
    {
        // Fading needs the controller; with none present the call is silently ignored.
        if (audioGroupController != null)
        {
            audioGroupController.StopAllCategories(true, fadeOutDuration);
            Debug.Log($"Fading out all sounds over {fadeOutDuration} seconds");
        }
    }
    
    /// <summary>
    /// Stop all sounds except BGM (example using StopAllExcept)
    /// </summary>
    public void StopAllExceptBGM()
    {
        // BGM is the single category kept; every other category is stopped.
        if (audioGroupController != null)
        {
            AudioEnums.SoundCategory[] exceptCategories = { NaninovelAudioEnums.BGM };
            audioGroupController.StopAllExcept(exceptCategories);
            Debug.Log("Stopped all sounds except BGM");
        }
    }
    
    /// <summary>
    /// Fade out specific categories (example using StopMultipleCategories)
    /// </summary>
    public void FadeOutSFXAndVoice()
    {
        if (audioGroupController != null)
        {
            // Both categories share one fade duration taken from the inspector.
            AudioEnums.SoundCategory[] categoriesToStop = 
            {
                NaninovelAudioEnums.SFX, 
                NaninovelAudioEnums.Voice
            };
            audioGroupController.StopMultipleCategories(categoriesToStop, true, fadeOutDuration);
            Debug.Log($"Fading out SFX and Voice sounds over {fadeOutDuration} seconds");
        }
    }
    
    /// <summary>
    /// Check if specific categories are playing
    /// </summary>
    public void CheckPlayingStatus()
    {
        // Logs nothing at all when no controller is available.
        if (audioGroupController != null)
        {
            Debug.Log($"SFX playing: {audioGroupController.IsCategoryPlaying(NaninovelAudioEnums.SFX)}");
            Debug.Log($"Voice playing: {audioGroupController.IsCategoryPlaying(NaninovelAudioEnums.Voice)}");
            Debug.Log($"BGM playing: {audioGroupController.IsCategoryPlaying(NaninovelAudioEnums.BGM)}");
            
            // Get specific counts
            int sfxCount = audioGroupController.GetPlayingCount(NaninovelAudioEnums.SFX);
            int voiceCount = audioGroupController.GetPlayingCount(NaninovelAudioEnums.Voice);
            int bgmCount = audioGroupController.GetPlayingCount(NaninovelAudioEnums.BGM);
            
            Debug.Log($"SFX count: {sfxCount}");
            Debug.Log($"Voice count: {voiceCount}");
            Debug.Log($"BGM count: {bgmCount}");
        }
    }
    
    /// <summary>
    /// Static method for stopping sounds from anywhere in your code
    /// </summary>
    public static void StopCategoryStatic(NaninovelAudioEnums category)
    {
        // Goes straight to the controller's static entry point, so it works without an instance of
        // this example in the scene.
        AudioGroupController.StopCategoryStatic(category);
    }
    
    /// <summary>
    /// Static method for stopping all sounds from anywhere in your code
    /// </summary>
    public static void StopAllCategoriesStatic()
    {
        AudioGroupController.StopAllCategoriesStatic();
    }
    
    /// <summary>
    /// Static method for fading out all sounds from anywhere in your code
    /// </summary>
    public static void FadeOutAllCategoriesStatic(float duration = 2f)
    {
        // Passing true selects the fade path; duration defaults to 2 seconds when omitted.
        AudioGroupController.StopAllCategoriesStatic(true, duration);
    }
}
