/*
 * Drives one selectable card in a rogue-style character choice. PopulateRogueBox copies sprites
 * from the entry's RogueCharacter and fills seven text fields through asynchronous lookups in the
 * Characters_base string table. A half-second fallback then writes the raw keys into any field
 * that is still empty, and the whole populate runs again when the locale changes. Pointer, select
 * and submit events, plus the public setters, change three flags (isHighlighted, isSelected,
 * visualStateLocked) and all lead through UpdateVisualState into SetAppearance, which picks
 * background and portrait tints and a sorting order for the portrait's own canvas. A click or
 * submit locks that look until ResetToDefaultState, and RogueSpawnCharacter hands the chosen
 * prefab to the spawn manager, records the pick and returns combat to gameplay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Implements the EventSystem handler interfaces itself, so pointer, submit and select events reach
/// these methods on the object that carries the canvas and raycaster set up in Awake.
/// </summary>
public class CharRogueBox : MonoBehaviour,
    IPointerEnterHandler,
    IPointerExitHandler,
    IPointerClickHandler,
    IPointerDownHandler,
    IPointerUpHandler,
    ISubmitHandler,
    ISelectHandler,
    IDeselectHandler
{
    [Header("UI Elements")]
    public Image baseImage;
    public Image characterPortrait;
    public Image centerPixel;
    public TextMeshProUGUI characterName;
    public TextMeshProUGUI characterDescription;
    public TextMeshProUGUI starterWeaponName;
    public TextMeshProUGUI starterWeaponDescription1;
    public TextMeshProUGUI starterWeaponDescription2;
    public TextMeshProUGUI passiveName;
    public TextMeshProUGUI passiveDescription;
    public Image starterWeaponImage;

    [Header("State Settings")]
    [SerializeField] public int focusedSortingOrder = 0;
    [SerializeField] public int unfocusedSortingOrder = 0;
    [SerializeField] public int selectedSortingOrder = 10;

    private Canvas canvas;
    /// <summary>
    /// Set by PopulateRogueBox and read later by the fallback coroutine and the spawn coroutine. It
    /// stays null until a populate gets past the cast, and while it is null the spawn steps that
    /// need it are skipped.
    /// </summary>
    private RogueCharacter rogueCharacter;
    private FormationSpawnManager formationSpawnManager;
    public GameObject rogueChoiceChar;
    public GameObject rogueInitializer;
    /// <summary>
    /// Remembers the entry so OnLocaleChanged can rebuild the texts in the new language; it has no
    /// value until the first populate.
    /// </summary>
    private RogueCharacterPool.CharacterEntry? lastCharacterEntry = null;
    private bool isSelected = false;
    private bool isHighlighted = false;
    /// <summary>
    /// Set by a click, a submit or LockFocus. While it is true, OnPointerExit and OnDeselect leave
    /// the highlight alone. OnDisable and ResetToDefaultState clear it.
    /// </summary>
    private bool ignorePointerExit = false;
    /// <summary>
    /// Set only by a click or submit and cleared only in ResetToDefaultState. While it is true, the
    /// hover, select and deselect handlers and every public setter leave the flags untouched.
    /// </summary>
    private bool visualStateLocked = false;
    /// <summary>
    /// Tracks a press between OnPointerDown and OnPointerUp. While it is set, UpdateVisualState
    /// forces the highlight on and OnPointerExit will not clear it.
    /// </summary>
    private bool isMouseDown = false;

    // -------------------
    // Lifecycle Methods
    // -------------------

    private void Awake()
    {
        // Read before EnsureCanvasSetup, so an existing Canvas is reused instead of a second one
        // being added.
        canvas = GetComponent<Canvas>();
        // Takes the first active FormationSpawnManager found in the loaded scenes; the spawn
        // coroutine calls into this reference directly.
        formationSpawnManager = UnityEngine.Object.FindObjectOfType<FormationSpawnManager>();
        EnsureCanvasSetup();
    }

    private void Start()
    {
        var manager = RogueChoiceManager.Instance;
        // Every box starts dimmed at the unfocused sorting order until a pointer or selection
        // event arrives.
        SetFocusState(false);
    }

    private void OnEnable()
    {
        // Paired with the removal in OnDisable, so a hidden box is no longer called when the
        // locale changes.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    private void OnDisable()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
        // Drops the exit guard set by LockFocus or a click when the box is hidden, but
        // visualStateLocked keeps its value.
        ignorePointerExit = false;
    }

    private void EnsureCanvasSetup()
    {
        if (canvas == null)
        {
            // A Canvas added here overrides sorting, so this box can be ordered apart from its
            // parent canvas.
            canvas = gameObject.AddComponent<Canvas>();
            canvas.overrideSorting = true;
        }

        if (GetComponent<GraphicRaycaster>() == null)
        {
            // Added so graphics on this canvas are hit by UI raycasts and the pointer handlers
            // below receive events.
            gameObject.AddComponent<GraphicRaycaster>();
        }

        // Overlay mode matches the null camera passed in IsMouseOverComponent, where screen
        // coordinates map straight onto the rect.
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
    }

    // -------------------
    // Data Binding & Localization
    // -------------------

    public void PopulateRogueBox(RogueCharacterPool.CharacterEntry characterEntry)
    {
        if (characterEntry.Equals(null))
        {
            Debug.LogError("[CharRogueBox] characterEntry is null!");
            return;
        }

        // Stored before the cast and checks, so a later locale change retries with this entry even
        // if this call returns early.
        lastCharacterEntry = characterEntry;
        // A null choice gives null and is caught just below. A choice of any other type makes this
        // cast throw.
        rogueCharacter = (RogueCharacter)characterEntry.newCharacterRogueChoice;
        if (rogueCharacter == null)
        {
            Debug.LogError("[CharRogueBox] rogueCharacter is null after casting!");
            return;
        }

        // Missing references are only logged; the method carries on and fills whatever is wired.
        if (characterPortrait == null) Debug.LogError("[CharRogueBox] characterPortrait is null!");
        if (centerPixel == null) Debug.LogError("[CharRogueBox] centerPixel is null!");
        if (starterWeaponImage == null) Debug.LogError("[CharRogueBox] starterWeaponImage is null!");
        if (characterName == null) Debug.LogError("[CharRogueBox] characterName is null!");
        if (characterDescription == null) Debug.LogError("[CharRogueBox] characterDescription is null!");
        if (starterWeaponName == null) Debug.LogError("[CharRogueBox] starterWeaponName is null!");
        if (starterWeaponDescription1 == null) Debug.LogError("[CharRogueBox] starterWeaponDescription1 is null!");
        if (starterWeaponDescription2 == null) Debug.LogError("[CharRogueBox] starterWeaponDescription2 is null!");
        if (passiveName == null) Debug.LogError("[CharRogueBox] passiveName is null!");
        if (passiveDescription == null) Debug.LogError("[CharRogueBox] passiveDescription is null!");

        // A sprite is assigned only when both the target image and the source sprite exist;
        // otherwise the image keeps the sprite it already showed.
        if (characterPortrait != null && rogueCharacter.FullCharacterPortrait != null)
        {
            characterPortrait.sprite = rogueCharacter.FullCharacterPortrait;
        }
        else
        {
            Debug.LogWarning("[CharRogueBox] characterPortrait or FullCharacterPortrait is null");
        }

        if (centerPixel != null && rogueCharacter.CenterPixel != null)
        {
            centerPixel.sprite = rogueCharacter.CenterPixel;
        }
        else
        {
            Debug.LogWarning("[CharRogueBox] centerPixel or CenterPixel is null");
        }

        if (starterWeaponImage != null && rogueCharacter.starterWeapon != null)
        {
            starterWeaponImage.sprite = rogueCharacter.starterWeapon;
        }
        else
        {
            Debug.LogWarning("[CharRogueBox] starterWeaponImage or starterWeapon is null");
        }

        // The RogueCharacter string fields hold table keys, not display text; this line logs the
        // keys that are about to be looked up.
        Debug.Log($"[CharRogueBox] Using Keys: Name: {rogueCharacter.displayName} | Desc: {rogueCharacter.characterDescription} | WeaponName: {rogueCharacter.starterWeaponName} | WeaponDesc1: {rogueCharacter.starterWeaponDescription1} | WeaponDesc2: {rogueCharacter.starterWeaponDescription2} | PassiveName: {rogueCharacter.passiveName} | PassiveDesc: {rogueCharacter.passiveDescription}");

        // Empty keys only produce a warning and are still looked up, with null replaced by an
        // empty key below.
        if (string.IsNullOrEmpty(rogueCharacter.displayName)) Debug.LogWarning("[CharRogueBox] displayName is null or empty");
        if (string.IsNullOrEmpty(rogueCharacter.characterDescription)) Debug.LogWarning("[CharRogueBox] characterDescription is null or empty");
        if (string.IsNullOrEmpty(rogueCharacter.starterWeaponName)) Debug.LogWarning("[CharRogueBox] starterWeaponName is null or empty");
        if (string.IsNullOrEmpty(rogueCharacter.starterWeaponDescription1)) Debug.LogWarning("[CharRogueBox] starterWeaponDescription1 is null or empty");
        if (string.IsNullOrEmpty(rogueCharacter.starterWeaponDescription2)) Debug.LogWarning("[CharRogueBox] starterWeaponDescription2 is null or empty");
        if (string.IsNullOrEmpty(rogueCharacter.passiveName)) Debug.LogWarning("[CharRogueBox] passiveName is null or empty");
        if (string.IsNullOrEmpty(rogueCharacter.passiveDescription)) Debug.LogWarning("[CharRogueBox] passiveDescription is null or empty");

        // Create localized strings
        var localizedName = new LocalizedString(
            new TableReference("Characters_base"),
            new TableEntryReference(rogueCharacter.displayName ?? "")
        );
        var localizedDescription = new LocalizedString(
            new TableReference("Characters_base"),
            new TableEntryReference(rogueCharacter.characterDescription ?? "")
        );
        var localizedStarterWeaponName = new LocalizedString(
            new TableReference("Characters_base"),
            new TableEntryReference(rogueCharacter.starterWeaponName ?? "")
        );
        var localizedStarterWeaponDescription1 = new LocalizedString(
            new TableReference("Characters_base"),
            new TableEntryReference(rogueCharacter.starterWeaponDescription1 ?? "")
        );
        var localizedStarterWeaponDescription2 = new LocalizedString(
            new TableReference("Characters_base"),
            new TableEntryReference(rogueCharacter.starterWeaponDescription2 ?? "")
        );
        var localizedPassiveName = new LocalizedString(
            new TableReference("Characters_base"),
            new TableEntryReference(rogueCharacter.passiveName ?? "")
        );
        var localizedPassiveDescription = new LocalizedString(
            new TableReference("Characters_base"),
            new TableEntryReference(rogueCharacter.passiveDescription ?? "")
        );

        // Start localization
        localizedName.GetLocalizedStringAsync().Completed += (handle) =>
        {
            if (characterName != null) characterName.text = handle.Result;
            else Debug.LogError("[CharRogueBox] characterName is null in localization callback");
        };
        localizedDescription.GetLocalizedStringAsync().Completed += (handle) =>
        {
            if (characterDescription != null) characterDescription.text = handle.Result;
            else Debug.LogError("[CharRogueBox] characterDescription is null in localization callback");
        };
        localizedStarterWeaponName.GetLocalizedStringAsync().Completed += (handle) =>
        {
            if (starterWeaponName != null) starterWeaponName.text = handle.Result;
            else Debug.LogError("[CharRogueBox] starterWeaponName is null in localization callback");
        };
        localizedStarterWeaponDescription1.GetLocalizedStringAsync().Completed += (handle) =>
        {
            if (starterWeaponDescription1 != null) starterWeaponDescription1.text = handle.Result;
            else Debug.LogError("[CharRogueBox] starterWeaponDescription1 is null in localization callback");
        };
        localizedStarterWeaponDescription2.GetLocalizedStringAsync().Completed += (handle) =>
        {
            if (starterWeaponDescription2 != null) starterWeaponDescription2.text = handle.Result;
            else Debug.LogError("[CharRogueBox] starterWeaponDescription2 is null in localization callback");
        };
        localizedPassiveName.GetLocalizedStringAsync().Completed += (handle) =>
        {
            if (passiveName != null) passiveName.text = handle.Result;
            else Debug.LogError("[CharRogueBox] passiveName is null in localization callback");
        };
        localizedPassiveDescription.GetLocalizedStringAsync().Completed += (handle) =>
        {
            if (passiveDescription != null) passiveDescription.text = handle.Result;
            else Debug.LogError("[CharRogueBox] passiveDescription is null in localization callback");
        };

        // Coroutine for fallback logic
        StartCoroutine(SetFallbackTextAfterDelay());
    }

    private IEnumerator SetFallbackTextAfterDelay()
    {
        // After half a second of scaled game time, any field that a lookup has not yet written is
        // treated as missing.
        yield return new WaitForSeconds(0.5f); // Wait for localization to complete

        // Only empty fields are filled, so text already written by a finished lookup or an earlier
        // populate is never replaced. When a lookup produced nothing, the raw key is shown. The
        // FALLBACK_ strings appear only when rogueCharacter or that key is null, and a key that is
        // an empty string leaves the field empty.
        if (characterName != null && string.IsNullOrEmpty(characterName.text))
        {
            Debug.LogWarning("[CharRogueBox] ⚠️ characterName is still empty after 0.5s, setting fallback text");
            characterName.text = rogueCharacter?.displayName ?? "FALLBACK_NAME";
        }
        if (characterDescription != null && string.IsNullOrEmpty(characterDescription.text))
        {
            Debug.LogWarning("[CharRogueBox] ⚠️ characterDescription is still empty after 0.5s, setting fallback text");
            characterDescription.text = rogueCharacter?.characterDescription ?? "FALLBACK_DESC";
        }
        if (starterWeaponName != null && string.IsNullOrEmpty(starterWeaponName.text))
        {
            Debug.LogWarning("[CharRogueBox] ⚠️ starterWeaponName is still empty after 0.5s, setting fallback text");
            starterWeaponName.text = rogueCharacter?.starterWeaponName ?? "FALLBACK_WEAPON";
        }
        if (starterWeaponDescription1 != null && string.IsNullOrEmpty(starterWeaponDescription1.text))
        {
            Debug.LogWarning("[CharRogueBox] ⚠️ starterWeaponDescription1 is still empty after 0.5s, setting fallback text");
            starterWeaponDescription1.text = rogueCharacter?.starterWeaponDescription1 ?? "FALLBACK_DESC1";
        }
        if (starterWeaponDescription2 != null && string.IsNullOrEmpty(starterWeaponDescription2.text))
        {
            Debug.LogWarning("[CharRogueBox] ⚠️ starterWeaponDescription2 is still empty after 0.5s, setting fallback text");
            starterWeaponDescription2.text = rogueCharacter?.starterWeaponDescription2 ?? "FALLBACK_DESC2";
        }
        if (passiveName != null && string.IsNullOrEmpty(passiveName.text))
        {
            Debug.LogWarning("[CharRogueBox] ⚠️ passiveName is still empty after 0.5s, setting fallback text");
            passiveName.text = rogueCharacter?.passiveName ?? "FALLBACK_PASSIVE_NAME";
        }
        if (passiveDescription != null && string.IsNullOrEmpty(passiveDescription.text))
        {
            Debug.LogWarning("[CharRogueBox] ⚠️ passiveDescription is still empty after 0.5s, setting fallback text");
            passiveDescription.text = rogueCharacter?.passiveDescription ?? "FALLBACK_PASSIVE_DESC";
        }
    }

    public void ClearRogueBox()
    {
        // Blanks every sprite and text but keeps lastCharacterEntry, so a later locale change
        // fills the box again with the previous character.
        characterPortrait.sprite = null;
        centerPixel.sprite = null;

        characterName.text = string.Empty;
        characterDescription.text = string.Empty;
        starterWeaponName.text = string.Empty;
        starterWeaponDescription1.text = string.Empty;
        starterWeaponDescription2.text = string.Empty;
        passiveName.text = string.Empty;
        passiveDescription.text = string.Empty;
        starterWeaponImage.sprite = null;
    }

    // -------------------
    // Spawn Character Logic
    // -------------------

    public void RogueSpawnCharacter()
    {
        // Spawns with no delay by going through the same coroutine path as the delayed version.
        TriggerRogueSpawnCharacterCoroutine(0f);
    }

    public void TriggerRogueSpawnCharacterCoroutine(float waitTime)
    {
        // The coroutine runs on this MonoBehaviour, so deactivating the box's GameObject before
        // the wait ends stops the spawn and every step after it.
        StartCoroutine(RogueSpawnCharacterCoroutine(waitTime));
    }

    public IEnumerator RogueSpawnCharacterCoroutine(float waitTime)
    {
        // A real-time wait is unaffected by Time.timeScale, so the delay still runs out when the
        // time scale is zero.
        yield return new WaitForSecondsRealtime(waitTime);
        Debug.Log("RogueSpawnCharacterCoroutine called.");

        // FormationSpawnManager decides which spawner receives the prefab. The two choice objects
        // are hidden only after a prefab has been handed over.
        if (rogueCharacter != null && rogueCharacter.characterPrefab != null)
        {
            formationSpawnManager.AddCharacterInAvailableSpawner(rogueCharacter.characterPrefab);
            if (rogueChoiceChar != null) rogueChoiceChar.SetActive(false);
            if (rogueInitializer != null) rogueInitializer.SetActive(false);
        }

        // Recording the pick with the rank tracker and removing it from the CharacterPool list
        // both use the character's upgradeId.
        if (rogueCharacter != null && CharacterRankTracker.Instance != null)
        {
            CharacterRankTracker.Instance.StoreRogueBoxUpdate(rogueCharacter.upgradeId);
        }
        else
        {
            Debug.LogWarning("[CharRogueBox] CharacterRankTracker.Instance or rogueCharacter is null");
        }
        if (rogueCharacter != null && RogueChoiceManager.Instance != null)
        {
            RogueChoiceManager.Instance.RemoveFromList("CharacterPool", rogueCharacter.upgradeId);
        }
        else
        {
            Debug.LogWarning("[CharRogueBox] RogueChoiceManager.Instance or rogueCharacter is null");
        }
        // Gameplay is resumed whatever happened above, even when no character was spawned or
        // recorded.
        if (CombatManager.instance != null)
        {
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
        }
        else
        {
            Debug.LogWarning("[CharRogueBox] CombatManager.instance is null");
        }
    }

    /// <summary>
    /// Hover highlights the box only while it is unlocked; a locked box keeps the look it had when
    /// it was clicked.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!visualStateLocked)
        {
            isHighlighted = true;
            UpdateVisualState();
        }
        else
        {
            Debug.Log($"[CharRogueBox] OnPointerEnter ignored - visual state is locked on {gameObject.name}");
        }
    }
    /// <summary>
    /// Any exit that arrives while the left button is held is dropped before the other checks.
    /// Otherwise both highlight and selection are cleared only when four guards all pass: no lock,
    /// no exit guard, no press being tracked, and the pointer really outside the rect. Example:
    /// after a click the lock is set, so an exit with the button up still fails the first guard and
    /// the box stays highlighted.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        // Check if mouse is actually over this component using Unity's pointer position
        bool actuallyOverComponent = IsMouseOverComponent();
        
        // CRITICAL: Also check if we're mid-click (mouse button is actually pressed)
        bool isMouseButtonPressed = Input.GetMouseButton(0);
        
        Debug.Log($"[CharRogueBox] OnPointerExit triggered on {gameObject.name} - ignorePointerExit: {ignorePointerExit}, visualStateLocked: {visualStateLocked}, isMouseDown: {isMouseDown}, actuallyOverComponent: {actuallyOverComponent}, isMouseButtonPressed: {isMouseButtonPressed}");
        
        // If mouse button is pressed, completely ignore this exit event (Unity's fake event)
        if (isMouseButtonPressed)
        {
            Debug.Log($"[CharRogueBox] OnPointerExit - COMPLETELY IGNORED because mouse button is pressed (Unity's fake exit event)");
            return;
        }
        
        // The rect test keeps the highlight when an exit event arrives while the live mouse
        // position is still inside this box.
        if (!visualStateLocked && !ignorePointerExit && !isMouseDown && !actuallyOverComponent)
        {
            isHighlighted = false;
            isSelected = false;
            UpdateVisualState();
            Debug.Log($"[CharRogueBox] OnPointerExit - Updated visual state (highlighted: false, selected: false)");
        }
        else
        {
            Debug.Log($"[CharRogueBox] OnPointerExit - Ignored due to visual state being locked, ignorePointerExit being true, mouse being down, or mouse still over component");
        }
    }

    /// <summary>
    /// The press flag is set before the visual update so UpdateVisualState sees it, and it is set
    /// even on a locked box.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // Only update visual state on pointer down, don't react to drag events
        isMouseDown = true;
        
        if (!visualStateLocked)
        {
            isHighlighted = true;
            UpdateVisualState();
        }
        Debug.Log($"[CharRogueBox] OnPointerDown triggered on {gameObject.name} - mouse down state set, isHighlighted: {isHighlighted}");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Only clears the press flag; the highlight stays until the next exit, deselect or setter
        // call.
        isMouseDown = false;
        Debug.Log($"[CharRogueBox] OnPointerUp triggered on {gameObject.name} - mouse down state cleared");
    }
    
    /// <summary>
    /// Tests the live mouse position against this object's RectTransform. A null camera is the
    /// correct argument for a screen-space overlay canvas.
    /// </summary>
    private bool IsMouseOverComponent()
    {
        // Get mouse position in screen coordinates
        Vector2 mousePosition = Input.mousePosition;
        
        // Check if the mouse position is within this component's RectTransform
        RectTransform rectTransform = GetComponent<RectTransform>();
        return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, mousePosition, null);
    }

    /// <summary>
    /// A click locks the box highlighted, and afterwards no hover, select, deselect or setter call
    /// changes isHighlighted or isSelected. isSelected keeps whatever value it had, so a box
    /// clicked while unselected shows the 200-grey focused background, not gold.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        // Set highlighted permanently on actual click
        // Lock the visual state to prevent OnPointerExit from interfering
        visualStateLocked = true;
        ignorePointerExit = true;
        isHighlighted = true; // Keep highlighted state permanently
        UpdateVisualState();
        Debug.Log($"[CharRogueBox] OnPointerClick triggered on {gameObject.name} - visual state LOCKED, ignorePointerExit: {ignorePointerExit}");
    }

    /// <summary>
    /// Applies the same lock as a click when the EventSystem sends a submit from keyboard or
    /// gamepad navigation.
    /// </summary>
    public void OnSubmit(BaseEventData eventData)
    {
        // Set highlighted permanently on actual submit (e.g., keyboard Enter)
        // Lock the visual state to prevent OnPointerExit from interfering
        visualStateLocked = true;
        ignorePointerExit = true;
        isHighlighted = true; // Keep highlighted state permanently
        UpdateVisualState();
        Debug.Log($"[CharRogueBox] OnSubmit triggered on {gameObject.name} - visual state LOCKED");
    }

    /// <summary>
    /// Navigation selection highlights the box like hover does and leaves isSelected as it is.
    /// </summary>
    public void OnSelect(BaseEventData eventData)
    {
        if (!visualStateLocked)
        {
            isHighlighted = true;
            UpdateVisualState();
            Debug.Log($"[CharRogueBox] OnSelect triggered on {gameObject.name}");
        }
        else
        {
            Debug.Log($"[CharRogueBox] OnSelect ignored - visual state is locked on {gameObject.name}");
        }
    }

    /// <summary>
    /// Both flags clear on deselect unless a click, submit or LockFocus has set ignorePointerExit.
    /// </summary>
    public void OnDeselect(BaseEventData eventData)
    {
        // Don't clear highlighted/selected state if visual state is locked
        if (!visualStateLocked && !ignorePointerExit)
        {
            isHighlighted = false;
            isSelected = false;
            UpdateVisualState();
            Debug.Log($"[CharRogueBox] OnDeselect triggered on {gameObject.name} - cleared selection");
        }
        else
        {
            Debug.Log($"[CharRogueBox] OnDeselect ignored - visual state is locked on {gameObject.name}");
        }
    }

    // -------------------
    // Manual Control Methods
    // -------------------

    /// <summary>
    /// Locks the highlighted state to prevent it from being cleared by pointer events
    /// </summary>
    public void LockFocus()
    {
        // A lighter lock than a click: it guards against exit and deselect but leaves
        // visualStateLocked false. SetFocusState(false), SetSelection and ToggleSelection still
        // take effect, and disabling the box drops the guard.
        ignorePointerExit = true;
        isHighlighted = true;
        UpdateVisualState();
    }

    /// <summary>
    /// Manually sets the focused state of the character box
    /// </summary>
    public void SetFocusState(bool isFocused)
    {
        // Changes only isHighlighted, so a selected box keeps its gold background and top sorting
        // order whatever value is passed.
        if (!visualStateLocked)
        {
            isHighlighted = isFocused;
            UpdateVisualState();
        }
        else
        {
            Debug.Log($"[CharRogueBox] SetFocusState ignored - visual state is locked on {gameObject.name}");
        }
    }

    /// <summary>
    /// Toggles the selected state of the character box
    /// </summary>
    public void ToggleSelection()
    {
        if (!visualStateLocked)
        {
            // Selection is independent of highlight. Toggling it on lifts the portrait to
            // selectedSortingOrder and turns the background gold; toggling it off falls back to
            // the focused or unfocused look.
            isSelected = !isSelected;
            UpdateVisualState();
            Debug.Log($"[CharRogueBox] Selection toggled to: {isSelected} on {gameObject.name}");
        }
        else
        {
            Debug.Log($"[CharRogueBox] ToggleSelection ignored - visual state is locked on {gameObject.name}");
        }
    }

    /// <summary>
    /// Sets the selected state of the character box
    /// </summary>
    public void SetSelection(bool selected)
    {
        if (!visualStateLocked)
        {
            // Unlike OnPointerExit and OnDeselect, this changes selection without touching the
            // highlight.
            isSelected = selected;
            UpdateVisualState();
            Debug.Log($"[CharRogueBox] Selection set to: {selected} on {gameObject.name}");
        }
        else
        {
            Debug.Log($"[CharRogueBox] SetSelection ignored - visual state is locked on {gameObject.name}");
        }
    }

    // -------------------
    // Visual State Management
    // -------------------

    private void UpdateVisualState()
    {
        // If mouse button is pressed, always consider as highlighted (prevent Unity's fake events)
        if (isMouseDown && !visualStateLocked)
        {
            // While a press is tracked on an unlocked box, the highlight is forced on before the
            // order is picked, so a press always yields at least the focused order.
            isHighlighted = true;
        }
        
        // Determine if this character should appear highlighted/focused
        bool shouldBeHighlighted = isHighlighted || isSelected;
        
        // Set sorting order based on state - selected gets highest priority, then focused, then unfocused
        int sortingOrder = isSelected ? selectedSortingOrder : (isHighlighted ? focusedSortingOrder : unfocusedSortingOrder);
        
        Debug.Log($"[CharRogueBox] UpdateVisualState called on {gameObject.name} - isHighlighted: {isHighlighted}, isSelected: {isSelected}, shouldBeHighlighted: {shouldBeHighlighted}, sortingOrder: {sortingOrder}, ignorePointerExit: {ignorePointerExit}, isMouseDown: {isMouseDown}");
        
        // shouldBeHighlighted only chooses between the focused and unfocused tints, while gold is
        // chosen from isSelected inside SetAppearance. With the defaults: highlighted only gives
        // order 0 and the 200-grey background; selected gives order 10 and gold whatever
        // isHighlighted is; neither gives order 0, the 107-grey background and a portrait dimmed
        // to 99-grey.
        SetAppearance(shouldBeHighlighted, sortingOrder);
    }

    /// <summary>
    /// An Image's colour multiplies its sprite, so the grey tints darken the portrait and white
    /// shows it unchanged. On the first call, a Canvas with overrideSorting is added to the
    /// portrait and reused afterwards, so its sortingOrder applies separately from the box's own
    /// canvas.
    /// </summary>
    private void SetAppearance(bool isFocused, int sortingOrder)
    {
        // Define colors based on state
        Color unfocusedColor = new Color32(107, 107, 107, 255);          // Dark grey for unfocused background
        Color unfocusedPortraitColor = new Color32(99, 99, 99, 255);     // Dark grey for unfocused portrait
        Color focusedColor = new Color32(200, 200, 200, 255);            // Light grey for focused background
        Color focusedPortraitColor = new Color32(255, 255, 255, 255);    // White for focused portrait
        Color selectedColor = new Color32(255, 215, 0, 255);             // Gold/yellow for selected background
        Color selectedPortraitColor = new Color32(255, 255, 255, 255);   // White for selected portrait
        
        // Determine which colors to use - selected takes priority over focused
        Color backgroundColor = isSelected ? selectedColor : (isFocused ? focusedColor : unfocusedColor);
        Color portraitColor = isSelected ? selectedPortraitColor : (isFocused ? focusedPortraitColor : unfocusedPortraitColor);
        
        // Apply background color to baseImage
        baseImage.color = backgroundColor;
        
        // Apply portrait brightness
        characterPortrait.color = portraitColor;
        
        // Set sorting order for the portrait component
        if (characterPortrait != null)
        {
            // Try to get or add Canvas component for sorting order control
            Canvas portraitCanvas = characterPortrait.GetComponent<Canvas>();
            if (portraitCanvas == null)
            {
                portraitCanvas = characterPortrait.gameObject.AddComponent<Canvas>();
                portraitCanvas.overrideSorting = true;
                Debug.Log($"[CharRogueBox] Added Canvas component to characterPortrait for sorting order control");
            }
            
            // Only the portrait's order changes here; the box's own canvas keeps its sortingOrder.
            portraitCanvas.sortingOrder = sortingOrder;
            Debug.Log($"[CharRogueBox] Set characterPortrait sorting order to {sortingOrder} (Highlighted: {isHighlighted}, Selected: {isSelected}) on {gameObject.name}");
        }
        else
        {
            Debug.LogWarning($"[CharRogueBox] characterPortrait is null, cannot set sorting order on {gameObject.name}");
        }
    }


    // -------------------
    // Utility Methods
    // -------------------

    /// <summary>
    /// Returns whether this character box is currently selected
    /// </summary>
    public bool IsSelected()
    {
        // Returns the flag as it stands; once the box is locked, this value no longer changes
        // until ResetToDefaultState.
        return isSelected;
    }

    /// <summary>
    /// Returns whether this character box is currently highlighted
    /// </summary>
    public bool IsHighlighted()
    {
        return isHighlighted;
    }

    private void OnLocaleChanged(UnityEngine.Localization.Locale locale)
    {
        // Does nothing before the first populate. After that it re-runs the whole populate, which
        // reassigns sprites, starts fresh lookups and starts another fallback coroutine.
        if (lastCharacterEntry.HasValue)
            PopulateRogueBox(lastCharacterEntry.Value);
    }

    /// <summary>
    /// Debug method to force reset all states and hover behavior
    /// </summary>
    private void ResetToDefaultState()
    {
        // Clears every flag, including the lock that only this method releases, then calls
        // SetFocusState so the box is redrawn dimmed at the unfocused order.
        ignorePointerExit = false;
        isSelected = false;
        isHighlighted = false;
        visualStateLocked = false; // Release the lock
        isMouseDown = false;
        SetFocusState(false);
        Debug.Log($"[CharRogueBox] Reset to default state on {gameObject.name} - visual lock released");
    }
}
