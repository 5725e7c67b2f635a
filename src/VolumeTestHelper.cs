using UnityEngine;

/// <summary>
/// Simple test script to debug volume settings
/// Add this to a GameObject in your scene to test volume persistence
/// </summary>
public class VolumeTestHelper : MonoBehaviour
{
    [Header("Test Controls")]
    [SerializeField] private bool enableDebugLogging = true;
    [SerializeField] private KeyCode testKey = KeyCode.V;

    private void Update()
    {
        // Press V to test volume settings
        if (Input.GetKeyDown(testKey))
        {
            TestVolumeSettings();
        }
    }

    /// <summary>
    /// Test volume settings by loading from PlayerPrefs and applying to audio
    /// </summary>
    public void TestVolumeSettings()
    {
        // Stops before loading anything when no SoundManager is present.
        if (SoundManager.Instance == null)
        {
            Debug.LogError("SoundManager instance not found!");
            return;
        }

        Debug.Log("=== Volume Settings Test ===");
        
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
    /// Set some test volume values
    /// </summary>
    public void SetTestVolumes()
    {
        // Set test values
        SettingsSaver.SaveMasterVolume(0.5f);
        SettingsSaver.SaveBGMVolume(0.8f);
        SettingsSaver.SaveSFXVolume(0.6f);
        SettingsSaver.SaveVoiceVolume(0.9f);
        
        Debug.Log("Test volume values set. Press V to refresh and test.");
    }

    /// <summary>
    /// Reset volume settings to default values
    /// </summary>
    public void ResetToDefaults()
    {
        // Reset to default values
        SettingsSaver.SaveMasterVolume(1f);
        SettingsSaver.SaveBGMVolume(1f);
        SettingsSaver.SaveSFXVolume(1f);
        SettingsSaver.SaveVoiceVolume(1f);
        
        // Apply default values
        SoundManager.Instance.RefreshVolumeSettings();
        
        Debug.Log("Volume settings reset to defaults.");
    }
}
