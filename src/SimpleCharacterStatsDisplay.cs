using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.UI;
using TMPro;

public partial class SimpleCharacterStatsDisplay : MonoBehaviour
{
    /// <summary>
    /// Character ID to display stats for (e.g. from your character data).
    /// </summary>
    [Tooltip("Character ID to display stats for (e.g. from your character data).")]
    public string characterID;

    /// <summary>
    /// The order of these keys matches the order of the rank values: the label at index i goes with
    /// rank i.
    /// </summary>
    private static readonly string[] RankLabelKeys = { "launch", "first_pick", "bond" };

    TMP_Text[] _statTexts;
    int[] _cachedRanks;

    void Awake()
    {
        GatherChildTexts();
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    /// <summary>
    /// Shows the character's three ranks, each after its localized label.
    /// </summary>
    void Refresh()
    {
        _cachedRanks = GetCharacterRanks(characterID);
        for (int i = 0; i < _statTexts.Length && i < RankLabelKeys.Length; i++)
        {
            SetRankText(_statTexts[i], RankLabelKeys[i], _cachedRanks[i]);
        }
    }

    /// <summary>
    /// Refreshing on every enable picks up ranks that changed while the object was hidden.
    /// </summary>
    void OnEnable()
    {
        Refresh();
    }

    void OnDestroy()
    {
        // Unsubscribing here keeps the static locale event from calling into a destroyed object.
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }

    /// <summary>
    /// Finds up to 3 TMP_Text component children used to display stat values.
    /// </summary>
    void GatherChildTexts()
    {
        var list = new List<TMP_Text>();
        // Only direct children are searched, in hierarchy order, and the search stops after the
        // first three text components.
        for (int i = 0; i < transform.childCount && list.Count < 3; i++)
        {
            var txt = transform.GetChild(i).GetComponent<TMP_Text>();
            if (txt != null)
            {
                list.Add(txt);
            }
        }

        _statTexts = list.ToArray();

        if (_statTexts.Length != 3)
        {
            Debug.LogWarning($"[SimpleCharacterStatsDisplay] Expected 3 TMP_Text children under {gameObject.name}, found {_statTexts.Length}.", this);
        }
    }

    void OnLocaleChanged(Locale locale)
    {
        Refresh();
    }

    /// <summary>
    /// Gets the ranks for a character by ID from PlayerDataHolder.
    /// </summary>
    /// <param name="id">The character's unique ID string.</param>
    /// <returns>Array of 3 rank values (default 0 if not found).</returns>
    static int[] GetCharacterRanks(string id)
    {
        if (string.IsNullOrEmpty(id) || PlayerDataHolder.Instance == null)
        {
            return new int[3];
        }

        var list = PlayerDataHolder.Instance.GetCharacterRanks();
        var entry = list?.Find(c => c.Key == id);

        if (entry == null || entry.Values == null)
        {
            return new int[3];
        }

        var raw = entry.Values.Take(3).ToArray();
        // Pads short lists with zeros and cuts long ones: the values [5] become [5, 0, 0].
        return raw.Concat(Enumerable.Repeat(0, 3)).Take(3).ToArray();

    }

    /// <summary>
    /// Asynchronously updates the label on a rank text UI component based on locale.
    /// </summary>
    /// <param name="rankText">The TMP_Text to update.</param>
    /// <param name="labelKey">The localization key string for the label.</param>
    /// <param name="rankValue">The rank number to display.</param>
    static void SetRankText(TMP_Text rankText, string labelKey, int rankValue)
    {
        var locString = new UnityEngine.Localization.LocalizedString("Characters_base", labelKey);
        // The null check guards against the text being destroyed before the async lookup finishes.
        locString.GetLocalizedStringAsync().Completed += handle =>
        {
            if (rankText != null)
            {
                rankText.text = $"{handle.Result} {rankValue}";
            }
        };
    }
}
