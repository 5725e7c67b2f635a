/*
 * Lets the player browse their unlocked characters one at a time. It shows each portrait and name
 * from a ShowreelCharacterDatabase and three rank counts from PlayerDataHolder. Start takes the
 * unlocked id list and shows the first entry; Next and Previous wrap around, and a random button
 * can jump anywhere in the list.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShowreelCharacterPickerUI : MonoBehaviour
{
    [Header("References")]
    public ShowreelCharacterDatabase characterDatabase;

    public Image portraitImage;
    public TMP_Text nameText;
    public TMP_Text embarkText;
    public TMP_Text firstPickText;
    public TMP_Text bondText;

    private int currentIndex = 0;
    private List<string> unlockedIds = new List<string>();

    void Start()
    {
        // If this list is empty, the UI is left untouched and every navigation method returns
        // early.
        unlockedIds = PlayerDataHolder.Instance.GetCharacters();

        if (unlockedIds.Count > 0)
        {
            ShowCharacter(0);
        }
        else
        {
            Debug.LogWarning("No unlocked characters found!");
        }
    }

    public void ShowCharacter(int index)
    {
        if (unlockedIds.Count == 0) return;
        // Out-of-range indexes are ignored rather than clamped.
        if (index < 0 || index >= unlockedIds.Count) return;

        string charId = unlockedIds[index];
        var character = characterDatabase.GetById(charId);

        if (character == null)
        {
            // Returning here leaves the previous character on screen and currentIndex unchanged,
            // because the index is only stored after a successful display.
            Debug.LogWarning($"CharacterDatabase: No data found for id '{charId}'");
            return;
        }

        portraitImage.sprite = character.portrait;
        nameText.text = character.displayName;

        // Get character ranks from PlayerDataHolder
        int embark = 0, firstPick = 0, bond = 0;
        // The values are read as embark, first pick and bond in that order; a missing entry or a
        // short list shows 0 for the absent ranks.
        var charRank = PlayerDataHolder.Instance.GetCharacterRanks().Find(c => c.Key == charId);
        if (charRank != null)
        {
            if (charRank.Values.Count > 0) embark = charRank.Values[0];
            if (charRank.Values.Count > 1) firstPick = charRank.Values[1];
            if (charRank.Values.Count > 2) bond = charRank.Values[2];
        }

        embarkText.text = $"Embark: {embark}";
        firstPickText.text = $"First Pick: {firstPick}";
        bondText.text = $"Bond: {bond}";

        currentIndex = index;
    }


    // Button callbacks
    public void NextCharacter()
    {
        if (unlockedIds.Count == 0) return;
        int nextIndex = (currentIndex + 1) % unlockedIds.Count;
        ShowCharacter(nextIndex);
    }

    public void PreviousCharacter()
    {
        if (unlockedIds.Count == 0) return;
        // Adding Count before the modulo keeps the result non-negative: with 4 characters, going
        // back from 0 gives (0 - 1 + 4) % 4 = 3.
        int prevIndex = (currentIndex - 1 + unlockedIds.Count) % unlockedIds.Count;
        ShowCharacter(prevIndex);
    }

    // Optional: random character button
    public void ShowRandomCharacter()
    {
        if (unlockedIds.Count == 0) return;
        // The int overload excludes the upper bound, giving 0 to Count - 1, and it can pick the
        // character already shown.
        int randomIndex = UnityEngine.Random.Range(0, unlockedIds.Count);
        ShowCharacter(randomIndex);
    }

}
