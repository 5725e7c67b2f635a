/*
 * Shows one passive-skill upgrade offer and applies it when picked. PopulateRogueBox reads the
 * skill's current level from RogueChoiceManager.ChosenRogue and shows the step to the next level.
 * It also fills a localized description with the BaseStats value for that next level. The entry is
 * kept and the box is refilled whenever the selected locale changes; this subscription lasts from
 * Awake to OnDestroy, so it also fires while the box is inactive. A pick calls the base
 * HandleClick and then, after an unscaled delay, asks FormationSpawnManager to level up the
 * passive by its system name, hides the panels and resumes Gameplay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

public class SkillUpRogueBox : BaseRogueBoxInteraction
{
    [Header("UI Elements")]
    public Image baseImage;
    public Image characterPortrait;
    public Image centerPixel;
    public TextMeshProUGUI skillName;
    public TextMeshProUGUI skillLevel;
    public TextMeshProUGUI description;

    public Image associate1;
    public Image associate2;

    FormationSpawnManager formationSpawnManager;
    RogueChoiceManager rogueChoiceManager;

    public GameObject rogueChoice;
    public GameObject rogueInitializer;
    private RogueSkill rogueSkill;
    private RogueSkillPool.SkillEntry? lastSkillEntry;

    private void OnDestroy()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }
    protected override void Awake()
    {
        base.Awake();
        // Looked up in Awake, which runs inside Instantiate, so PopulateRogueBox right after sees
        // the manager and shows the skill's current level.
        rogueChoiceManager = RogueChoiceManager.Instance;
        formationSpawnManager = FindObjectOfType<FormationSpawnManager>();
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    public void PopulateRogueBox(RogueSkillPool.SkillEntry skillEntry)
    {
        Debug.Log("[SkillUpRogueBox] PopulateRogueBox entered");

        lastSkillEntry = skillEntry;

        rogueSkill = (RogueSkill)skillEntry.SkillUpgrade;
        characterPortrait.sprite = rogueSkill.FullCharacterPortrait;
        centerPixel.sprite = rogueSkill.CenterPixel;

        // Localize Skill Name
        var nameTableRef = new TableReference("RoguePassive");
        var nameEntryRef = new TableEntryReference(rogueSkill.displayName);
        var nameLocalizedString = new LocalizedString(nameTableRef, nameEntryRef);
        // The name is set only when the async lookup completes, so the previous text can show
        // briefly.
        nameLocalizedString.GetLocalizedStringAsync().Completed += handle => { skillName.text = handle.Result; };

        // Set skill level display
        int currentLevel = CalculateCurrentSkillLevel(rogueSkill.upgradeId);
        int upcomingLevel = currentLevel + 1;

        var upcomingDetail = rogueSkill.GetLevelDetailById(upcomingLevel);
        skillLevel.text = upcomingLevel >= 5
            ? $"Level {currentLevel} > MAX"
            : $"Level {currentLevel} > {upcomingLevel}";

        // Localize description line 1 with actual value(s) from BaseStats instance
        float modifier = rogueSkill.GetLevelModifier(upcomingLevel);
        string statToInject = "—";
        string value1ToInject = "—";
        if (BaseStats.instance != null)
        {
            statToInject = BaseStats.instance.GetStatDisplayValueWithModifier(rogueSkill.associatedStat, modifier);
            value1ToInject = BaseStats.instance.GetStatTotalFormattedWithBlue(rogueSkill.associatedStat, modifier);
        }
        // Only the first value gets a dash fallback for an empty result; value1ToInject is passed
        // on exactly as returned.
        string s0 = string.IsNullOrEmpty(statToInject) ? "—" : statToInject;

        // With no detail for the upcoming level, the description is blanked, while the name,
        // portrait and level label above are still set.
        if (upcomingDetail == null)
        {
            description.text = "";
        }
        else
        {
            var descTableRef = new TableReference("RoguePassive");
            var descEntryRef = new TableEntryReference(upcomingDetail.description);
            var descLocalizedString = new LocalizedString(descTableRef, descEntryRef);
            descLocalizedString.GetLocalizedStringAsync(s0, value1ToInject).Completed += handle =>
            {
                // The values are passed to the lookup and also substituted by hand below, so any
                // literal {0} or {1} left in the returned text still shows the numbers. A null
                // result becomes empty text.
                string result = handle.Result ?? "";
                // Replace any remaining {0} and {1} placeholders manually
                if (result.IndexOf("{0}", System.StringComparison.Ordinal) >= 0)
                    result = result.Replace("{0}", s0);
                if (result.IndexOf("{1}", System.StringComparison.Ordinal) >= 0)
                    result = result.Replace("{1}", value1ToInject);
                description.text = result;
            };
        }

        // Load associate images if assigned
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

    private int CalculateCurrentSkillLevel(string upgradeId)
    {
        // Returns 0 when the manager, its dictionary or the key is missing, so the box then shows
        // the skill as starting from level 0.
        if (rogueChoiceManager == null || rogueChoiceManager.ChosenRogue == null)
        {
            return 0;
        }

        return rogueChoiceManager.ChosenRogue.TryGetValue(upgradeId, out int level) ? level : 0;
    }

    public void UpdateSkillPrefab()
    {
        TriggerSkillUpdateCoroutine(0.0f);
    }

    public IEnumerator UpdateSkillPrefabCoroutine(float waitTime)
    {
        // Reads rogueSkill below, so PopulateRogueBox must have run first; the delay uses unscaled
        // time.
        yield return new WaitForSecondsRealtime(waitTime);
        Debug.Log("Attempt to update skill");
        if (formationSpawnManager != null)
        {
            Debug.Log("formationSpawnManager.LevelUpPassiveItem " + rogueSkill.systemName);
            formationSpawnManager.LevelUpPassiveItem(rogueSkill.systemName); // 💡 call to update it
        }
        else
        {
            Debug.LogWarning("FormationSpawnManager or weaponPrefab is not set.");
        }


        if (transform.parent.parent != null)
        {
            // Deactivating this ancestor disables this box and stops its coroutines, yet the rest
            // of this step still runs because no yield follows.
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


    public void TriggerSkillUpdateCoroutine(float waitTime)
    {
        HandleClick();
        StartCoroutine(UpdateSkillPrefabCoroutine(waitTime));
    }

    private void OnLocaleChanged(Locale locale)
    {
        if (lastSkillEntry != null)
        {
            PopulateRogueBox(lastSkillEntry.Value);
        }
    }


    protected void OnRogueBoxClicked()
    {
        HandleClick();
        TriggerSkillUpdateCoroutine(0.0f);
    }
}
