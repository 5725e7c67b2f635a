/*
 * Swaps the font asset and size of one TMP text when the selected locale changes, and listens for
 * changes only while enabled. Japanese and Chinese each have their own font and size, and every
 * other locale uses the English pair.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;

public class TMPPerLocaleSettings : MonoBehaviour
{
    public TMP_Text tmpText;

    [Header("Locale Font Assets")]
    public TMP_FontAsset englishFont;
    public TMP_FontAsset japaneseFont;
    public TMP_FontAsset chineseFont;

    [Header("Locale Font Sizes")]
    public float englishFontSize = 36f;
    public float japaneseFontSize = 40f;
    public float chineseFontSize = 38f;

    /// <summary>
    /// Nothing is applied on enable itself, so the text keeps its current font until the next
    /// locale change.
    /// </summary>
    void OnEnable()
    {
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    void OnDisable()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }

    private void OnLocaleChanged(Locale locale)
    {
        ApplyLocaleSettings(locale);
    }

    void ApplyLocaleSettings(Locale locale)
    {
        Debug.Log($"[TMPPerLocaleSettings] Applying TMP settings for locale: {locale.Identifier.Code} 🎨");

        // Codes must match exactly, so a regional code such as 'ja-JP' or 'zh-Hans' takes the
        // default branch.
        switch (locale.Identifier.Code)
        {
            case "ja":
                tmpText.font = japaneseFont;
                tmpText.fontSize = japaneseFontSize;
                break;

            case "zh":
                tmpText.font = chineseFont;
                tmpText.fontSize = chineseFontSize;
                break;

            default:
                tmpText.font = englishFont;
                tmpText.fontSize = englishFontSize;
                break;
        }
    }
}
