/*
 * Shows the current level-up batch as text on a TextMeshProUGUI, and hides it whenever
 * LevelingStat reports no batch. OnEnable subscribes to locale changes and to LevelingStat's
 * batch-change event, then loads the format string asynchronously. Each load ends by calling
 * Refresh, which reads the start level, end level and remaining upgrades from
 * LevelingStat.Instance.
 */
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.ResourceManagement.AsyncOperations;
using TMPro;

/// <summary>
/// Attach to an in-game icon/text that shows the current level-up batch.
/// Only visible when LevelingStat.IsInLevelUpBatch is true.
/// Display text uses Unity Localization (by default from the "Combat" table).
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class LevelUpBatchDisplay : MonoBehaviour
{
    private TextMeshProUGUI _text;
    /// <summary>
    /// Localized format text, or null when the table or key is empty or the lookup returned empty;
    /// null makes Refresh fall back to the built-in English format.
    /// </summary>
    private string _formatCache;
    private LocalizedString _localizedFormat;

    [Header("Localization")]
    [Tooltip("String table collection name (e.g. Combat, UI).")]
    [SerializeField] private string tableName = "Combat";
    [Tooltip("Entry key for the format string. Use {0} = start level, {1} = end level, {2} = remaining (e.g. \"Lv {0} > {1} (Remaining Upgrade: {2})\").")]
    [SerializeField] private string formatKey = "LevelUpBatchFormat";

    void Awake()
    {
        _text = GetComponent<TextMeshProUGUI>();
        if (_text == null)
            Debug.LogError("LevelUpBatchDisplay: TextMeshProUGUI not found.", this);

        // Built once from the serialized names, so editing tableName or formatKey after Awake
        // changes only the emptiness check in LoadFormatThenRefresh, not which entry is looked up.
        _localizedFormat = new LocalizedString(tableName, formatKey);
    }

    void OnEnable()
    {
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
        // The subscription is made only if LevelingStat.Instance exists at enable time; otherwise
        // batch changes do not reach Refresh through this event.
        if (LevelingStat.Instance != null)
            LevelingStat.Instance.OnLevelUpBatchDisplayChanged += Refresh;
        LoadFormatThenRefresh();
    }

    void OnDisable()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
        if (LevelingStat.Instance != null)
            LevelingStat.Instance.OnLevelUpBatchDisplayChanged -= Refresh;
    }

    private void OnLocaleChanged(Locale locale)
    {
        LoadFormatThenRefresh();
    }

    private void LoadFormatThenRefresh()
    {
        if (string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(formatKey))
        {
            _formatCache = null;
            Refresh();
            return;
        }
        // The lookup completes asynchronously, so until the callback runs, Refresh keeps using the
        // previous cache or the fallback.
        _localizedFormat.GetLocalizedStringAsync().Completed += (AsyncOperationHandle<string> handle) =>
        {
            _formatCache = !string.IsNullOrEmpty(handle.Result) ? handle.Result : null;
            Refresh();
        };
    }

    /// <summary>
    /// Re-check and update visibility and text. Call when batch state changes.
    /// </summary>
    public void Refresh()
    {
        if (_text == null || LevelingStat.Instance == null)
            return;

        if (LevelingStat.Instance.IsInLevelUpBatch)
        {
            int startLevel = LevelingStat.Instance.BatchStartLevel;
            int endLevel = LevelingStat.Instance.BatchEndLevel;
            int remaining = LevelingStat.Instance.RemainingUpgradesInBatch;
            // Example: start 3, end 5, remaining 2 with the fallback gives "Lv 3 > 5 (Remaining
            // Upgrade: 2)". A localized format may use only indices 0 to 2, since string.Format
            // throws on a higher index.
            if (!string.IsNullOrEmpty(_formatCache))
                _text.text = string.Format(_formatCache, startLevel, endLevel, remaining);
            else
                _text.text = string.Format("Lv {0} > {1} (Remaining Upgrade: {2})", startLevel, endLevel, remaining);
            _text.enabled = true;
        }
        else
            _text.enabled = false;
    }
}
