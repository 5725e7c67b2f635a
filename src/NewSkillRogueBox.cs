/*
 * Fills a passive-skill choice card from a RogueSkill asset and, when the card is chosen, spawns
 * its skill controller and closes the choice screen. PopulateRogueBox stores the entry, sets the
 * portraits and associate icons, and builds the description by putting BaseStats text into a
 * localized string. A locale change replays PopulateRogueBox from the stored entry. Choosing goes
 * through TriggerSkillPrefabCoroutine, which first calls the base HandleClick to lock the card,
 * then waits in real time, passes skillPrefab to FormationSpawnManager, hides two ancestor objects
 * and returns CombatManager to Gameplay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using Rewired;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;

/// <summary>
/// Rogue box for new skill choices - handles layer-based passive item selection
/// Inherits from BaseRogueBoxInteraction for consistent state locking behavior
/// </summary>
public class NewSkillRogueBox : BaseRogueBoxInteraction
{
    [Header("UI Elements")]
    public Image baseImage;
    public Image characterPortrait;
    public Image centerPixel;
    public TextMeshProUGUI skillName;
    public GameObject skillPrefab;
    public TextMeshProUGUI newSkillDescription;
    public Image associate1;
    public Image associate2;

    private FormationSpawnManager formationSpawnManager;

    public GameObject rogueChoice;
    public GameObject rogueInitializer;

    private RogueSkill rogueSkill;

    // Store last entry to allow refreshing text when locale changes
    private RogueSkillPool.SkillEntry? lastSkillEntry = null;

    /// <summary>
    /// The handler is added in Awake and removed only here, so the text refreshes even while the
    /// card is inactive.
    /// </summary>
    private void OnDestroy()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }

    protected override void Awake()
    {
        base.Awake();
        formationSpawnManager = FindObjectOfType<FormationSpawnManager>();
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    private void Start()
    {
        // Get reference to RogueChoiceManager
        var rogueChoiceManager = RogueChoiceManager.Instance;
    }
    
    public void PopulateRogueBox(RogueSkillPool.SkillEntry skillEntry)
    {
        Debug.Log("[NewSkillRogueBox] PopulateRogueBox entered");
        // Store for locale refresh
        lastSkillEntry = skillEntry;

        // This is a direct cast, so an entry whose SkillUpgrade is not a RogueSkill throws here
        // instead of being skipped.
        rogueSkill = (RogueSkill)skillEntry.SkillUpgrade;

        characterPortrait.sprite = rogueSkill.FullCharacterPortrait;
        centerPixel.sprite = rogueSkill.CenterPixel;
        new LocalizedString("RoguePassive", rogueSkill.displayName).GetLocalizedStringAsync()
            .Completed += handle =>
            {
                skillName.text = handle.Result;
            };

        // Overwrites any value set in the inspector; InstantiateSkillPrefabCoroutine spawns
        // whatever is stored here.
        skillPrefab = rogueSkill.skillController;
        
        // Dynamic description from BaseStats
        float levelModifier = rogueSkill.GetLevelModifier(1);
        // The dashes stay in the text when BaseStats.instance is missing, so the description still
        // renders.
        string statToInject = "—";
        string value1ToInject = "—";

        if (BaseStats.instance != null)
        {
            // Plain name (with dynamic Culture replacement)
            statToInject = BaseStats.instance.GetStatDisplayValueWithModifier(rogueSkill.associatedStat, levelModifier);
            // Current value in blue (with modifier)
            value1ToInject = BaseStats.instance.GetStatTotalFormattedWithBlue(rogueSkill.associatedStat, levelModifier);
        }
        
        // Fallback if statToInject is still empty
        if (string.IsNullOrEmpty(statToInject))
        {
            statToInject = "—";
        }

        // Supports up to 2 placeholders: {0} = plain, {1} = current value with modifier
        new LocalizedString("RoguePassive", rogueSkill.newSkillDescription).GetLocalizedStringAsync(statToInject, value1ToInject)
            .Completed += handle =>
            {
                // Defensive replacement to ensure {0} and {1} are processed
                string result = handle.Result ?? "";
                // Replaces any placeholders the formatter left in the text. For example, a raw
                // "Raises {0} to {1}" becomes "Raises — to —" when BaseStats is missing, and a
                // null result becomes empty text first.
                if (result.IndexOf("{0}", System.StringComparison.Ordinal) >= 0)
                {
                    result = result.Replace("{0}", statToInject);
                }
                if (result.IndexOf("{1}", System.StringComparison.Ordinal) >= 0)
                {
                    result = result.Replace("{1}", value1ToInject);
                }
                newSkillDescription.text = result;
            };

        // The icon is hidden when the asset has none, so a sprite from an earlier populate does
        // not stay visible.
        if (rogueSkill.associate1 != null)
        {
            associate1.sprite = rogueSkill.associate1;
            associate1.gameObject.SetActive(true);
        }
        else
        {
            associate1.gameObject.SetActive(false);
        }

        if (rogueSkill.associate2 != null)
        {
            associate2.sprite = rogueSkill.associate2;
            associate2.gameObject.SetActive(true);
        }
        else
        {
            associate2.gameObject.SetActive(false);
        }
    }

    public void InstantiateSkillPrefab()
    {
        TriggerSkillPrefabCoroutine(0f);
    }

    public IEnumerator InstantiateSkillPrefabCoroutine(float waitTime)
    {
        yield return new WaitForSecondsRealtime(waitTime);

        // If spawning is skipped, the screen still closes and gameplay still resumes.
        if (formationSpawnManager != null && skillPrefab != null)
        {
            formationSpawnManager.SpawnPassiveItem(skillPrefab);
        }
        else
        {
            Debug.LogWarning("FormationSpawnManager or weaponPrefab is not set.");
        }

        // Deactivates the grandparent and, if it exists, the great-grandparent.
        if (transform.parent.parent != null)
        {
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

    public void TriggerSkillPrefabCoroutine(float waitTime)
    {
        // Locks the card before the wait starts, so hover and press input is ignored during the
        // delay; when lockStateAfterClick is off, HandleClick only logs.
        HandleClick();
        StartCoroutine(InstantiateSkillPrefabCoroutine(waitTime));
    }

    private void OnLocaleChanged(Locale locale)
    {
        // Refresh texts with new locale, using stored last entry
        if (lastSkillEntry.HasValue)
        {
            // Repeats the whole populate, including the BaseStats lookups, so the injected values
            // are also recomputed.
            PopulateRogueBox(lastSkillEntry.Value);
        }
    }

    // Handles clicks on the rogue box
    protected void OnRogueBoxClicked()
    {
        // Once this call locks the card, the HandleClick call inside TriggerSkillPrefabCoroutine
        // finds isStateLocked set and does not lock again.
        HandleClick(); // This will lock the state
        TriggerSkillPrefabCoroutine(0f);
    }
}
