/*
 * Shows one new-weapon offer on the rogue choice screen and carries out the pick. PopulateRogueBox
 * takes a weapon pool entry and fills in the portrait, the frame color and three localized texts.
 * It also keeps the entry, so a language switch can fill the box again. A pick runs through
 * TriggerWeaponControllerCoroutine, which calls the base HandleClick and then, after an unscaled
 * delay, hands the weapon's controller prefab to FormationSpawnManager, hides the surrounding
 * panels and puts CombatManager back into Gameplay. PopulateRogueBox must run before a pick,
 * because the prefab comes from the entry.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

public class NewWeaponRogueBox : BaseRogueBoxInteraction
{
    [Header("UI Elements")]
    public Image baseImage;
    public Image characterPortrait;
    public Image centerPixel;
    public Image frameImage;
    public TextMeshProUGUI weaponName;
    public GameObject weaponPrefab;
    public TextMeshProUGUI newWeaponDescription;
    public TextMeshProUGUI newWeaponGag;

    FormationSpawnManager formationSpawnManager;

    public GameObject rogueChoice;
    public GameObject rogueInitializer;

    private RogueWeapon rogueWeapon;
    /// <summary>
    /// Nullable, so a locale change that arrives before any PopulateRogueBox call does nothing.
    /// </summary>
    private RogueWeaponPool.WeaponEntry? lastWeaponEntry;

    protected override void Awake()
    {
        base.Awake();
        formationSpawnManager = FindObjectOfType<FormationSpawnManager>();
    }

    private void Start()
    {
        var rogueChoiceManager = RogueChoiceManager.Instance;
    }

    public void PopulateRogueBox(RogueWeaponPool.WeaponEntry weaponEntry)
    {
        lastWeaponEntry = weaponEntry;
        rogueWeapon = (RogueWeapon)weaponEntry.WeaponUpgrade;
        characterPortrait.sprite = rogueWeapon.FullCharacterPortrait;
        centerPixel.sprite = rogueWeapon.CenterPixel;
        ApplyFrameColor();
        // Overwrites any prefab assigned in the Inspector; the pick coroutine adds whatever is
        // stored here.
        weaponPrefab = rogueWeapon.weaponController; // Added to spawn the prefab

        var nameTableRef = new TableReference("RogueChoiceWeapon");
        var nameEntryRef = new TableEntryReference(rogueWeapon.displayName);
        var nameLocalizedString = new LocalizedString(nameTableRef, nameEntryRef);
        // Each text is set only when its async lookup completes, so the labels can show their
        // previous text for a moment. All three entries come from the same table and are keyed by
        // strings on the weapon asset.
        nameLocalizedString.GetLocalizedStringAsync().Completed += handle => { weaponName.text = handle.Result; };

        // Localize New Description- Line 1
        var newDescTableRef = new TableReference("RogueChoiceWeapon");
        var newDescEntryRef = new TableEntryReference(rogueWeapon.newWeaponDescription);
        var newDescLocalizedString = new LocalizedString(newDescTableRef, newDescEntryRef);
        newDescLocalizedString.GetLocalizedStringAsync().Completed += handle => { newWeaponDescription.text = handle.Result; };

        var newGagTableRef = new TableReference("RogueChoiceWeapon");
        var newGagEntryRef = new TableEntryReference(rogueWeapon.newWeaponGag);
        var newGagLocalizedString = new LocalizedString(newGagTableRef, newGagEntryRef);
        newGagLocalizedString.GetLocalizedStringAsync().Completed += handle => { newWeaponGag.text = handle.Result; };
    }

    private void ApplyFrameColor()
    {
        // Accepts the color with or without a leading '#': " ff8800 " is trimmed to "ff8800" and
        // becomes "#ff8800". A string that TryParseHtmlString rejects leaves the current frame
        // color untouched.
        if (frameImage == null || rogueWeapon == null || string.IsNullOrEmpty(rogueWeapon.frameColor)) return;
        string hex = rogueWeapon.frameColor.Trim();
        if (hex.Length > 0 && hex[0] != '#') hex = "#" + hex;
        if (ColorUtility.TryParseHtmlString(hex, out Color c)) frameImage.color = c;
    }

    void LateUpdate()
    {
        // Reapplies the frame color every frame after Update, so a color written to frameImage
        // during Update or by an animation does not stay.
        if (rogueWeapon != null && frameImage != null) ApplyFrameColor();
    }

    public void InstantiateWeaponController()
    {
        TriggerWeaponControllerCoroutine(0.0f);
    }

    public IEnumerator InstantiateWeaponControllerCoroutine(float waitTime)
    {
        // A realtime wait keeps counting even when Time.timeScale is zero.
        yield return new WaitForSecondsRealtime(waitTime);

        if (formationSpawnManager != null && weaponPrefab != null)
        {
            formationSpawnManager.AddNewWeapon(weaponPrefab);
        }
        else
        {
            Debug.LogWarning("FormationSpawnManager or weaponPrefab is not set.");
        }

        if (transform.parent.parent != null)
        {
            // Hiding this ancestor also disables this box and stops its coroutines, but no yield
            // follows, so the remaining steps still run in this frame. A yield added below this
            // point would end the coroutine there.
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

    public void TriggerWeaponControllerCoroutine(float waitTime)
    {
        HandleClick();
        StartCoroutine(InstantiateWeaponControllerCoroutine(waitTime));
    }

    void OnEnable()
    {
        // Subscribed only while enabled, so a hidden box is not refilled on a language switch.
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
    protected void OnRogueBoxClicked()
    {
        HandleClick();
        TriggerWeaponControllerCoroutine(0.0f);
    }
}
