/*
 * Drives one party slot's HUD: portrait, localized name, health text with an eased bar, and icons
 * with levels for three weapons and six passive items. It binds to a UnitsStats found among
 * Player-tagged children of Position, by GameObject name when a swap event matches slotOwner, or
 * through SetUnitStats. UpdateSlotData then redraws everything and sets slotOwner to the
 * character's InternalName. Update retries the lookup while unbound, eases health each frame, and
 * periodically re-reads weapons and skills from the InventoryManager found in Awake.
 */
using TMPro;
using UnityEngine.Localization;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class PartyHUDController : MonoBehaviour
{
    /// <summary>
    /// UpdateSlotData sets this to the bound character's InternalName. It is compared with swap
    /// event names and used as the key both for weapon lookups and for the localized name entry.
    /// </summary>
    [SerializeField] private string slotOwner;

    [Tooltip("GameObject whose children are checked for the Player (tagged) with UnitsStats. Required for this HUD to display character data.")]
    public GameObject Position;

    [Tooltip("Transform that hosts the instantiated portrait HUD prefab from CharacterScriptableObject. Prefab is instantiated at this object's position.")]
    [SerializeField] private Transform portraitHost;

    public TextMeshProUGUI unitName;
    public TextMeshProUGUI healthText;
    public Image healthBar;

    public Image Skill1, Skill2, Skill3, Skill4, Skill5, Skill6, Weapon1, Weapon2, Weapon3;
    public TextMeshProUGUI Weapon1Lv, Weapon2Lv, Weapon3Lv;

    [Tooltip("Optional: displays the sum of this character's weapon levels. Only shown when the character has at least one weapon.")]
    public TextMeshProUGUI weaponLevelSumText;
    public TextMeshProUGUI Skill1Lv, Skill2Lv, Skill3Lv, Skill4Lv, Skill5Lv, Skill6Lv;

    [Tooltip("Speed at which the health bar fill eases toward the actual health %. Higher = faster catch-up.")]
    [SerializeField] private float healthBarEaseSpeed = 5f;

    [Tooltip("Interval in seconds between refreshing weapon/skill level display. Keeps levels in sync when upgraded in combat.")]
    [SerializeField] private float weaponSkillLevelRefreshInterval = 0.25f;

    [Tooltip("When no unit is found at OnEnable, retry finding the player at this interval until found (e.g. formation spawns later).")]
    [SerializeField] private float retryFindPlayerInterval = 0.25f;

    private UnitsStats unitsStats;
    private float lastWeaponSkillLevelRefreshTime;
    /// <summary>
    /// Starts far in the past so that the first Update with no unit bound retries at once.
    /// </summary>
    private float lastRetryFindPlayerTime = -999f;
    /// <summary>
    /// Starts full; UpdateSlotData snaps it to the real ratio, and Update eases it from there.
    /// </summary>
    private float healthBarDisplayFill = 1f;
    private InventoryManager inventoryManager;
    private bool isSubscribedToStringChanged;

    public UnitsStats GetUnitsStats()
    {
        return unitsStats;
    }

    /// <summary>
    /// One LocalizedString per controller. Its entry is repointed on each binding, and
    /// isSubscribedToStringChanged tracks the handler so that it is never attached twice.
    /// </summary>
    private LocalizedString localizedCharacterName = new LocalizedString("Characters_base", "default_key");

    /// <summary>
    /// Subscribes to the static swap event in Awake and unsubscribes only in OnDestroy, so a
    /// disabled slot still reacts to swaps.
    /// </summary>
    private void Awake()
    {
        inventoryManager = FindObjectOfType<InventoryManager>();
        if (inventoryManager == null)
        {
            Debug.LogError("InventoryManager not found in the scene!");
        }
        CharacterSwapEvent.OnCharacterSwap += OnCharacterSwap;
    }

    private void OnDestroy()
    {
        CharacterSwapEvent.OnCharacterSwap -= OnCharacterSwap;
        if (isSubscribedToStringChanged)
        {
            localizedCharacterName.StringChanged -= UpdateUnitNameText;
            isSubscribedToStringChanged = false;
        }
    }

    /// <summary>
    /// When the swapped-in name matches this slot's owner, the unit is looked up by GameObject
    /// name. Any other name makes this slot rebind to the first Player child with UnitsStats under
    /// Position, so slots other than the matching one are refreshed from their positions.
    /// </summary>
    private void OnCharacterSwap(string newCharacterName)
    {
        Debug.Log("Swap Event called HUD Controller for " + newCharacterName);
        if (slotOwner == newCharacterName)
        {
            Debug.Log("Slot owner matches the new character name: " + newCharacterName);
            UnitsStats newUnitsStats = FindUnitsStatsByName(newCharacterName);
            if (newUnitsStats != null)
            {
                Debug.Log("Found UnitsStats for character: " + newCharacterName);
                SetUnitStats(newUnitsStats);
            }
            else
            {
                Debug.LogError("UnitsStats not found for character: " + newCharacterName);
            }
        }
        else
        {
            if (Position != null)
            {
                foreach (Transform child in Position.transform)
                {
                    if (child.CompareTag("Player"))
                    {
                        UnitsStats newUnitsStats = child.GetComponent<UnitsStats>();
                        if (newUnitsStats != null)
                        {
                            SetUnitStats(newUnitsStats);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so an inactive or missing character object, or
    /// one without UnitsStats, yields null.
    /// </summary>
    private UnitsStats FindUnitsStatsByName(string characterName)
    {
        Debug.Log("Finding UnitsStats for character: " + characterName);
        GameObject characterObject = GameObject.Find(characterName);
        if (characterObject != null)
        {
            Debug.Log("Character " + characterName + " found in the scene.");
            return characterObject.GetComponent<UnitsStats>();
        }
        else
        {
            Debug.LogError("Character " + characterName + " not found in the scene.");
        }

        return null;
    }

    public void SetUnitStats(UnitsStats newUnitsStats)
    {
        Debug.Log("Setting new UnitsStats for character: " + newUnitsStats.characterData.InternalName);
        unitsStats = newUnitsStats;
        if (unitsStats != null)
        {
            UpdateSlotData(unitsStats);
        }
        else
        {
            Debug.LogError("UnitsStats is null while setting new UnitsStats.");
        }
    }

    /// <summary>
    /// Without Position the controller does nothing here, and Update's retry is skipped as well
    /// because it also requires Position.
    /// </summary>
    private void OnEnable()
    {
        if (Position == null)
        {
            Debug.LogWarning("PartyHUDController: Position is not assigned. Assign the Position field in the Inspector so this HUD can display the character.", this);
            return;
        }
        TryFindAndUpdatePlayer();
    }

    /// <summary>
    /// Binds to the first Player-tagged direct child that has UnitsStats. If none is found,
    /// unitsStats is left as it was, and while it is null Update tries again.
    /// </summary>
    private void TryFindAndUpdatePlayer()
    {
        if (Position == null) return;
        foreach (Transform child in Position.transform)
        {
            if (child.CompareTag("Player"))
            {
                UnitsStats foundStats = child.GetComponent<UnitsStats>();
                if (foundStats != null)
                {
                    unitsStats = foundStats;
                    UpdateSlotData(unitsStats);
                    return;
                }
            }
        }
    }

    void Update()
    {
        // Retries only while no unit is bound, at most once per retryFindPlayerInterval seconds
        // (0.25 by default).
        if (unitsStats == null && Position != null && Time.time - lastRetryFindPlayerTime >= retryFindPlayerInterval)
        {
            lastRetryFindPlayerTime = Time.time;
            TryFindAndUpdatePlayer();
        }

        if (unitsStats == null)
        {
            return;
        }

        // A killed unit shows ~Down~ instead of the numbers, but the bar still eases toward the
        // current ratio.
        if (unitsStats.IsKilled())
        {
            healthText.text = "~Down~";
        }
        else
        {
            healthText.text = unitsStats.CurrentHealth.ToString("F0") + "/" + unitsStats.ModifiedMaxHealth.ToString("F0");
        }

        // Same zero guard as UpdateSlotData; a ModifiedMaxHealth of 0 targets an empty
        // fill.
        float targetFill = unitsStats.ModifiedMaxHealth > 0 ? unitsStats.CurrentHealth / unitsStats.ModifiedMaxHealth : 0f;
        // Each frame closes speed times deltaTime of the remaining gap. At speed 5 and 60 fps that
        // is about 8%, so a drop from 1.0 to 0.5 reads about 0.54 after 30 frames. Lerp clamps the
        // factor to 1, so at very low frame rates the bar jumps straight to the target.
        healthBarDisplayFill = Mathf.Lerp(healthBarDisplayFill, targetFill, healthBarEaseSpeed * Time.deltaTime);
        healthBar.fillAmount = healthBarDisplayFill;

        // Weapon and skill icons are polled at weaponSkillLevelRefreshInterval rather than every
        // frame, and are skipped while slotOwner is empty.
        if (inventoryManager != null && !string.IsNullOrEmpty(slotOwner)
            && Time.time - lastWeaponSkillLevelRefreshTime >= weaponSkillLevelRefreshInterval)
        {
            lastWeaponSkillLevelRefreshTime = Time.time;
            UpdateWeaponImages();
            UpdateSkillImages();
        }
    }

    /// <summary>
    /// The parameter shadows the field, so this draws the given unit without storing it.
    /// SetUnitStats and TryFindAndUpdatePlayer assign the field before calling it.
    /// </summary>
    public void UpdateSlotData(UnitsStats unitsStats)
    {
        Debug.Log("UpdateSlotData Called " + unitsStats);
        slotOwner = unitsStats.characterData.InternalName;

        Object portraitHUD = unitsStats.characterData.CharacterPortraitHUD;
        if (portraitHost != null)
        {
            // Children are destroyed from the last index down. Destroy takes effect at the end of
            // the frame, so the old portrait still exists while the new one is instantiated.
            for (int i = portraitHost.childCount - 1; i >= 0; i--)
            {
                Destroy(portraitHost.GetChild(i).gameObject);
            }
            if (portraitHUD != null)
            {
                // The portrait asset is typed as Object, so the cast checks that it really is a
                // GameObject prefab before instantiating it.
                GameObject portraitPrefab = portraitHUD as GameObject;
                if (portraitPrefab != null)
                {
                    GameObject instance = Instantiate(portraitPrefab, portraitHost);
                    instance.transform.localPosition = Vector3.zero;
                    instance.transform.localRotation = Quaternion.identity;
                    instance.transform.localScale = Vector3.one;
                    RectTransform rt = instance.transform as RectTransform;
                    // The portrait is stretched only when both the host and the instance are
                    // RectTransforms. Anchors at 0..1 with zero offsets make it cover the host
                    // exactly.
                    if (portraitHost is RectTransform && rt != null)
                    {
                        rt.anchorMin = Vector2.zero;
                        rt.anchorMax = Vector2.one;
                        rt.offsetMin = Vector2.zero;
                        rt.offsetMax = Vector2.zero;
                    }
                    CharacterHUDPortrait portrait = instance.GetComponentInChildren<CharacterHUDPortrait>(true);
                    if (portrait != null)
                    {
                        portrait.SetCharacter(unitsStats.characterData.InternalName);
                    }
                }
                else
                {
                    Debug.LogWarning("CharacterPortraitHUD for " + unitsStats.characterData.InternalName + " is not a GameObject prefab (got " + portraitHUD.GetType().Name + "). Assign a prefab in the Character ScriptableObject.", this);
                }
            }
        }

        // Unhooks the previous character's handler before repointing the entry, so each rebind
        // leaves exactly one StringChanged subscription.
        if (isSubscribedToStringChanged)
        {
            localizedCharacterName.StringChanged -= UpdateUnitNameText;
            isSubscribedToStringChanged = false;
        }

        localizedCharacterName.TableEntryReference = slotOwner;
        localizedCharacterName.StringChanged += UpdateUnitNameText;
        isSubscribedToStringChanged = true;
        // The async fetch sets the name again when it completes, turning a null result into an
        // empty string. Both this callback and StringChanged write the name.
        localizedCharacterName.GetLocalizedStringAsync().Completed += handle =>
        {
            if (unitName != null)
            {
                unitName.text = handle.Result ?? "";
            }
        };
        healthText.text = unitsStats.CurrentHealth.ToString("F0") + "/" + unitsStats.ModifiedMaxHealth.ToString("F0");
        // Snaps the bar to the real ratio instead of easing, so a newly bound unit does not
        // animate from the previous unit's fill. With a ModifiedMaxHealth of 0 the bar shows
        // empty.
        healthBarDisplayFill = unitsStats.ModifiedMaxHealth > 0 ? unitsStats.CurrentHealth / unitsStats.ModifiedMaxHealth : 0f;
        healthBar.fillAmount = healthBarDisplayFill;
        UpdateWeaponImages();
        UpdateSkillImages();
    }

    private void UpdateUnitNameText(string localizedName)
    {
        unitName.text = localizedName;
    }

    /// <summary>
    /// Slots map in order to the first three weapons the inventory lists for this owner. A missing
    /// weapon or missing data hides both the icon and the level, while data without an icon hides
    /// only the icon and keeps the level.
    /// </summary>
    public void UpdateWeaponImages()
    {
        if (inventoryManager == null || string.IsNullOrEmpty(slotOwner)) return;

        List<WeaponController> weapons = inventoryManager.GetWeaponsByOwnerName(slotOwner);
        Image[] weaponSlots = { Weapon1, Weapon2, Weapon3 };
        TextMeshProUGUI[] weaponLevelSlots = { Weapon1Lv, Weapon2Lv, Weapon3Lv };

        for (int i = 0; i < weaponSlots.Length; i++)
        {
            if (weaponSlots[i] != null)
            {
                if (i < weapons.Count && weapons[i] != null && weapons[i].weaponData != null)
                {
                    if (weapons[i].weaponData.Icon != null)
                    {
                        weaponSlots[i].sprite = weapons[i].weaponData.Icon;
                        weaponSlots[i].enabled = true;
                    }
                    else
                    {
                        weaponSlots[i].enabled = false;
                    }
                }
                else
                {
                    weaponSlots[i].enabled = false;
                }
            }
            if (weaponLevelSlots[i] != null)
            {
                if (i < weapons.Count && weapons[i] != null && weapons[i].weaponData != null)
                {
                    weaponLevelSlots[i].text = weapons[i].weaponData.WeaponLevel.ToString();
                    weaponLevelSlots[i].enabled = true;
                }
                else
                {
                    weaponLevelSlots[i].enabled = false;
                }
            }
        }

        // The sum covers every listed weapon, including any beyond the third, and a total of 0,
        // such as no weapons, hides the text. Example: levels 2, 3 and 1 show 6.
        if (weaponLevelSumText != null)
        {
            int sum = 0;
            foreach (var weaponController in weapons)
            {
                if (weaponController != null && weaponController.weaponData != null)
                    sum += weaponController.weaponData.WeaponLevel;
            }
            if (sum > 0)
            {
                weaponLevelSumText.text = sum.ToString();
                weaponLevelSumText.enabled = true;
            }
            else
            {
                weaponLevelSumText.enabled = false;
            }
        }
    }

    /// <summary>
    /// Unlike weapons, the six skill slots read the inventory's passiveItemSlots list by index
    /// without filtering by slotOwner. Slots bound to different characters that share that
    /// inventory therefore show the same items, and slotOwner only decides whether the update runs.
    /// </summary>
    public void UpdateSkillImages()
    {
        if (inventoryManager == null || string.IsNullOrEmpty(slotOwner)) return;

        List<PassiveItem> passiveItems = inventoryManager.passiveItemSlots;
        Image[] skillSlots = { Skill1, Skill2, Skill3, Skill4, Skill5, Skill6 };
        TextMeshProUGUI[] skillLevelSlots = { Skill1Lv, Skill2Lv, Skill3Lv, Skill4Lv, Skill5Lv, Skill6Lv };

        for (int i = 0; i < skillSlots.Length; i++)
        {
            if (skillSlots[i] != null)
            {
                if (i < passiveItems.Count && passiveItems[i] != null && passiveItems[i].passiveItemData != null)
                {
                    if (passiveItems[i].passiveItemData.Icon != null)
                    {
                        skillSlots[i].sprite = passiveItems[i].passiveItemData.Icon;
                        skillSlots[i].enabled = true;
                    }
                    else
                    {
                        skillSlots[i].enabled = false;
                    }
                }
                else
                {
                    skillSlots[i].enabled = false;
                }
            }
            if (skillLevelSlots[i] != null)
            {
                if (i < passiveItems.Count && passiveItems[i] != null && passiveItems[i].passiveItemData != null)
                {
                    skillLevelSlots[i].text = passiveItems[i].passiveItemData.Level.ToString();
                    skillLevelSlots[i].enabled = true;
                }
                else
                {
                    skillLevelSlots[i].enabled = false;
                }
            }
        }
    }
}
