/*
 * Fills a character-select panel from a RogueCharacter: sprites are assigned directly, while seven
 * text fields are looked up asynchronously in the "Characters_base" localization table, using the
 * character's string fields as entry keys. The last character shown is remembered, so that when
 * the selected locale changes, the handler can rebuild the panel in the new language, or fall back
 * to the inspector's default character if nothing has been shown yet. ClearRogueBox blanks the
 * panel, and LoadSelectedCharacterData passes the remembered character to the CharacterSelector
 * singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;

public class CharacterSelectUI : MonoBehaviour
{
    [Header("UI Elements")]
    public Image baseImage;                  // The base character image
    public Image characterPortrait;          // Full character portrait
    public Image centerPixel;                // Circle center pixel
    public TextMeshProUGUI characterName;               // Character name text
    public TextMeshProUGUI characterDescription;        // Character description
    public TextMeshProUGUI starterWeaponName;           // Starter weapon name
    public TextMeshProUGUI starterWeaponDescription1;   // Weapon description line 1
    public TextMeshProUGUI starterWeaponDescription2;   // Weapon description line 2
    public TextMeshProUGUI passiveName;                 // Passive name
    public TextMeshProUGUI passiveDescription;          // Passive description
    public Image starterWeaponImage; // Starter weapon image

    [Header("State Settings")]
    public int focusedSortingOrder;
    public int unfocusedSortingOrder = 0;
    [Header("Default Character")]
    [SerializeField] private RogueCharacter defaultCharacter; // Assign your default character here

    /// <summary>
    /// Written only by PopulateRogueBox after its null check. Read by the locale handler and by
    /// LoadSelectedCharacterData.
    /// </summary>
    private RogueCharacter lastCharacter = null; // Track last character for locale changes

    private void Awake()
    {
    }

    private void OnEnable()
    {
        // SelectedLocaleChanged is static, so the matching removal in OnDisable keeps a disabled
        // or destroyed panel from receiving locale callbacks.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    private void OnDisable()
    {
      
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }

    public void PopulateRogueBox(RogueCharacter character)
    {
        // The check comes before lastCharacter is assigned, so a null call leaves the remembered
        // character and the current panel contents unchanged.
        if (character == null)
        {
            Debug.LogWarning("[CharacterSelectUI] PopulateRogueBox called with null!");
            return;
        }
        // This is stored before any lookup starts, so a locale change while lookups are pending
        // repopulates the same character.
        lastCharacter = character;
        // Set images
        characterPortrait.sprite = character.FullCharacterPortrait;
        centerPixel.sprite = character.CenterPixel;
        starterWeaponImage.sprite = character.starterWeapon;
        Debug.Log($"[CharacterSelectUI] Using keys: Name: {character.displayName} | Desc: {character.characterDescription} | WeaponName: {character.starterWeaponName} | WeaponDesc1: {character.starterWeaponDescription1} | WeaponDesc2: {character.starterWeaponDescription2} | PassiveName: {character.passiveName} | PassiveDesc: {character.passiveDescription}");
        // Localized text
        var nameLS = new LocalizedString("Characters_base", character.displayName);
        var descLS = new LocalizedString("Characters_base", character.characterDescription);
        var swNameLS = new LocalizedString("Characters_base", character.starterWeaponName);
        var swDesc1LS = new LocalizedString("Characters_base", character.starterWeaponDescription1);
        var swDesc2LS = new LocalizedString("Characters_base", character.starterWeaponDescription2);
        var passiveNameLS = new LocalizedString("Characters_base", character.passiveName);
        var passiveDescLS = new LocalizedString("Characters_base", character.passiveDescription);

        // Each callback writes its own label whenever its lookup completes, possibly in a later
        // frame. The seven labels may therefore fill in at different times and in any order, while
        // the sprites above are already set.
        nameLS.GetLocalizedStringAsync().Completed += handle => {
            Debug.Log($"[CharacterSelectUI] Localized name for key '{nameLS.TableEntryReference}': {handle.Result}");
            characterName.text = handle.Result;
        };
        descLS.GetLocalizedStringAsync().Completed += handle => {
            Debug.Log($"[CharacterSelectUI] Localized desc for key '{descLS.TableEntryReference}': {handle.Result}");
            characterDescription.text = handle.Result;
        };
        swNameLS.GetLocalizedStringAsync().Completed += handle => {
            Debug.Log($"[CharacterSelectUI] Localized weapon name for key '{swNameLS.TableEntryReference}': {handle.Result}");
            starterWeaponName.text = handle.Result;
        };
        swDesc1LS.GetLocalizedStringAsync().Completed += handle => {
            Debug.Log($"[CharacterSelectUI] Localized weapon desc1 for key '{swDesc1LS.TableEntryReference}': {handle.Result}");
            starterWeaponDescription1.text = handle.Result;
        };
        swDesc2LS.GetLocalizedStringAsync().Completed += handle => {
            Debug.Log($"[CharacterSelectUI] Localized weapon desc2 for key '{swDesc2LS.TableEntryReference}': {handle.Result}");
            starterWeaponDescription2.text = handle.Result;
        };
        passiveNameLS.GetLocalizedStringAsync().Completed += handle => {
            Debug.Log($"[CharacterSelectUI] Localized passive name for key '{passiveNameLS.TableEntryReference}': {handle.Result}");
            passiveName.text = handle.Result;
        };
        passiveDescLS.GetLocalizedStringAsync().Completed += handle => {
            Debug.Log($"[CharacterSelectUI] Localized passive desc for key '{passiveDescLS.TableEntryReference}': {handle.Result}");
            passiveDescription.text = handle.Result;
        };
    }

    /// <summary>
    /// lastCharacter is not reset here, so a later locale change refills the panel with the last
    /// character shown.
    /// </summary>
    public void ClearRogueBox()
    {
        // Clear all displayed data
        characterPortrait.sprite = null;
        centerPixel.sprite = null;

        characterName.text = string.Empty;
        characterDescription.text = string.Empty;
        starterWeaponName.text = string.Empty;
        starterWeaponDescription1.text = string.Empty;
        starterWeaponDescription2.text = string.Empty;
        passiveName.text = string.Empty;
        passiveDescription.text = string.Empty;
        starterWeaponImage.sprite = null; // Clear starter weapon image

    }

    public void LoadSelectedCharacterData()
    {
        // Load the currently selected character's data from the CharacterSelector
        if (CharacterSelector.instance != null && CharacterSelector.instance.selectedCharacter != null)
        {
            // The guard checks the selector's own selectedCharacter, but the argument passed is
            // this panel's lastCharacter.
            CharacterSelector.instance.SelectCharacter(lastCharacter);
        }
        else
        {
            Debug.LogWarning("[CharacterSelectUI] No character selected or CharacterSelector instance is null.");
        }
    }

    // Handler for locale changes
    private void OnLocaleChanged(Locale locale)
    {
        // The default character is used only when no character has been shown yet. If both are
        // null, the panel is left as it is.
        if (lastCharacter != null)
        {
            PopulateRogueBox(lastCharacter);
        }
        else if (defaultCharacter != null)
        {
            PopulateRogueBox(defaultCharacter);
        }
    }
}
