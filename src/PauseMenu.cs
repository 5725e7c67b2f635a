/*
 * Shows one party member in a pause-menu slot: portrait, localized name, and up to three weapon
 * icons with levels. The slot gets its unit in one of two ways. It can search for itself, by
 * finding a scene object named after selectedPosition and reading the Player-tagged child's
 * UnitsStats, or PauseMenuController can push stats in through UpdateSlotDataFromController.
 * UpdateSlotData takes the character's internal name as slotOwner, which serves as the
 * localization key and as the owner key for InventoryManager. A version counter stops late name
 * lookups from overwriting a newer unit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Localization;
using TMPro;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Internal name of the unit on display. It is empty until UpdateSlotData runs, and
    /// UpdateWeaponImages refuses to run without it.
    /// </summary>
    [SerializeField] private string slotOwner;
    [Header("Position Settings")]
    [SerializeField] private PositionSlot selectedPosition;

    public GameObject Position;

    private UnitsStats unitsStats;

    public Image UIPortrait;

    public TextMeshProUGUI unitName;

    public Image Weapon1;
    public TextMeshProUGUI Weapon1Lv;

    public Image Weapon2;
    public TextMeshProUGUI Weapon2Lv;

    public Image Weapon3;
    public TextMeshProUGUI Weapon3Lv;

    private InventoryManager inventoryManager;
    private bool isInitialized = false;
    /// <summary>
    /// Set by UpdateSlotDataFromController so the OnEnable caused by the controller activating this
    /// slot does not replace the pushed stats with a fresh search of Position.
    /// </summary>
    private bool skipNextOnEnableRefresh;

    public UnitsStats GetUnitsStats()
    {
        return unitsStats;
    }

    private void FindPositionObject()
    {
        // The enum value's name must match a scene object's name exactly, and GameObject.Find
        // returns only active objects.
        string positionName = selectedPosition.ToString();
        Position = GameObject.Find(positionName);

        if (Position == null)
        {
            Debug.LogError($"Position object '{positionName}' not found in the scene! Make sure an object with this exact name exists.");
            return;
        }

        Debug.Log($"Successfully found position object: {positionName}");
    }

    void Start()
    {
        FindPositionObject();
        InitializeInventoryManager();
        InitializeMenuData();
    }

    void OnEnable()
    {
        // The flag is consumed here, so only the one enable right after a controller push is
        // skipped.
        if (skipNextOnEnableRefresh)
        {
            skipNextOnEnableRefresh = false;
            return;
        }

        // Start and OnEnable both run the full setup until a search succeeds. After that, enables
        // only refresh, and they re-find Position only if it was lost.
        if (!isInitialized)
        {
            FindPositionObject();
            InitializeInventoryManager();
            InitializeMenuData();
        }
        else
        {
            if (Position == null)
            {
                FindPositionObject();
            }
            UpdateMenuData();
        }
    }

    public void UpdateSlotDataFromController(UnitsStats stats)
    {
        // The flag must be set before the caller activates this slot, because activation is what
        // triggers OnEnable.
        skipNextOnEnableRefresh = true;
        UpdateSlotData(stats);
    }

    private void InitializeInventoryManager()
    {
        if (inventoryManager == null)
        {
            inventoryManager = FindObjectOfType<InventoryManager>();
            if (inventoryManager == null)
            {
                Debug.LogError("InventoryManager not found in the scene! Please ensure it's present and active.");
                return;
            }
        }
    }

    private void InitializeMenuData()
    {
        if (FindAndUpdatePlayerData())
        {
            isInitialized = true;
        }
        else
        {
            Debug.LogError("Failed to initialize menu data. Player not found or UnitsStats component missing.");
        }
    }

    private void UpdateMenuData()
    {
        FindAndUpdatePlayerData();
    }

    private bool FindAndUpdatePlayerData()
    {
        // Only direct children of Position are searched, and the first Player-tagged one decides
        // the result. If that child lacks UnitsStats, the search returns false without trying
        // later children.
        foreach (Transform child in Position.transform)
        {
            if (child.CompareTag("Player"))
            {
                unitsStats = child.GetComponent<UnitsStats>();
                if (unitsStats != null)
                {
                    UpdateSlotData(unitsStats);
                    return true; // Player data found, no need to search further
                }
                else
                {
                    Debug.LogError("Player tagged object does not have a UnitsStats component.");
                    return false;
                }
            }
        }
        return false; // No Player found
    }

    public void UpdateSlotData(UnitsStats unitsStats)
    {
        if (inventoryManager == null)
        {
            InitializeInventoryManager();
        }

        // InternalName serves two roles: it is the localization entry key set below, and it is the
        // owner key used later for the weapon lookup.
        slotOwner = unitsStats.characterData.InternalName;

        // UIPortrait은 Sprite를 바로 사용하므로 그대로
        UIPortrait.sprite = unitsStats.characterData.CharacterPortraitUI;

        // 이전 핸들러 해제
        if (isSubscribedToStringChanged)
        {
            localizedCharacterName.StringChanged -= UpdateUnitNameText;
            isSubscribedToStringChanged = false;
        }

        // LocalizedString 준비
        localizedCharacterName.TableEntryReference = slotOwner; // 바로 문자열 키로 대체 가능

        // 실시간 변환 핸들러 등록
        localizedCharacterName.StringChanged += UpdateUnitNameText;
        // Unsubscribing before subscribing keeps exactly one UpdateUnitNameText handler attached,
        // however many times the slot is refreshed. The flag lets OnDestroy and the next refresh
        // unsubscribe only when a handler is actually attached.
        isSubscribedToStringChanged = true;

        // 최초 텍스트 수신
        int thisVersion = ++slotDataVersion; // 현재 버전 번호 증가 & 저장

        // Example: the slot is refreshed for unit A (version 1) and then unit B (version 2) before
        // A's lookup returns. A's callback sees 1 ≠ 2 and leaves B's name in place.
        localizedCharacterName.GetLocalizedStringAsync().Completed += handle =>
        {
            // 아직 내가 유효할 때만 텍스트 갱신
            if (thisVersion == slotDataVersion && unitName != null)
            {
                unitName.text = handle.Result;
            }
        };

        Debug.Log("Display Name has been Updated (localized) to " + slotOwner);

        // 무기 이미지 처리
        UpdateWeaponImages();
    }

    void UpdateUnitNameText(string localizedName)
    {
        unitName.text = localizedName;
    }


    /// <summary>
    /// Weapon i in the owner's list drives Weapon{i+1}, so at most the first three weapons are
    /// shown. A slot and its parent panel are hidden when the list is too short, the entry or its
    /// data is null, or the weapon has no icon.
    /// </summary>
    public void UpdateWeaponImages()
    {
        if (inventoryManager == null)
        {
            Debug.LogError("UpdateWeaponImages: InventoryManager is null. Make sure it's properly referenced.");
            DisableUI();
            return;
        }

        if (string.IsNullOrEmpty(slotOwner))
        {
            Debug.LogError("UpdateWeaponImages: slotOwner is null or empty. Check if it's being set correctly.");
            DisableUI();
            return;
        }

        var weaponSlots = inventoryManager.GetWeaponsByOwnerName(slotOwner);

        Image[] weaponImages = { Weapon1, Weapon2, Weapon3 };
        TextMeshProUGUI[] weaponLevels = { Weapon1Lv, Weapon2Lv, Weapon3Lv };

        for (int i = 0; i < weaponImages.Length; i++)
        {
            // A slot missing either its image or its level text is left untouched rather than
            // partly updated.
            if (weaponImages[i] == null || weaponLevels[i] == null)
            {
                continue;
            }

            if (i < weaponSlots.Count && weaponSlots[i] != null && weaponSlots[i].weaponData != null)
            {
                if (weaponSlots[i].weaponData.Icon != null)
                {
                    weaponImages[i].sprite = weaponSlots[i].weaponData.Icon;
                    weaponImages[i].enabled = true;
                    weaponLevels[i].text = weaponSlots[i].weaponData.WeaponLevel.ToString();
                    weaponLevels[i].enabled = true;

                    // Activate the parent panel if it exists
                    if (weaponImages[i].transform.parent != null)
                    {
                        weaponImages[i].transform.parent.gameObject.SetActive(true);
                    }
                }
                else
                {
                    weaponImages[i].enabled = false;
                    weaponLevels[i].enabled = false;
                    if (weaponImages[i].transform.parent != null)
                    {
                        weaponImages[i].transform.parent.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                weaponImages[i].enabled = false;
                weaponLevels[i].enabled = false;
                if (weaponImages[i].transform.parent != null)
                {
                    weaponImages[i].transform.parent.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The portrait and name objects are hidden directly, and the weapon slots are hidden through
    /// their parent panels.
    /// </summary>
    private void DisableUI()
    {
        if (UIPortrait != null) UIPortrait.gameObject.SetActive(false);
        if (unitName != null) unitName.gameObject.SetActive(false);
        if (Weapon1 != null && Weapon1.transform.parent != null) Weapon1.transform.parent.gameObject.SetActive(false);
        if (Weapon2 != null && Weapon2.transform.parent != null) Weapon2.transform.parent.gameObject.SetActive(false);
        if (Weapon3 != null && Weapon3.transform.parent != null) Weapon3.transform.parent.gameObject.SetActive(false);
    }

    
    /// <summary>
    /// The table is fixed. The entry key is overwritten with slotOwner on every UpdateSlotData
    /// call.
    /// </summary>
    private LocalizedString localizedCharacterName = new LocalizedString
    {
        TableReference = "Characters_base",
        TableEntryReference = "default_key"
    };

    private bool isSubscribedToStringChanged = false;

    /// <summary>
    /// Only equality with a captured value matters here; the number itself is never shown or used
    /// as a count.
    /// </summary>
    private int slotDataVersion = 0;

    /// <summary>
    /// Detaches the handler so the LocalizedString no longer calls into this component after it is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (isSubscribedToStringChanged)
        {
            localizedCharacterName.StringChanged -= UpdateUnitNameText;
            isSubscribedToStringChanged = false;
        }
    }

}
