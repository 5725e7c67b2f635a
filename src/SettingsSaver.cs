/*
 * Stores player settings (resolution, fullscreen, language, four volume levels, safe mode and
 * visibility mode) in PlayerPrefs and mirrors them into a JSON file, settings.dat, under
 * GameSavePaths.SharedSaveRoot. Each Save method sets its key, flushes PlayerPrefs, then rebuilds
 * the whole shared file from the current PlayerPrefs values. Load methods read only PlayerPrefs,
 * and each has its own default for a missing key. Before the first scene loads, the shared file is
 * read and its values overwrite PlayerPrefs, so the file wins over locally stored values. The
 * resolution helpers pick 16:9 modes of at least 1280x720 from Screen.resolutions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class SettingsSaver
{
    // Resolution settings
    private const string RESOLUTION_WIDTH_KEY = "ResolutionWidth";
    private const string RESOLUTION_HEIGHT_KEY = "ResolutionHeight";
    private const string REFRESH_RATE_KEY = "RefreshRate";

    // Fullscreen mode
    private const string FULLSCREEN_KEY = "Fullscreen";
    private const string LANGUAGE_KEY = "Language";

    // Volume settings
    private const string MASTER_VOLUME_KEY = "MasterVolume";
    private const string BGM_VOLUME_KEY = "BGMVolume";
    private const string SFX_VOLUME_KEY = "SFXVolume";
    private const string VOICE_VOLUME_KEY = "VoiceVolume";
    private const string SAFEMODE_KEY = "SafeMode";

    // ==================== Resolution Functions ====================
    public static void SaveResolution(Resolution resolution)
    {
        PlayerPrefs.SetInt(RESOLUTION_WIDTH_KEY, resolution.width);
        PlayerPrefs.SetInt(RESOLUTION_HEIGHT_KEY, resolution.height);
        PlayerPrefs.SetInt(REFRESH_RATE_KEY, resolution.refreshRate);
        PlayerPrefs.Save();
        // The key must be set before this call, because SaveToSharedFile reads every value back
        // from PlayerPrefs to build the file.
        SaveToSharedFile();
    }

    public static Resolution LoadResolution()
    {

        // Only width and height decide whether a saved resolution exists, so a missing refresh
        // rate falls back to the monitor's current rate.
        if (PlayerPrefs.HasKey(RESOLUTION_WIDTH_KEY) && PlayerPrefs.HasKey(RESOLUTION_HEIGHT_KEY))
        {
            return new Resolution
            {
                width = PlayerPrefs.GetInt(RESOLUTION_WIDTH_KEY),
                height = PlayerPrefs.GetInt(RESOLUTION_HEIGHT_KEY),
                refreshRate = PlayerPrefs.GetInt(REFRESH_RATE_KEY, Screen.currentResolution.refreshRate)
            };
        }
        else {
            // Nothing is saved here, so this default is worked out again on each load until
            // SaveResolution runs or the shared file supplies the keys.
            return GetHighestAvailableResolution(); }
    }

    /// <summary>
    /// Returns highest available resolution with 16:9 aspect ratio (minimum 1280x720).
    /// If no 16:9 resolutions >= 1280x720 are found, returns current resolution.
    /// </summary>
    private static Resolution GetHighestAvailableResolution()
    {
        var resolutions = Screen.resolutions;
        var currentRes = Screen.currentResolution;

        var filtered = new List<Resolution>();

        foreach (var res in resolutions)
        {
            // Check minimum resolution: 1280x720
            if (res.width >= 1280 && res.height >= 720)
            {
                // Check 16:9 aspect ratio
                var aspectRatio = (float)res.width / res.height;
                // The tolerance accepts near-16:9 modes: 1366x768 gives 1.7786 against 1.7778, a
                // difference of about 0.0009, so it passes, while 1280x800 gives 1.6 and is
                // rejected.
                const float targetAspect = 16f / 9f;
                const float tolerance = 0.01f;

                if (Mathf.Abs(aspectRatio - targetAspect) <= tolerance)
                {
                    filtered.Add(res);
                }
            }
        }

        if (filtered.Count > 0)
        {
            // Pixel area ranks first and refresh rate only breaks ties, so 2560x1440@60 beats
            // 1920x1080@144, and the highest rate wins among equal sizes.
            currentRes = filtered
                .OrderByDescending(r => r.width * r.height)
                .ThenByDescending(r => r.refreshRate)
                .First();

            Debug.Log($"[SettingsSaver] No saved resolution profile. Defaulting to highest available: {currentRes.width}x{currentRes.height} @{currentRes.refreshRate}Hz");
        }
        else
        {
            // currentRes is still Screen.currentResolution here, which need not be 16:9 or at
            // least 1280x720.
            Debug.LogWarning($"[SettingsSaver] No valid 16:9 resolutions found (>=1280x720). Using current resolution: {currentRes.width}x{currentRes.height}");
        }

        return currentRes;
    }

    // ==================== Fullscreen Functions ====================
    public static void SaveFullscreen(bool isFullscreen)
    {
        PlayerPrefs.SetInt(FULLSCREEN_KEY, isFullscreen ? 1 : 0);
        PlayerPrefs.Save();
        SaveToSharedFile();
    }

    public static bool LoadFullscreen()
    {
        // With no saved key, the current fullscreen state is returned, so an unsaved setting
        // matches what is on screen.
        return PlayerPrefs.GetInt(FULLSCREEN_KEY, Screen.fullScreen ? 1 : 0) == 1;
    }

    // ==================== Volume Functions ====================
    public static void SaveMasterVolume(float volume)
    {
        PlayerPrefs.SetFloat(MASTER_VOLUME_KEY, volume);
        PlayerPrefs.Save();
        SaveToSharedFile();
    }

    public static float LoadMasterVolume()
    {
        // The default is 1.0 when nothing is saved; the setters store whatever float they are
        // given.
        return PlayerPrefs.GetFloat(MASTER_VOLUME_KEY, 1.0f);
    }

    public static void SaveBGMVolume(float volume)
    {
        PlayerPrefs.SetFloat(BGM_VOLUME_KEY, volume);
        PlayerPrefs.Save();
        SaveToSharedFile();
    }

    public static float LoadBGMVolume()
    {
        return PlayerPrefs.GetFloat(BGM_VOLUME_KEY, 1.0f);
    }

    public static void SaveSFXVolume(float volume)
    {
        PlayerPrefs.SetFloat(SFX_VOLUME_KEY, volume);
        PlayerPrefs.Save();
        SaveToSharedFile();
    }

    public static float LoadSFXVolume()
    {
        return PlayerPrefs.GetFloat(SFX_VOLUME_KEY, 1.0f);
    }

    public static void SaveVoiceVolume(float volume)
    {
        PlayerPrefs.SetFloat(VOICE_VOLUME_KEY, volume);
        PlayerPrefs.Save();
        SaveToSharedFile();
    }

    public static float LoadVoiceVolume()
    {
        return PlayerPrefs.GetFloat(VOICE_VOLUME_KEY, 1.0f);
    }

    // ==================== Language Functions ====================
    public static void SaveLanguage(string languageCode)
    {
        PlayerPrefs.SetString(LANGUAGE_KEY, languageCode);
        PlayerPrefs.Save();
        SaveToSharedFile();
    }

    public static string LoadLanguage()
    {
        // "en" is used when no language was ever saved; LoadFromSharedFile also writes "en" when
        // the file has no language.
        return PlayerPrefs.GetString(LANGUAGE_KEY, "en");
    }

    // ==================== Safe Mode Functions ====================
    public static void SaveSafeMode(bool isOn)
    {
        PlayerPrefs.SetInt(SAFEMODE_KEY, isOn ? 1 : 0);
        PlayerPrefs.Save();
        SaveToSharedFile();
    }

    public static bool LoadSafeMode()
    {
        // A missing key reads as off here; LoadSafeModeWithFallback below lets the caller choose
        // that default instead.
        return PlayerPrefs.GetInt(SAFEMODE_KEY, 0) == 1;
    }

    public static bool LoadSafeModeWithFallback(bool fallbackValue)
    {
        // After LoadFromSharedFile has read a file, this key always exists, so the fallback only
        // applies when no shared file was loaded.
        if (!PlayerPrefs.HasKey(SAFEMODE_KEY))
        {
            return fallbackValue;
        }
        return PlayerPrefs.GetInt(SAFEMODE_KEY, 0) == 1;
    }

    // ==================== Visibility Mode Functions ====================
    private const string VISIBILITY_MODE_KEY = "VisibilityMode";

    /// <summary>
    /// The numeric values are what gets stored, so renumbering them changes the meaning of values
    /// already saved.
    /// </summary>
    public enum VisibilityMode { Off = 0, BossOnly = 1, AlwaysOn = 2 }

    public static void SaveVisibilityMode(VisibilityMode mode)
    {
        PlayerPrefs.SetInt(VISIBILITY_MODE_KEY, (int)mode);
        PlayerPrefs.Save();
        SaveToSharedFile();
    }

    public static VisibilityMode LoadVisibilityMode()
    {
        // The stored int is cast directly; 0 (Off) is returned when nothing is saved.
        return (VisibilityMode)PlayerPrefs.GetInt(VISIBILITY_MODE_KEY, 0);
    }

    // ==================== Utility Functions ====================

    /// <summary>
    /// Checks if a resolution has 16:9 aspect ratio
    /// </summary>
    public static bool IsResolution16x9(Resolution resolution)
    {
        // A height of zero makes the ratio infinite or NaN, and the comparison below then returns
        // false.
        float aspect = (float)resolution.width / resolution.height;
        float target = 16f / 9f;
        const float tolerance = 0.01f;
        return Mathf.Abs(aspect - target) <= tolerance;
    }

    /// <summary>
    /// Gets the closest 16:9 resolution to the target resolution (minimum 1280x720)
    /// </summary>
    public static Resolution GetClosest16x9Resolution(Resolution targetResolution)
    {
        var resolutions = Screen.resolutions;
        var filtered = new List<Resolution>();

        foreach (var res in resolutions)
        {
            // Check minimum resolution: 1280x720
            if (res.width >= 1280 && res.height >= 720)
            {
                if (IsResolution16x9(res))
                {
                    filtered.Add(res);
                }
            }
        }

        if (filtered.Count == 0)
        {
            Debug.LogWarning($"[SettingsSaver] No valid 16:9 resolutions found (>=1280x720). Using current resolution: {targetResolution.width}x{targetResolution.height}");
            // The target is returned unchanged even when it is not 16:9 itself.
            return targetResolution;
        }

        // Find closest by total pixel count
        int targetPixels = targetResolution.width * targetResolution.height;
        var closest = filtered
            .OrderBy(r => Mathf.Abs((r.width * r.height) - targetPixels))
            .ThenByDescending(r => r.refreshRate)
            .First();

        Debug.Log($"[SettingsSaver] Found closest 16:9 resolution: {closest.width}x{closest.height} @{closest.refreshRate}Hz (target was {targetResolution.width}x{targetResolution.height})");
        return closest;
    }
    // ==================== Shared file (settings.dat) ====================

    private const string SETTINGS_FILENAME = "settings.dat";

    /// <summary>
    /// Serializable with public fields is what JsonUtility needs. The field names become the JSON
    /// keys; booleans are kept as 0/1 and the enum as its int.
    /// </summary>
    [System.Serializable]
    private class SettingsFileData
    {
        public int    ResWidth;
        public int    ResHeight;
        public int    ResRefreshRate;
        public int    Fullscreen;
        public string Language;
        public float  MasterVolume;
        public float  BGMVolume;
        public float  SFXVolume;
        public float  VoiceVolume;
        public int    SafeMode;
        public int    VisibilityMode;
    }

    public static void LoadFromSharedFile()
    {
        string path = System.IO.Path.Combine(GameSavePaths.SharedSaveRoot, SETTINGS_FILENAME);
        // With no file, PlayerPrefs are left as they are and the Load methods use their own
        // defaults.
        if (!System.IO.File.Exists(path)) return;
        try
        {
            using (var s = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            using (var reader = new System.IO.StreamReader(s))
            {
                // Fields absent from the JSON keep their C# defaults, so a file without a volume
                // field sets that volume to 0; only Language gets a fallback.
                var data = JsonUtility.FromJson<SettingsFileData>(reader.ReadToEnd());
                PlayerPrefs.SetInt(RESOLUTION_WIDTH_KEY, data.ResWidth);
                PlayerPrefs.SetInt(RESOLUTION_HEIGHT_KEY, data.ResHeight);
                PlayerPrefs.SetInt(REFRESH_RATE_KEY, data.ResRefreshRate);
                PlayerPrefs.SetInt(FULLSCREEN_KEY, data.Fullscreen);
                PlayerPrefs.SetString(LANGUAGE_KEY, data.Language ?? "en");
                PlayerPrefs.SetFloat(MASTER_VOLUME_KEY, data.MasterVolume);
                PlayerPrefs.SetFloat(BGM_VOLUME_KEY, data.BGMVolume);
                PlayerPrefs.SetFloat(SFX_VOLUME_KEY, data.SFXVolume);
                PlayerPrefs.SetFloat(VOICE_VOLUME_KEY, data.VoiceVolume);
                PlayerPrefs.SetInt(SAFEMODE_KEY, data.SafeMode);
                PlayerPrefs.SetInt(VISIBILITY_MODE_KEY, data.VisibilityMode);
                // The values are flushed here so they are stored even if the game exits before
                // Unity saves PlayerPrefs itself.
                PlayerPrefs.Save();
            }
        }
        catch (System.Exception e)
        {
            // Reading and parsing come before any Set call, so a failure there leaves PlayerPrefs
            // untouched.
            UnityEngine.Debug.LogWarning("[SettingsSaver] Could not load shared settings: " + e.Message);
        }
    }

    public static void SaveToSharedFile()
    {
        string path = System.IO.Path.Combine(GameSavePaths.SharedSaveRoot, SETTINGS_FILENAME);
        try
        {
            // These defaults match the Load methods except resolution, which uses the current
            // window size instead of the highest 16:9 mode.
            var data = new SettingsFileData
            {
                ResWidth        = PlayerPrefs.GetInt(RESOLUTION_WIDTH_KEY,  UnityEngine.Screen.width),
                ResHeight       = PlayerPrefs.GetInt(RESOLUTION_HEIGHT_KEY, UnityEngine.Screen.height),
                ResRefreshRate  = PlayerPrefs.GetInt(REFRESH_RATE_KEY,      UnityEngine.Screen.currentResolution.refreshRate),
                Fullscreen      = PlayerPrefs.GetInt(FULLSCREEN_KEY,        UnityEngine.Screen.fullScreen ? 1 : 0),
                Language        = PlayerPrefs.GetString(LANGUAGE_KEY,       "en"),
                MasterVolume    = PlayerPrefs.GetFloat(MASTER_VOLUME_KEY,   1f),
                BGMVolume       = PlayerPrefs.GetFloat(BGM_VOLUME_KEY,      1f),
                SFXVolume       = PlayerPrefs.GetFloat(SFX_VOLUME_KEY,      1f),
                VoiceVolume     = PlayerPrefs.GetFloat(VOICE_VOLUME_KEY,    1f),
                SafeMode        = PlayerPrefs.GetInt(SAFEMODE_KEY,          0),
                VisibilityMode  = PlayerPrefs.GetInt(VISIBILITY_MODE_KEY,   0),
            };
            // FileMode.Create replaces any existing file, so every save writes the full set of
            // values; a missing folder or locked file throws and is only logged below.
            using (var s = new System.IO.FileStream(path, System.IO.FileMode.Create))
            using (var writer = new System.IO.StreamWriter(s))
                writer.Write(JsonUtility.ToJson(data));
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogWarning("[SettingsSaver] Could not save shared settings: " + e.Message);
        }
    }

    /// <summary>
    /// Only the file is removed; the values already in PlayerPrefs stay and are written back to a
    /// new file on the next Save call.
    /// </summary>
    public static void DeleteSharedSettingsFile()
    {
        string path = System.IO.Path.Combine(GameSavePaths.SharedSaveRoot, SETTINGS_FILENAME);
        if (System.IO.File.Exists(path))
        {
            try { System.IO.File.Delete(path); }
            catch (System.Exception e)
            { UnityEngine.Debug.LogWarning("[SettingsSaver] Could not delete shared settings: " + e.Message); }
        }
    }

    /// <summary>
    /// BeforeSceneLoad runs this once at startup before the first scene loads, so scene code
    /// already sees the values from the shared file.
    /// </summary>
    [UnityEngine.RuntimeInitializeOnLoadMethod(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
    private static void OnGameStartLoadSharedSettings()
    {
        LoadFromSharedFile();
    }
}
