/*
 * Persistent singleton that selects the Unity Localization locale from a language code and saves
 * the choice through SettingsSaver. Awake restores the saved code. SetLanguage tries an exact code
 * match first, then a prefix match on "-" or "_", then falls back to the first locale without
 * saving. GetCurrentLanguage reads the selected locale rather than the currentLanguage field.
 */
using UnityEngine;
using UnityEngine.Localization.Settings;

public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager Instance { get; private set; }
    private string currentLanguage;

    private void Awake()
    {
        // Later copies destroy their whole GameObject before loading the language, so only the
        // first instance applies the saved setting.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        string initialLanguage = SettingsSaver.LoadLanguage();
        SetLanguage(initialLanguage);
    }

    public void SetLanguage(string languageCode)
    {
        if (string.IsNullOrEmpty(languageCode))
        {
            languageCode = "en";
        }

        var locales = LocalizationSettings.AvailableLocales?.Locales;
        // With no locales, the requested code is still saved and recorded even though no locale
        // can be selected.
        if (locales == null || locales.Count == 0)
        {
            Debug.LogError("[LocalizationManager] No locales available. Did you build Addressables? Localization will not work in this build.");
            currentLanguage = languageCode;
            SettingsSaver.SaveLanguage(languageCode);
            return;
        }

        foreach (var locale in locales)
        {
            if (locale.Identifier.Code == languageCode)
            {
                LocalizationSettings.SelectedLocale = locale;
                SettingsSaver.SaveLanguage(languageCode);
                currentLanguage = languageCode;
                Debug.Log($"[LocalizationManager] Language set to: {locale.LocaleName}");
                return;
            }
        }

        foreach (var locale in locales)
        {
            var code = locale.Identifier.Code;
            // Prefix match example: requesting "zh" selects the first locale coded "zh-Hans" or
            // "zh_Hans" in list order. The saved preference stays "zh" while currentLanguage
            // becomes the full code.
            if (code == languageCode || code.StartsWith(languageCode + "-") || code.StartsWith(languageCode + "_"))
            {
                LocalizationSettings.SelectedLocale = locale;
                SettingsSaver.SaveLanguage(languageCode);
                currentLanguage = code;
                Debug.Log($"[LocalizationManager] Language set to: {locale.LocaleName} (matched '{languageCode}' -> '{code}')");
                return;
            }
        }

        LocalizationSettings.SelectedLocale = locales[0];
        currentLanguage = locales[0].Identifier.Code;
        Debug.LogWarning(
            $"[LocalizationManager] Language code '{languageCode}' not found. Fallback to {locales[0].LocaleName}. Saved preference unchanged.");
    }

    public string GetCurrentLanguage()
    {
        return LocalizationSettings.SelectedLocale?.Identifier.Code ?? "en";
    }
} 
