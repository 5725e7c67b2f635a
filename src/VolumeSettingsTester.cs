using UnityEngine;

/// <summary>
/// Unified testing script for volume settings and persistence
/// </summary>
public class VolumeSettingsTester : MonoBehaviour
{
    [Header("Test Controls")]
    [SerializeField] private bool enableDebugLogging = true;
    /// <summary>
    /// The three keys default to V, R and T and are polled independently, so pressing two keys in
    /// one frame runs both actions in that order.
    /// </summary>
    [SerializeField] private KeyCode testKey = KeyCode.V;
    [SerializeField] private KeyCode forceRefreshKey = KeyCode.R;
    [SerializeField] private KeyCode setTestVolumesKey = KeyCode.T;
    
    [Header("Test Volume Values")]
    [SerializeField] private float testMasterVolume = 0.5f;
    [SerializeField] private float testBGMVolume = 0.8f;
    [SerializeField] private float testSFXVolume = 0.6f;
    [SerializeField] private float testVoiceVolume = 0.9f;

    private void Update()
    {
        // Press V to test volume settings (reading from PlayerPrefs and applying to audio)
        if (Input.GetKeyDown(testKey))
        {
            TestVolumeSettings();
        }
        
        // Press R to force refresh settings
        if (Input.GetKeyDown(forceRefreshKey))
        {
            ForceRefreshSettings();
        }
        
        // Press T to set test volume values (for testing without changing the settings menu)
        if (Input.GetKeyDown(setTestVolumesKey))
        {
            SetTestVolumes();
        }
    }

    /// <summary>
    /// Test volume settings by loading from PlayerPrefs and applying to audio
    /// </summary>
    public void TestVolumeSettings()
    {
        // Without a SoundManager nothing is loaded or logged, so a missing instance gives a single
        // error and no partial output.
        if (SoundManager.Instance == null)
        {
            Debug.LogError("SoundManager instance not found!");
            return;
        }

        Debug.Log("=== Volume Settings Test ===");
        
        // Check if settings are initialized
        bool initialized = SoundManager.Instance.AreSettingsInitialized();
        Debug.Log($"Settings Initialized: {initialized}");
        
        // Load and display saved volume values
        float masterVolume = SettingsSaver.LoadMasterVolume();
        float bgmVolume = SettingsSaver.LoadBGMVolume();
        float sfxVolume = SettingsSaver.LoadSFXVolume();
        float voiceVolume = SettingsSaver.LoadVoiceVolume();
        
        Debug.Log($"Saved Settings - Master: {masterVolume}, BGM: {bgmVolume}, SFX: {sfxVolume}, Voice: {voiceVolume}");
        
        // Force refresh volume settings
        SoundManager.Instance.RefreshVolumeSettings();
        
        Debug.Log("Volume settings refreshed. Check if audio sources have correct volumes.");
    }

    /// <summary>
    /// Force refresh all volume settings
    /// </summary>
    public void ForceRefreshSettings()
    {
        if (SoundManager.Instance == null)
        {
            Debug.LogError("SoundManager instance not found!");
            return;
        }
        
        Debug.Log("=== Force Refreshing Volume Settings ===");
        SoundManager.Instance.ForceRefreshVolumeSettings();
    }

    /// <summary>
    /// Set test volume values for testing without changing settings menu
    /// </summary>
    public void SetTestVolumes()
    {
        Debug.Log("=== Setting Test Volume Values ===");
        
        // Save test values to PlayerPrefs
        SettingsSaver.SaveMasterVolume(testMasterVolume);
        SettingsSaver.SaveBGMVolume(testBGMVolume);
        SettingsSaver.SaveSFXVolume(testSFXVolume);
        SettingsSaver.SaveVoiceVolume(testVoiceVolume);
        
        Debug.Log($"Test volumes set - Master: {testMasterVolume}, BGM: {testBGMVolume}, SFX: {testSFXVolume}, Voice: {testVoiceVolume}");
        
        // Apply the test values
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.RefreshVolumeSettings();
        }
    }

    /// <summary>
    /// Reset volume settings to default values
    /// </summary>
    public void ResetToDefaults()
    {
        Debug.Log("=== Resetting to Default Values ===");
        
        // Save default values
        SettingsSaver.SaveMasterVolume(1f);
        SettingsSaver.SaveBGMVolume(1f);
        SettingsSaver.SaveSFXVolume(1f);
        SettingsSaver.SaveVoiceVolume(1f);
        
        // Apply default values
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.RefreshVolumeSettings();
        }
        
        Debug.Log("Volume settings reset to defaults.");
    }

    // UI Test Methods (for button clicks)
    public void TestFromUI() => TestVolumeSettings();
    public void ForceRefreshFromUI() => ForceRefreshSettings();
    public void SetTestVolumesFromUI() => SetTestVolumes();
    public void ResetToDefaultsFromUI() => ResetToDefaults();
}
