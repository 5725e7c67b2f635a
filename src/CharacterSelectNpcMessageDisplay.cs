using System;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Tables;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

/// <summary>
/// Displays an NPC message in the character select scene based on the selected stage's
/// unavailable character (StageManager.GetUnavailableCharacterId). Uses a multi-character
/// mapping: each entry has characterId, display text key, and buttons to disable.
/// When unavailable character is null/empty or not in the list, the text is hidden and
/// all buttons are left enabled. Call RefreshMessage() if StageManager data is set after Start().
/// </summary>
public class CharacterSelectNpcMessageDisplay : MonoBehaviour
{
    /// <summary>
    /// One mapping from an unavailable character ID to its message key and the buttons to lock.
    /// </summary>
    [Serializable]
    public class CharacterEntry
    {
        [Tooltip("Character ID (must match Stage Selection's Unavailable Character).")]
        public string characterId;
        [Tooltip("Key in the localization table for the text to show when this character is unavailable.")]
        public string displayTextKey;
        [Tooltip("One or more character buttons (or root objects) to disable when this character is unavailable.")]
        public GameObject[] characterButtons = new GameObject[0];
    }

    [Header("Character entries")]
    [SerializeField]
    private CharacterEntry[] characterEntries = new CharacterEntry[0];

    [Header("Message display")]
    [Tooltip("TMPro object that shows the localized text when a character is unavailable for this stage.")]
    [SerializeField]
    private TextMeshProUGUI npcMessageText;

    [Tooltip("Localization table containing the NPC message entries (e.g. Stage, Characters_base).")]
    [SerializeField]
    private string localizationTableName = "Stage";

    private void Start()
    {
        RefreshMessage();
    }

    /// <summary>
    /// Re-checks StageManager for the unavailable character and updates the display.
    /// Call this if the stage data is set after the scene has started.
    /// </summary>
    public void RefreshMessage()
    {
        if (npcMessageText != null)
        {
            npcMessageText.text = string.Empty;
            npcMessageText.gameObject.SetActive(false);
        }

        if (characterEntries != null)
        {
            for (int i = 0; i < characterEntries.Length; i++)
            {
                SetButtonsInteractable(characterEntries[i].characterButtons, true);
            }
        }

        if (StageManager.Instance == null)
        {
            return;
        }

        string unavailableCharacterId = StageManager.Instance.GetUnavailableCharacterId();
        // With no restriction or no entries, the reset state stays: all buttons enabled and the
        // text hidden.
        if (string.IsNullOrEmpty(unavailableCharacterId) || characterEntries == null || characterEntries.Length == 0)
        {
            return;
        }

        // Only the first entry whose ID matches is applied. Later duplicates are ignored.
        for (int i = 0; i < characterEntries.Length; i++)
        {
            if (characterEntries[i].characterId != unavailableCharacterId)
            {
                continue;
            }

            SetButtonsInteractable(characterEntries[i].characterButtons, false);

            // The buttons are already disabled at this point, even when the message cannot be
            // shown.
            if (npcMessageText == null)
            {
                return;
            }

            string displayTextKey = characterEntries[i].displayTextKey;
            if (string.IsNullOrEmpty(displayTextKey))
            {
                return;
            }

            TableReference tableReference = localizationTableName;
            TableEntryReference entryReference = displayTextKey;
            LocalizedString localizedString = new LocalizedString(tableReference, entryReference);
            // Loads asynchronously. The text is set and shown only when the load completes, which
            // can be after later refreshes.
            localizedString.GetLocalizedStringAsync().Completed += (AsyncOperationHandle<string> handle) =>
            {
                npcMessageText.text = handle.Result;
                npcMessageText.gameObject.SetActive(true);
            };

            return;
        }
    }

    /// <summary>
    /// Uses the Button on the object itself, or else the first one found among its children.
    /// Objects with neither are skipped.
    /// </summary>
    private static void SetButtonsInteractable(GameObject[] buttonObjects, bool interactable)
    {
        if (buttonObjects == null)
        {
            return;
        }

        for (int i = 0; i < buttonObjects.Length; i++)
        {
            if (buttonObjects[i] == null)
            {
                continue;
            }

            Button button = buttonObjects[i].GetComponent<Button>();
            if (button == null)
            {
                button = buttonObjects[i].GetComponentInChildren<Button>();
            }

            if (button != null)
            {
                button.interactable = interactable;
            }
        }
    }
}
