/*
 * Binds the settings menu's display, audio, language, safe-mode and visibility controls to
 * persisted settings and to the runtime singletons that apply them. Start wires each control group
 * and then calls LoadSavedSettings. Each handler saves through SettingsSaver and then hands the
 * change to LayeredObjectsCamera, AudioSettingsBootstrapper, LocalizationManager, SafeModeManager
 * or VisibilitySettingsManager when that instance exists. The resolution dropdown's option indices
 * map one-to-one onto filteredResolutions, which is rebuilt whenever the options are.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using UnityEngine.Audio;
using System.Collections;

public class SettingsUI : MonoBehaviour
{
    [Header("Display")]
    [SerializeField] private TMP_Dropdown resolutionDropdown;
    [SerializeField] private Toggle fullscreenToggle;

    [Header("Audio")]
    [SerializeField] private Slider masterVolumeSlider;
    [SerializeField] private Slider bgmVolumeSlider;
    [SerializeField] private Slider sfxVolumeSlider;
    [SerializeField] private Slider voiceVolumeSlider;
    [SerializeField] private AudioMixer audioMixer;

    [Header("Language")]
    [SerializeField] private Toggle zhTWToggle;
    [SerializeField] private Toggle zhHansToggle;
    [SerializeField] private Toggle enToggle;

    [Header("Safe Mode")]
    [SerializeField] private Toggle safeModeToggle;

    [Header("Visibility Settings")]
    [SerializeField] private Toggle visibilityOffToggle;
    [SerializeField] private Toggle visibilityBossOnlyToggle;
    [SerializeField] private Toggle visibilityAlwaysOnToggle;

    /// <summary>
    /// resolutions is the raw Screen.resolutions snapshot; filteredResolutions is what
    /// OnResolutionChanged indexes with the dropdown value, so it must be replaced together with
    /// the dropdown options, never separately.
    /// </summary>
    private Resolution[] resolutions;
    private List<Resolution> filteredResolutions;

    /// <summary>
    /// Each Initialize method returns early on its own missing references without stopping the
    /// others. LoadSavedSettings runs last, after the volume listeners are attached, so assigning
    /// slider values there fires the volume handlers whenever a value differs from the slider's
    /// current one.
    /// </summary>
    private void Start()
    {
        InitializeResolutionDropdown();
        InitializeFullscreenToggle();
        InitializeVolumeSliders();
        InitializeLanguageToggles();
        InitializeSafeModeToggle();
        InitializeVisibilityToggles();
        LoadSavedSettings();
    }

    private void InitializeResolutionDropdown()
    {
        if (resolutionDropdown == null)
        {
            Debug.LogError("[SettingsUI] resolutionDropdown is not assigned! Please assign it in the Unity Inspector.");
            return;
        }

        resolutions = Screen.resolutions;
        resolutionDropdown.ClearOptions();

        filteredResolutions = FilterResolutions(resolutions);

        List<string> options = new List<string>();
        // Stays 0 when the current resolution is absent from the filtered list (for example on a
        // 16:10 display), so the first filtered entry is shown as selected.
        int currentResolutionIndex = 0;

        Debug.Log($"Current resolution: {Screen.currentResolution.width}x{Screen.currentResolution.height} @{Screen.currentResolution.refreshRate}Hz");

        for (int i = 0; i < filteredResolutions.Count; i++)
        {
            string option = $"{filteredResolutions[i].width} x {filteredResolutions[i].height} @{filteredResolutions[i].refreshRate}Hz";
            options.Add(option);

            // A match needs width, height and refresh rate all equal; if several entries match,
            // the last one wins.
            if (ResolutionsMatch(filteredResolutions[i], Screen.currentResolution))
            {
                currentResolutionIndex = i;
                Debug.Log($"Found current resolution at index {i}: {filteredResolutions[i].width}x{filteredResolutions[i].height}");
            }
        }

        resolutionDropdown.AddOptions(options);
        // The value is assigned before the listener is added, so building the dropdown never calls
        // OnResolutionChanged or changes the screen.
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
        resolutionDropdown.onValueChanged.AddListener(OnResolutionChanged);
    }

    /// <summary>
    /// Keeps resolutions at least 1280x720 whose aspect ratio is within 0.01 of 16:9 (about
    /// 1.7778), in input order, with each refresh-rate variant kept separately. Example: 1920x1080
    /// gives 1.7778 and is kept; 1366x768 gives 1.7786 and is kept; 1920x1200 gives 1.6 and is
    /// skipped; 1024x576 fails the size check. An empty input returns an empty list.
    /// </summary>
    private List<Resolution> FilterResolutions(Resolution[] allResolutions)
    {
        List<Resolution> filtered = new List<Resolution>();

        Debug.Log($"[SettingsUI] Filtering resolutions. Current fullscreen state: {Screen.fullScreen}");
        Debug.Log($"[SettingsUI] Total available resolutions: {allResolutions.Length}");

        for (int i = 0; i < allResolutions.Length; i++)
        {
            Debug.Log($"[SettingsUI] Available: {allResolutions[i].width}x{allResolutions[i].height} @{allResolutions[i].refreshRate}Hz");
        }

        foreach (var resolution in allResolutions)
        {
            if (resolution.width >= 1280 && resolution.height >= 720)
            {
                float aspectRatio = (float)resolution.width / resolution.height;

                float targetAspectRatio = 16f / 9f;
                float tolerance = 0.01f;

                if (Mathf.Abs(aspectRatio - targetAspectRatio) <= tolerance)
                {
                    filtered.Add(resolution);
                    Debug.Log($"[SettingsUI] Added 16:9 resolution: {resolution.width}x{resolution.height} @{resolution.refreshRate}Hz");
                }
                else
                {
                    Debug.Log($"[SettingsUI] Skipped non-16:9 resolution: {resolution.width}x{resolution.height} (ratio: {aspectRatio:F3})");
                }
            }
        }

        Debug.Log($"[SettingsUI] Final filtered resolutions count: {filtered.Count}");
        return filtered;
    }

    /// <summary>
    /// Diagnostic only: the local array shadows the field, and neither the dropdown nor
    /// filteredResolutions is touched.
    /// </summary>
    public void LogAvailableResolutions()
    {
        Resolution[] resolutions = Screen.resolutions;
        Debug.Log($"[SettingsUI] === Resolution Check ===");
        Debug.Log($"[SettingsUI] Current fullscreen state: {Screen.fullScreen}");
        Debug.Log($"[SettingsUI] Current resolution: {Screen.width}x{Screen.height}");
        Debug.Log($"[SettingsUI] Total resolutions available: {resolutions.Length}");

        var filtered = FilterResolutions(resolutions);
        Debug.Log($"[SettingsUI] Filtered resolutions (>=1280x720): {filtered.Count}");

        Debug.Log($"[SettingsUI] === End Resolution Check ===");
    }

    /// <summary>
    /// The fullscreen flag comes from the saved setting, not Screen.fullScreen, so a resolution
    /// change keeps whatever mode the user last saved.
    /// </summary>
    private void OnResolutionChanged(int index)
    {
        Resolution selectedResolution = filteredResolutions[index];
        Screen.SetResolution(selectedResolution.width, selectedResolution.height, SettingsSaver.LoadFullscreen(), selectedResolution.refreshRate);
        SettingsSaver.SaveResolution(selectedResolution);

        // Update render texture resolution when manually changing resolution
        if (LayeredObjectsCamera.Instance != null)
        {
            LayeredObjectsCamera.Instance.UpdateRenderTextureResolution();
        }
    }

    /// <summary>
    /// Exact equality on all three fields; the same size at a different refresh rate does not
    /// match.
    /// </summary>
    private bool ResolutionsMatch(Resolution a, Resolution b)
    {
        return a.width == b.width && a.height == b.height && a.refreshRate == b.refreshRate;
    }

    private void InitializeFullscreenToggle()
    {
        if (fullscreenToggle == null)
        {
            Debug.LogError("[SettingsUI] fullscreenToggle is not assigned! Please assign it in the Unity Inspector.");
            return;
        }

        // Set before the listener is attached, so the initial state does not trigger
        // OnFullscreenToggled.
        fullscreenToggle.isOn = Screen.fullScreen;
        fullscreenToggle.onValueChanged.AddListener(OnFullscreenToggled);
    }

    /// <summary>
    /// Saves the flag first, because OnResolutionChanged later reads it back through
    /// LoadFullscreen. Entering fullscreen restores the saved resolution; leaving it keeps the
    /// current window size and saves that as the new resolution.
    /// </summary>
    private void OnFullscreenToggled(bool isFullscreen)
    {
        SettingsSaver.SaveFullscreen(isFullscreen);

        if (isFullscreen)
        {
            Resolution savedResolution = SettingsSaver.LoadResolution();

            Screen.SetResolution(
                savedResolution.width,
                savedResolution.height,
                fullscreen: true,
                savedResolution.refreshRate
            );
        }
        else
        {
            // The current width, height and refresh rate are reused so switching to windowed
            // changes only the mode.
            int currentWidth = Screen.width;
            int currentHeight = Screen.height;
            bool isFullscreen_param = false;
            Resolution currentRes = Screen.currentResolution;

            Screen.SetResolution(
                currentWidth,
                currentHeight,
                isFullscreen_param,
                currentRes.refreshRate
            );

            // Save the new window resolution
            SettingsSaver.SaveResolution(new Resolution
            {
                width = Screen.width,
                height = Screen.height,
                refreshRate = Screen.currentResolution.refreshRate
            });
        }

        // The dropdown is rebuilt from Screen after the mode switch so its list and shown
        // selection are re-read for the new state.
        RefreshResolutionDropdown();

        // Update render texture resolution when fullscreen state changes
        if (LayeredObjectsCamera.Instance != null)
        {
            LayeredObjectsCamera.Instance.UpdateRenderTextureResolution();
        }
    }

    private void RefreshResolutionDropdown()
    {
        if (resolutionDropdown == null)
        {
            return;
        }

        // Detached while options are cleared and the value is reassigned, otherwise the value
        // change would run OnResolutionChanged, applying and saving a resolution mid-rebuild.
        resolutionDropdown.onValueChanged.RemoveListener(OnResolutionChanged);

        resolutions = Screen.resolutions;
        resolutionDropdown.ClearOptions();

        Debug.Log($"[SettingsUI] Refreshing resolution list. Fullscreen: {Screen.fullScreen}");
        Debug.Log($"[SettingsUI] Total resolutions available: {resolutions.Length}");

        filteredResolutions = FilterResolutions(resolutions);

        List<string> options = new List<string>();
        int currentResolutionIndex = 0;

        for (int i = 0; i < filteredResolutions.Count; i++)
        {
            string option = $"{filteredResolutions[i].width} x {filteredResolutions[i].height} @{filteredResolutions[i].refreshRate}Hz";
            options.Add(option);

            if (ResolutionsMatch(filteredResolutions[i], Screen.currentResolution))
            {
                currentResolutionIndex = i;
            }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
        resolutionDropdown.onValueChanged.AddListener(OnResolutionChanged);
    }
    /// <summary>
    /// Sliders work on a linear 0 to 1 scale; SetMixerVolume converts that to decibels for the
    /// mixer.
    /// </summary>
    private void InitializeVolumeSliders()
    {
        if (masterVolumeSlider == null || bgmVolumeSlider == null ||
            sfxVolumeSlider == null || voiceVolumeSlider == null)
        {
            Debug.LogError("[SettingsUI] One or more volume sliders are not assigned! Please assign them in the Unity Inspector.");
            return;
        }

        // Ranges are forced in code so saved values and the dB conversion always see 0 to 1
        // regardless of the slider's inspector setup.
        masterVolumeSlider.minValue = 0f;
        masterVolumeSlider.maxValue = 1f;
        bgmVolumeSlider.minValue = 0f;
        bgmVolumeSlider.maxValue = 1f;
        sfxVolumeSlider.minValue = 0f;
        sfxVolumeSlider.maxValue = 1f;
        voiceVolumeSlider.minValue = 0f;
        voiceVolumeSlider.maxValue = 1f;

        masterVolumeSlider.onValueChanged.AddListener(OnMasterVolumeChanged);
        bgmVolumeSlider.onValueChanged.AddListener(OnBGMVolumeChanged);
        sfxVolumeSlider.onValueChanged.AddListener(OnSFXVolumeChanged);
        voiceVolumeSlider.onValueChanged.AddListener(OnVoiceVolumeChanged);
    }

    private void SetMixerVolume(string parameterName, float volume)
    {
        if (audioMixer == null)
        {
            return;
        }

        // Linear to dB: 1 gives 0 dB, 0.5 about -6.02 dB, 0.1 gives -20 dB. At 0.0001 or below,
        // where Log10 would head toward negative infinity, the value is clamped to -80 dB, which
        // 0.0001 itself would also yield.
        float dB = (volume > 0.0001f) ? 20f * Mathf.Log10(volume) : -80f;
        // SetFloat returns false when the name is not an exposed mixer parameter; only the SFX
        // parameter gets a warning, the others fail silently.
        bool ok = audioMixer.SetFloat(parameterName, dB);

        if (!ok && parameterName == "SFX Volume")
        {
            Debug.LogWarning("[SettingsUI] SetFloat(\"SFX Volume\") failed. Check that your Audio Mixer has an exposed parameter named exactly \"SFX Volume\", and that the same mixer is used by SoundManager's SFX group.");
        }
    }

    /// <summary>
    /// Volume handlers only save; the mixer is updated by AudioSettingsBootstrapper re-reading the
    /// saved values. Without that instance the change is saved but not heard until something
    /// applies it.
    /// </summary>
    private void OnMasterVolumeChanged(float value)
    {
        SettingsSaver.SaveMasterVolume(value);
        AudioSettingsBootstrapper.Instance?.ApplySavedVolumes();
    }

    private void OnBGMVolumeChanged(float value)
    {
        SettingsSaver.SaveBGMVolume(value);
        AudioSettingsBootstrapper.Instance?.ApplySavedVolumes();
    }

    private void OnSFXVolumeChanged(float value)
    {
        SettingsSaver.SaveSFXVolume(value);
        AudioSettingsBootstrapper.Instance?.ApplySavedVolumes();
    }

    private void OnVoiceVolumeChanged(float value)
    {
        SettingsSaver.SaveVoiceVolume(value);
        AudioSettingsBootstrapper.Instance?.ApplySavedVolumes();
    }
    /// <summary>
    /// Slider assignments here may fire the handlers above, which save the same values back and ask
    /// the bootstrapper to reapply them.
    /// </summary>
    private void LoadSavedSettings()
    {
        float master = SettingsSaver.LoadMasterVolume();
        float bgm = SettingsSaver.LoadBGMVolume();
        float sfx = SettingsSaver.LoadSFXVolume();
        float voice = SettingsSaver.LoadVoiceVolume();

        masterVolumeSlider.value = master;
        bgmVolumeSlider.value = bgm;
        sfxVolumeSlider.value = sfx;
        voiceVolumeSlider.value = voice;

        // The mixer is also set directly from the loaded values, with BGM and SFX scaled by 0.8.
        // Example: a saved BGM of 1 becomes 0.8, about -1.94 dB, while master and voice at 1 stay
        // at 0 dB.
        SetMixerVolume("Master Volume", master);
        SetMixerVolume("BGM Volume", bgm * 0.8f);
        SetMixerVolume("SFX Volume", sfx * 0.8f);
        SetMixerVolume("Voice Volume", voice);
    }

    /// <summary>
    /// Clearing listeners first keeps a repeated call from stacking duplicate handlers, and isOn is
    /// assigned before the new listeners so initialization never calls SetLanguage.
    /// </summary>
    private void InitializeLanguageToggles()
    {
        if (zhTWToggle == null || zhHansToggle == null || enToggle == null)
        {
            Debug.LogError("[SettingsUI] One or more language toggles are not assigned! Please assign them in the Unity Inspector.");
            return;
        }

        zhTWToggle.onValueChanged.RemoveAllListeners();
        zhHansToggle.onValueChanged.RemoveAllListeners();
        enToggle.onValueChanged.RemoveAllListeners();

        // With no LocalizationManager, or a code not listed below, all three toggles end up off.
        string currentLang = LocalizationManager.Instance != null ? LocalizationManager.Instance.GetCurrentLanguage() : null;
        // Three Traditional Chinese codes light this toggle, but selecting it always sends
        // "zh-Hant".
        zhTWToggle.isOn = (currentLang == "zh-TW" || currentLang == "zh-Hant" || currentLang == "zh-Hant-TW");
        zhHansToggle.isOn = (currentLang == "zh-Hans" || currentLang == "zh-Hans-CN");
        enToggle.isOn = (currentLang == "en");

        // Only the turn-on event acts, so the turn-off events from the other toggles in the group
        // are ignored and each selection sets the language once.
        zhTWToggle.onValueChanged.AddListener((bool isOn) => { if (isOn) OnLanguageSelectionChanged("zh-Hant"); });
        zhHansToggle.onValueChanged.AddListener((bool isOn) => { if (isOn) OnLanguageSelectionChanged("zh-Hans"); });
        enToggle.onValueChanged.AddListener((bool isOn) => { if (isOn) OnLanguageSelectionChanged("en"); });
    }

    public void OnLanguageSelectionChanged(string newLanguageCode)
    {
        if (LocalizationManager.Instance != null)
        {
            LocalizationManager.Instance.SetLanguage(newLanguageCode);
        }
        else
        {
            Debug.LogError("LocalizationManager.Instance is null! Is the manager in the scene?");
        }
    }

    private void InitializeSafeModeToggle()
    {
        if (safeModeToggle == null)
        {
            Debug.LogError("[SettingsUI] safeModeToggle is not assigned! Please assign it in the Unity Inspector.");
            return;
        }

        // Old listeners are cleared now, but the toggle's state and new listener are applied by
        // the coroutine after the frame ends.
        safeModeToggle.onValueChanged.RemoveAllListeners();
        StartCoroutine(InitializeSafeModeToggleDelayed());
    }

    private System.Collections.IEnumerator InitializeSafeModeToggleDelayed()
    {
        // Waits to the end of the frame before reading SafeModeManager.Instance.
        yield return new WaitForEndOfFrame();

        if (SafeModeManager.Instance != null)
        {
            // isOn is set before the listener is added, so syncing the toggle does not call
            // SetSafeMode.
            safeModeToggle.isOn = SafeModeManager.Instance.IsSafeMode;
            Debug.Log($"[SettingsUI] Safe Mode toggle initialized to: {safeModeToggle.isOn}");
        }
        else
        {
            // With no manager the toggle is shown off; nothing is saved or applied.
            safeModeToggle.isOn = false;
            Debug.LogWarning("[SettingsUI] SafeModeManager.Instance is null during toggle initialization");
        }

        safeModeToggle.onValueChanged.AddListener(OnSafeModeToggled);
    }

    private void OnSafeModeToggled(bool isOn)
    {
        Debug.Log($"[SettingsUI] OnSafeModeToggled called with value: {isOn}");

        if (SafeModeManager.Instance != null)
        {
            SafeModeManager.Instance.SetSafeMode(isOn);
            Debug.Log($"[SettingsUI] Safe Mode toggled: {isOn}");

            // Only logs a mismatch between the event value and the toggle; it does not correct
            // either.
            if (safeModeToggle.isOn != isOn)
            {
                Debug.LogWarning($"[SettingsUI] Toggle state mismatch! Expected: {isOn}, Actual: {safeModeToggle.isOn}");
            }
        }
        else
        {
            Debug.LogError("SafeModeManager.Instance is null! Is the manager in the scene?");
        }
    }

    private void InitializeVisibilityToggles()
    {
        // Missing visibility toggles only warn, leaving the rest of the menu working without this
        // section.
        if (visibilityOffToggle == null || visibilityBossOnlyToggle == null || visibilityAlwaysOnToggle == null)
        {
            Debug.LogWarning("[SettingsUI] One or more visibility toggles are not assigned! Visibility settings will not be available.");
            return;
        }

        visibilityOffToggle.onValueChanged.RemoveAllListeners();
        visibilityBossOnlyToggle.onValueChanged.RemoveAllListeners();
        visibilityAlwaysOnToggle.onValueChanged.RemoveAllListeners();

        // The initial selection comes from the saved mode, not from VisibilitySettingsManager, and
        // is set before listeners so loading does not reapply it.
        SettingsSaver.VisibilityMode currentMode = SettingsSaver.LoadVisibilityMode();
        visibilityOffToggle.isOn = (currentMode == SettingsSaver.VisibilityMode.Off);
        visibilityBossOnlyToggle.isOn = (currentMode == SettingsSaver.VisibilityMode.BossOnly);
        visibilityAlwaysOnToggle.isOn = (currentMode == SettingsSaver.VisibilityMode.AlwaysOn);

        // As with language, only the toggle turning on calls the handler.
        visibilityOffToggle.onValueChanged.AddListener((bool isOn) => { if (isOn) OnVisibilityModeChanged(SettingsSaver.VisibilityMode.Off); });
        visibilityBossOnlyToggle.onValueChanged.AddListener((bool isOn) => { if (isOn) OnVisibilityModeChanged(SettingsSaver.VisibilityMode.BossOnly); });
        visibilityAlwaysOnToggle.onValueChanged.AddListener((bool isOn) => { if (isOn) OnVisibilityModeChanged(SettingsSaver.VisibilityMode.AlwaysOn); });
    }

    private void OnVisibilityModeChanged(SettingsSaver.VisibilityMode newMode)
    {
        Debug.Log($"[SettingsUI] Visibility mode changed to: {newMode}");

        if (VisibilitySettingsManager.Instance != null)
        {
            // With the manager present, the mode goes to the manager with instant: true and this
            // method does not save it itself.
            VisibilitySettingsManager.Instance.SetVisibilityMode(newMode, instant: true);
        }
        else
        {
            // Without the manager the mode is only saved, to be picked up later.
            SettingsSaver.SaveVisibilityMode(newMode);
            Debug.LogWarning("[SettingsUI] VisibilitySettingsManager.Instance is null! Setting saved but not applied. Will be applied when entering a gameplay scene.");
        }
    }
}
