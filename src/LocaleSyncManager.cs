using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UniTask = Cysharp.Threading.Tasks.UniTask;
using Cysharp.Threading.Tasks.Triggers;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.SceneManagement;
using Naninovel;

/// <summary>
/// Keeps Unity's selected locale and Naninovel's locale in step, and saves the choice under the
/// "Naninovel.Locale" key and through SettingsSaver. Most sync entry points share the isSyncing
/// flag, so a call made while another is running returns without doing anything.
/// </summary>
public class LocaleSyncManager : MonoBehaviour
{
    [Header("Unity Locale ➔ Naninovel Locale Mapping")]
    public LocalePair[] localePairs;

    /// <summary>
    /// Keys are Unity locale codes and values are Naninovel codes, filled from localePairs in Awake;
    /// a code missing from it falls back to "en".
    /// </summary>
    private Dictionary<string, string> localeMap = new Dictionary<string, string>();
    /// <summary>
    /// Set while a sync, load or reset is running so that overlapping callers skip their work.
    /// Every early return has to clear it again, or all later syncs would be blocked for good.
    /// </summary>
    private bool isSyncing = false;
    /// <summary>
    /// Stays false until the first full startup sequence has finished, so locale-change events that
    /// fire while startup is still applying the saved locale do not trigger a second sync.
    /// </summary>
    private bool hasInitialized = false;

    // Singleton instance
    public static LocaleSyncManager Instance { get; private set; }

    [System.Serializable]
    public struct LocalePair
    {
        public string unityLocale;       // e.g. "en", "id-ID"
        public string naninovelLocale;   // e.g. "en", "id"
    }

    private void Awake()
    {
        // One manager for the whole run; it follows scene loads, so it outlives them.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        if (localePairs != null)
        {
            foreach (var pair in localePairs)
            {
                localeMap[pair.unityLocale] = pair.naninovelLocale;
            }
        }

        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
        SceneManager.sceneLoaded += OnSceneLoaded;
        DelayInitialSync().Forget();
    }

    /// <summary>
    /// The order matters here. The saved code is applied to Unity first, Naninovel is then synced
    /// from Unity, and the saved code is applied to Naninovel again last. The three-frame wait
    /// after localization initialization gives other startup code time to run first.
    /// </summary>
    private async UniTaskVoid DelayInitialSync()
    {
        await LocalizationSettings.InitializationOperation.Task;
        await UniTask.DelayFrame(3);

        // Apply saved locale from PlayerPrefs FIRST, before syncing to Unity
        await ApplySavedLocaleToUnity();

        await SyncToUnityLocale();
        hasInitialized = true;
        // Load and apply saved locale after initialization
        await LoadAndApplySavedLocale();
    }

    /// <summary>
    /// Apply saved locale from PlayerPrefs to Unity's locale system on startup.
    /// This ensures Unity uses the user's saved language preference.
    /// </summary>
    private async UniTask ApplySavedLocaleToUnity()
    {
        string savedLocale = null;
        if (PlayerPrefs.HasKey("Naninovel.Locale"))
        {
            savedLocale = PlayerPrefs.GetString("Naninovel.Locale");
        }
        else
        {
            savedLocale = SettingsSaver.LoadLanguage();
        }

        // An empty value and "en" are both treated as the default. Only an explicit "en" is
        // applied to Unity; an empty value leaves Unity's current locale unchanged.
        if (string.IsNullOrEmpty(savedLocale) || savedLocale == "en")
        {
            if (savedLocale == "en")
            {
                SetUnityLocaleByCode("en");
            }
            return;
        }

        SetUnityLocaleByCode(savedLocale);
        await UniTask.CompletedTask;
    }

    /// <summary>
    /// Set Unity's SelectedLocale to the locale matching the given language code.
    /// </summary>
    private void SetUnityLocaleByCode(string languageCode)
    {
        var locales = LocalizationSettings.AvailableLocales?.Locales;
        if (locales == null || locales.Count == 0)
        {
            return;
        }

        foreach (var locale in locales)
        {
            string localeCode = locale.Identifier.Code;
            // Matches an exact code or a regional variant of it. For example, "id" matches "id-ID"
            // or "id_ID". The first matching locale in list order wins.
            if (localeCode == languageCode || localeCode.StartsWith(languageCode + "-") || localeCode.StartsWith(languageCode + "_"))
            {
                LocalizationSettings.SelectedLocale = locale;
                Debug.Log($"[LocaleSyncManager] Applied saved locale to Unity: '{localeCode}' (requested: '{languageCode}')");
                return;
            }
        }

        Debug.LogWarning($"[LocaleSyncManager] Saved locale '{languageCode}' not found in Unity locales; Unity locale unchanged.");
    }

