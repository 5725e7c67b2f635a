/*
 * Shows an upgrade offer for a weapon that is already owned and applies it when picked.
 * PopulateRogueBox fills in the portrait, frame color and localized name, and picks the main label
 * text by upgrade id. It then reads the current level from RogueChoiceManager.ChosenRogue and
 * shows the two localized description lines for the next level. The system name copied from the
 * weapon is what a pick later passes to FormationSpawnManager.LevelUpWeapon. That call comes after
 * the base HandleClick and an unscaled delay, and before the panels are hidden and CombatManager
 * returns to Gameplay. The entry is kept, so a locale change while the box is enabled fills it
 * again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Localization;
using UnityEngine.Localization.Components;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

public class WeaponUpRogueBox : BaseRogueBoxInteraction
{
    [Header("UI Elements")]
    public Image baseImage;
    public Image characterPortrait;
    public Image centerPixel;
    public Image frameImage;
    public TextMeshProUGUI weaponName;
    public TextMeshProUGUI weaponLevel; // Ref Lvl x > y
    public TextMeshProUGUI description1;
    public TextMeshProUGUI description2;

    /// <summary>
    /// Table and entry keys for MainLabel; whichever key applies, if it is empty, the label keeps
    /// its current text.
    /// </summary>
    [SerializeField] private string mainLabelStringTable = "RogueChoiceWeapon";
    [SerializeField] private string mainLabelEntryKeyWhenUpgradeIdEndsWith01 = "";
    [SerializeField] private string mainLabelEntryKeyOtherwise = "";
    [Header("Main label (LocalizeStringEvent on same GameObject as Main Label)")]
    public TextMeshProUGUI MainLabel;

    /// <summary>
    /// Overwritten by PopulateRogueBox, so an Inspector value reaches LevelUpWeapon only if the box
    /// was never filled.
    /// </summary>
    public string systemName; // Optional

    FormationSpawnManager formationSpawnManager;
    RogueChoiceManager rogueChoiceManager;

    public GameObject rogueChoice;
    public GameObject rogueInitializer;

    private RogueWeapon rogueWeapon;
    private RogueWeaponPool.WeaponEntry? lastWeaponEntry;

    protected override void Awake()
    {
        base.Awake();
        formationSpawnManager = FindObjectOfType<FormationSpawnManager>();
        rogueChoiceManager = RogueChoiceManager.Instance;
    }

    void Start()
    {
    }

    public void PopulateRogueBox(RogueWeaponPool.WeaponEntry weaponEntry)
    {
        lastWeaponEntry = weaponEntry;
        rogueWeapon = (RogueWeapon)weaponEntry.WeaponUpgrade;
        characterPortrait.sprite = rogueWeapon.FullCharacterPortrait;
        centerPixel.sprite = rogueWeapon.CenterPixel;
        ApplyFrameColor();

        var nameTableRef = new TableReference("RogueChoiceWeapon");
        var nameEntryRef = new TableEntryReference(rogueWeapon.displayName);
        var nameLocalizedString = new LocalizedString(nameTableRef, nameEntryRef);
        // The name is set only when the async lookup completes.
        nameLocalizedString.GetLocalizedStringAsync().Completed += handle => { weaponName.text = handle.Result; };
        systemName = rogueWeapon.systemName;
        ApplyMainLabelLocalization();
        int currentLevel = CalculateCurrentWeaponLevel(rogueWeapon.upgradeId);
        int upcomingLevel = currentLevel + 1;

        WeaponLevelDetail upcomingDetail = rogueWeapon.GetLevelDetailById(upcomingLevel);
        // Example: current 4 gives "Level 4 > 5"; current 5 gives upcoming 6 and "Level 5 > MAX".
        // The level-6 detail is still looked up, and if it is null both descriptions are cleared
        // below.
        weaponLevel.text = upcomingLevel >= 6
            ? $"Level {currentLevel} > MAX"
            : $"Level {currentLevel} > {upcomingLevel}";

        if (upcomingDetail == null)
        {
            description1.text = "";
            description2.text = "";
            // Returning here skips only the description lookups; everything above is already set.
            return;
        }

        var desc1TableRef = new TableReference("RogueChoiceWeapon");
        var desc1EntryRef = new TableEntryReference(upcomingDetail.description1);
        var desc1LocalizedString = new LocalizedString(desc1TableRef, desc1EntryRef);
        // Both lines come from the same table, and each is filled on its own when its lookup
        // completes.
        desc1LocalizedString.GetLocalizedStringAsync().Completed += handle => { description1.text = handle.Result; };

        var desc2TableRef = new TableReference("RogueChoiceWeapon");
        var desc2EntryRef = new TableEntryReference(upcomingDetail.description2);
        var desc2LocalizedString = new LocalizedString(desc2TableRef, desc2EntryRef);
        desc2LocalizedString.GetLocalizedStringAsync().Completed += handle => { description2.text = handle.Result; };
    }

    private void ApplyMainLabelLocalization()
    {
        // Each missing piece (the label, the table name, a LocalizeStringEvent on the label's
        // GameObject, or the chosen key) ends the method quietly and leaves the label as it was.
        if (MainLabel == null || string.IsNullOrEmpty(mainLabelStringTable))
            return;

        var localizeEvent = MainLabel.GetComponent<LocalizeStringEvent>();
        if (localizeEvent == null)
            return;

        // Example: upgradeId "blade01" ends with "01" and selects the first key; "blade02" or an
        // empty id selects the other one.
        string entryKey = !string.IsNullOrEmpty(rogueWeapon.upgradeId) && rogueWeapon.upgradeId.EndsWith("01")
            ? mainLabelEntryKeyWhenUpgradeIdEndsWith01
            : mainLabelEntryKeyOtherwise;

        if (string.IsNullOrEmpty(entryKey))
            return;

        // Swapping the StringReference and calling RefreshString makes the label show the new
        // entry right away.
        localizeEvent.StringReference = new LocalizedString(
            new TableReference(mainLabelStringTable),
            new TableEntryReference(entryKey));
        localizeEvent.RefreshString();
    }

    private void ApplyFrameColor()
    {
        if (frameImage == null || rogueWeapon == null || string.IsNullOrEmpty(rogueWeapon.frameColor)) return;
        string hex = rogueWeapon.frameColor.Trim();
        // A missing '#' is added, so "ff8800" becomes "#ff8800"; a string that fails to parse
        // keeps the old color.
        if (hex.Length > 0 && hex[0] != '#') hex = "#" + hex;
        if (ColorUtility.TryParseHtmlString(hex, out Color c)) frameImage.color = c;
    }

    void LateUpdate()
    {
        // Runs after Update every frame, so the weapon's frame color replaces any color set on
        // frameImage earlier in the frame.
        if (rogueWeapon != null && frameImage != null) ApplyFrameColor();
    }

    private int CalculateCurrentWeaponLevel(string upgradeId)
    {
        // A missing manager, dictionary or key counts as level 0.
        if (rogueChoiceManager == null || rogueChoiceManager.ChosenRogue == null)
        {
            return 0;
        }

        return rogueChoiceManager.ChosenRogue.TryGetValue(upgradeId, out int level) ? level : 0;
    }

    public IEnumerator UpdateWeaponController(float waitTime)
    {
        // The wait uses unscaled time, and the level-up is addressed by systemName rather than by
        // the weapon asset.
        yield return new WaitForSecondsRealtime(waitTime);
        if (formationSpawnManager != null)
        {
            formationSpawnManager.LevelUpWeapon(systemName); // 💡 call to update it
        }
        else
        {
            Debug.LogWarning("FormationSpawnManager or weaponPrefab is not set.");
        }


        if (transform.parent.parent != null)
        {
            // Disabling this ancestor also disables the box, which fires OnDisable and stops its
            // coroutines. With no later yield, the state change below still runs.
            transform.parent.parent.gameObject.SetActive(false);

            if (transform.parent.parent.parent != null)
            {
                transform.parent.parent.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            Debug.LogWarning("Parent or Grandparent object is not set.");
        }

        // Change the game state to Gameplay
        CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);

    }

    void OnEnable()
    {
        // Subscribed only while enabled, so a disabled box is not refilled on a language switch.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    void OnDisable()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }

    void OnLocaleChanged(Locale locale)
    {
        if (lastWeaponEntry != null)
        {
            PopulateRogueBox(lastWeaponEntry.Value);
        }
    }


    public void TriggerWeaponControllerCoroutine(float waitTime)
    {
        HandleClick();
        StartCoroutine(UpdateWeaponController(waitTime));
    }

    protected void OnRogueBoxClicked()
    {
        HandleClick();
        TriggerWeaponControllerCoroutine(0.0f);
    }
}