    void OnDestroy()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// Called when Unity locale changes externally (not from our UI).
    /// Only syncs if already initialized.
    /// </summary>
    private void OnLocaleChanged(Locale newLocale)
    {
        // Before initialization finishes, the startup sequence handles the sync itself, so events
        // from that phase are ignored.
        if (hasInitialized)
        {
            SyncToUnityLocale().Forget();
        }
    }

    /// <summary>
    /// Called when a new scene is loaded.
    /// Ensures locale is synced after scene initialization.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        DelaySyncAfterSceneLoad().Forget();
    }

    private async UniTaskVoid DelaySyncAfterSceneLoad()
    {
        // Waits five frames so that objects in the newly loaded scene finish their own setup
        // before the locale is read.
        await UniTask.DelayFrame(5);
        SyncToUnityLocale().Forget();
    }

    /// <summary>
    /// Waits for any in-progress sync to finish, then syncs once. 
    /// Called from language Apply to ensure our sync runs after any concurrent sync that might reset to saved locale.
    /// </summary>
    public async UniTask WaitAndSyncToUnityLocale()
    {
        int guard = 0;
        // Polls once per frame for at most 600 frames, which is about 10 seconds at 60 fps. If the
        // flag is still set after that, the call below returns without syncing.
        while (isSyncing && guard++ < 600)  // ~10s at 60fps
            await UniTask.Yield();
        await SyncToUnityLocale();
    }

    /// <summary>
    /// Reads Unity's current selected locale and makes Naninovel match it.
    /// </summary>
    public async UniTask SyncToUnityLocale()
    {
        // A call made during another sync is dropped, not queued. Use WaitAndSyncToUnityLocale
        // when the sync must actually happen.
        if (isSyncing)
            return;

        isSyncing = true;

        if (LocalizationSettings.SelectedLocale == null)
        {
            Debug.LogWarning("[LocaleSyncManager] Unity SelectedLocale is null (Addressables/localization may not have loaded). Using default 'en'.");
            isSyncing = false;
            return;
        }

        string unityLocaleCode = LocalizationSettings.SelectedLocale.Identifier.Code;

        // Map Unity locale to Naninovel locale
        if (!localeMap.TryGetValue(unityLocaleCode, out string naninovelLocaleCode))
        {
            // Any Unity code missing from localeMap falls back to Naninovel "en".
            naninovelLocaleCode = "en";
        }

        var localizationManager = Engine.GetService<ILocalizationManager>();
        if (localizationManager == null)
        {
            Debug.LogWarning("[LocaleSyncManager] Naninovel ILocalizationManager not found! Is Naninovel initialized?");
            isSyncing = false;
            return;
        }

        Debug.Log($"[LocaleSyncManager] Unity locale: '{unityLocaleCode}'. Mapped Naninovel locale: '{naninovelLocaleCode}'. Naninovel current: '{localizationManager.SelectedLocale}'");

        if (localizationManager.SelectedLocale != naninovelLocaleCode)
        {
            Debug.Log($"[LocaleSyncManager] Switching Naninovel to locale '{naninovelLocaleCode}'...");
            // The new locale is saved only after Naninovel has switched, and idle scripts are
            // stopped only after that. If the switch throws, isSyncing stays set.
            await localizationManager.SelectLocaleAsync(naninovelLocaleCode);
            Debug.Log($"[LocaleSyncManager] Naninovel locale switched to '{localizationManager.SelectedLocale}'.");
            
            // Persist the locale change
            await PersistLocaleChange(unityLocaleCode, naninovelLocaleCode);
            
            // Force restart any currently loaded scripts to ensure they use the new locale
            await ForceScriptReload();
        }
        else
        {
            Debug.Log($"[LocaleSyncManager] Naninovel already at locale '{naninovelLocaleCode}', no switch needed.");
        }

        isSyncing = false;
    }

    /// <summary>
    /// Persist locale change to both PlayerPrefs and our SettingsSaver system.
    /// </summary>
    private async UniTask PersistLocaleChange(string unityLocaleCode, string naninovelLocaleCode)
    {
        try
        {
            // Save to PlayerPrefs (Naninovel's primary storage)
            PlayerPrefs.SetString("Naninovel.Locale", naninovelLocaleCode);
            PlayerPrefs.Save();
            Debug.Log($"[LocaleSyncManager] Naninovel locale '{naninovelLocaleCode}' saved to PlayerPrefs.");

            // Also save to our SettingsSaver system for UI consistency
            SettingsSaver.SaveLanguage(unityLocaleCode);
            Debug.Log($"[LocaleSyncManager] Unity locale '{unityLocaleCode}' saved to SettingsSaver.");
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning($"[LocaleSyncManager] Error persisting locale change: {ex.Message}");
        }
    }

    /// <summary>
    /// Force reload any currently loaded scripts to ensure they use the new locale.
    /// This is important when the locale changes during script execution.
    /// Only stops scripts if they are NOT currently playing to avoid interrupting user interaction.
    /// </summary>
    private async UniTask ForceScriptReload()
    {
        try
        {
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            if (scriptPlayer != null)
            {
                // Check if any script is currently playing
                if (scriptPlayer.Playing)
                {
                    Debug.Log("[LocaleSyncManager] Script is currently playing. Skipping script reload to avoid interrupting dialogue.");
                    return;
                }

                // If no script is playing, it's safe to restart any idle loaded scripts
                Debug.Log("[LocaleSyncManager] No active scripts playing. Stopping any idle scripts to apply new locale...");
                // This runs only when nothing is playing, so a dialogue in progress is never cut
                // off. A stopped script picks up the new locale when it is next played.
                scriptPlayer.Stop();
                
                // Give it a frame to fully stop
                await UniTask.DelayFrame(1);
                
                Debug.Log("[LocaleSyncManager] Scripts stopped successfully.");
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning($"[LocaleSyncManager] Error during script reload: {ex.Message}");
        }
    }

    /// <summary>
    /// Call this early in the initialization process or before script execution to ensure
    /// Naninovel's locale matches Unity's locale. Can be called manually if needed.
    /// </summary>
    public async UniTask PreInitializeLocaleSync()
    {
        if (isSyncing) return;

        isSyncing = true;

        try
        {
            // Get Unity's current locale
            string naninovelLocaleCode = "en"; // Default fallback
            string unityLocaleCode = "en";
            
            if (LocalizationSettings.SelectedLocale == null)
            {
                Debug.LogWarning("[LocaleSyncManager] UnityLocSettings.SelectedLocale is null. Using default locale 'en'.");
                naninovelLocaleCode = "en";
            }
            else
            {
                unityLocaleCode = LocalizationSettings.SelectedLocale.Identifier.Code;
                
                // Map Unity locale to Naninovel locale
                if (!localeMap.TryGetValue(unityLocaleCode, out naninovelLocaleCode))
                {
                    naninovelLocaleCode = "en";
                }
            }

            Debug.Log($"[LocaleSyncManager] Pre-initialization: Setting Naninovel locale to '{naninovelLocaleCode}' based on Unity locale '{unityLocaleCode}'");

            // Directly set the locale in PlayerPrefs to ensure Naninovel starts with the correct locale
            PlayerPrefs.SetString("Naninovel.Locale", naninovelLocaleCode);
            PlayerPrefs.Save();
            
            // Also save to our SettingsSaver system
            SettingsSaver.SaveLanguage(naninovelLocaleCode);

            Debug.Log($"[LocaleSyncManager] Pre-initialization: Locale '{naninovelLocaleCode}' saved to PlayerPrefs and SettingsSaver.");
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning($"[LocaleSyncManager] Error during pre-initialization: {ex.Message}");
        }
        finally
        {
            isSyncing = false;
        }
    }

    /// <summary>
    /// Force sync before script loading to ensure correct locale is used.
    /// Call this right before starting any script execution.
    /// </summary>
    public async UniTask ForceLocaleSyncBeforeScriptLoad()
    {
        if (isSyncing) return;

        isSyncing = true;

        // Get Unity's current locale
        if (LocalizationSettings.SelectedLocale == null)
        {
            Debug.LogWarning("[LocaleSyncManager] Unity SelectedLocale is null during script load. Using default 'en'.");
            isSyncing = false;
            return;
        }

        string unityLocaleCode = LocalizationSettings.SelectedLocale.Identifier.Code;

        // Map Unity locale to Naninovel locale
        if (!localeMap.TryGetValue(unityLocaleCode, out string naninovelLocaleCode))
        {
            naninovelLocaleCode = "en";
        }

        var localizationManager = Engine.GetService<ILocalizationManager>();
        if (localizationManager == null)
        {
            Debug.LogWarning("[LocaleSyncManager] Naninovel ILocalizationManager not found during script load!");
            isSyncing = false;
            return;
        }

        Debug.Log($"[LocaleSyncManager] Force sync before script load: Unity locale: '{unityLocaleCode}'. Naninovel locale: '{naninovelLocaleCode}'. Current: '{localizationManager.SelectedLocale}'");

        if (localizationManager.SelectedLocale != naninovelLocaleCode)
        {
            Debug.Log($"[LocaleSyncManager] Switching Naninovel to locale '{naninovelLocaleCode}' before script load...");
            await localizationManager.SelectLocaleAsync(naninovelLocaleCode);
            Debug.Log($"[LocaleSyncManager] Naninovel locale switched to '{localizationManager.SelectedLocale}' before script load.");
            
            // Persist the locale change
            await PersistLocaleChange(unityLocaleCode, naninovelLocaleCode);
        }

        isSyncing = false;
    }

    /// <summary>
    /// Loads the saved locale preference from PlayerPrefs and applies it during initialization.
    /// This ensures the saved locale is respected even if sync would normally override it.
    /// </summary>
    public async UniTask LoadAndApplySavedLocale()
    {
        if (isSyncing) return;

        isSyncing = true;

        try
        {
            var localizationManager = Engine.GetService<ILocalizationManager>();
            if (localizationManager == null)
            {
                Debug.LogWarning("[LocaleSyncManager] Naninovel ILocalizationManager not found during locale load!");
                isSyncing = false;
                return;
            }

            // Try to load saved locale from PlayerPrefs
            string savedLocale = null;
            if (PlayerPrefs.HasKey("Naninovel.Locale"))
            {
                savedLocale = PlayerPrefs.GetString("Naninovel.Locale");
                Debug.Log($"[LocaleSyncManager] Found saved locale in PlayerPrefs: '{savedLocale}'");
            }
            else
            {
                // Fallback: try to load from SettingsSaver
                savedLocale = SettingsSaver.LoadLanguage();
                Debug.Log($"[LocaleSyncManager] Found saved locale in SettingsSaver: '{savedLocale}'");
            }

            if (!string.IsNullOrEmpty(savedLocale))
            {
                // Map the saved locale code to Naninovel locale
                string naninovelLocaleCode = localeMap.TryGetValue(savedLocale, out string mappedLocale) ? mappedLocale : savedLocale;
                
                if (naninovelLocaleCode != localizationManager.SelectedLocale)
                {
                    Debug.Log($"[LocaleSyncManager] Loading saved locale '{savedLocale}' -> Naninovel '{naninovelLocaleCode}' (current: '{localizationManager.SelectedLocale}')...");
                    await localizationManager.SelectLocaleAsync(naninovelLocaleCode);
                    Debug.Log($"[LocaleSyncManager] Successfully loaded saved locale: '{localizationManager.SelectedLocale}'");
                }
            }
            else
            {
                Debug.Log($"[LocaleSyncManager] No saved locale found or already at correct locale: '{localizationManager.SelectedLocale}'");
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning($"[LocaleSyncManager] Error loading saved locale: {ex.Message}");
        }

        isSyncing = false;
    }

    /// <summary>
    /// Ensures the correct locale is loaded and applied during game initialization.
    /// Call this after all systems are loaded to double-check locale state.
    /// </summary>
    public static async UniTask EnsureLocaleOnGameStart()
    {
        if (Instance == null)
        {
            Debug.LogWarning("[LocaleSyncManager] Instance not found, cannot ensure locale on game start.");
            return;
        }

        await Instance.LoadAndApplySavedLocale();
    }

    /// <summary>
    /// Force a complete locale reset and sync. Use this if you encounter locale desync issues.
    /// </summary>
    public async UniTask ForceCompleteLocaleReset()
    {
        // This guard only skips the reset when another sync is running.
        if (isSyncing) return;

        isSyncing = true;

        try
        {
            Debug.Log("[LocaleSyncManager] Force complete locale reset...");

            // Stop all scripts first
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            if (scriptPlayer != null)
            {
                scriptPlayer.Stop();
                Debug.Log("[LocaleSyncManager] All scripts stopped.");
            }

            // Reset Naninovel state
            var stateManager = Engine.GetService<IStateManager>();
            if (stateManager != null)
            {
                await stateManager.ResetStateAsync();
                Debug.Log("[LocaleSyncManager] Naninovel state reset.");
            }

            // Force locale sync
            isSyncing = false;
            await SyncToUnityLocale();
            isSyncing = true;

            // Wait a frame for everything to settle
            await UniTask.DelayFrame(2);

            Debug.Log("[LocaleSyncManager] Complete locale reset finished.");
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning($"[LocaleSyncManager] Error during complete locale reset: {ex.Message}");
        }

        isSyncing = false;
    }
}
