using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// When a specified string appears in player data (e.g. Fulfilled Criteria from MarkCriteriaFulfilled), unlocks a Steam achievement.
/// Use Unity Events, rogue encounters, or cutscene triggers to call MarkCriteriaFulfilled with any string—any ID you give (e.g. from your events or cutscenes) can trigger achievements here with no code changes.
/// Uses PlayerDataHolder.OnFulfilledCriteriaChanged when enabled, so achievements unlock as soon as the criteria is fulfilled. Optional: check on enable and/or Start.
/// One or more rules: (value to match, achievement API name).
/// Attach to any GameObject that exists early.
/// </summary>
public class SteamAchievementStoryTrigger : MonoBehaviour
{
    [System.Serializable]
    public class TriggerRule
    {
        [Tooltip("String to look for (e.g. criteria ID). Exact = list contains this; Contains = any entry contains this.")]
        public string stringToMatch = "";
        [Tooltip("Steam achievement API name (e.g. ACH_FIRST_WIN). Must match Steamworks Stats & Achievements.")]
        public string achievementApiName = "";
        [Tooltip("If true, only unlock when this rule matches. If false, this rule is skipped.")]
        public bool enabled = true;
    }

    [Header("Data source")]
    [Tooltip("Which list(s) in PlayerDataHolder to check. Fulfilled Criteria = criteria IDs from MarkCriteriaFulfilled.")]
    [SerializeField] private DataSource dataSource = DataSource.FulfilledCriteriaOnly;
    public enum DataSource
    {
        FulfilledCriteriaOnly = 0,
        StoryOnly = 1,
        ProgressOnly = 2,
        StoryAndProgress = 3
    }

    [Header("Match mode")]
    [Tooltip("Exact = list contains the string as an entry. Contains = any entry contains the string.")]
    [SerializeField] private MatchMode matchMode = MatchMode.Exact;
    public enum MatchMode
    {
        Exact = 0,
        Contains = 1
    }

    [Header("When to check")]
    [Tooltip("If true, check every time this component is enabled (e.g. when returning to menu).")]
    [SerializeField] private bool checkOnEnable = true;
    [Tooltip("If true, check once in Start().")]
    [SerializeField] private bool checkOnStart = true;
    [Tooltip("If true (default), subscribe to PlayerDataHolder and re-check whenever fulfilled criteria change or a save is loaded.")]
    [SerializeField] private bool trackDynamically = true;

    [Header("Rules")]
    [Tooltip("For each rule: if Fulfilled Criteria (or chosen list) contains the string, unlock the achievement.")]
    [SerializeField] private List<TriggerRule> rules = new List<TriggerRule>();

    /// <summary>
    /// With both checkOnEnable and checkOnStart on, rules are evaluated twice on the first frame;
    /// the unlocked check makes the second pass a no-op.
    /// </summary>
    private void Start()
    {
        if (checkOnStart)
            EvaluateAllRules();
    }

    private void OnEnable()
    {
        if (checkOnEnable)
            EvaluateAllRules();
        // Subscribes only if PlayerDataHolder already exists at enable time; if it is created
        // later, this component never hears about changes until it is enabled again.
        if (trackDynamically && PlayerDataHolder.Instance != null)
            PlayerDataHolder.Instance.OnFulfilledCriteriaChanged += EvaluateAllRules;
    }

    private void OnDisable()
    {
        // Unsubscribe mirrors OnEnable; the flag should not change while enabled, or the handler
        // can be left attached.
        if (trackDynamically && PlayerDataHolder.Instance != null)
            PlayerDataHolder.Instance.OnFulfilledCriteriaChanged -= EvaluateAllRules;
    }

    /// <summary>
    /// Call from other scripts (e.g. after save load or criteria change) to re-check all rules and unlock if matched.
    /// </summary>
    public void EvaluateAllRules()
    {
        if (PlayerDataHolder.Instance == null)
            return;

        // Only the list the chosen source needs is read; the others stay empty so the later match
        // sees nothing in them.
        List<string> fulfilledCriteria = dataSource == DataSource.FulfilledCriteriaOnly
            ? PlayerDataHolder.Instance.GetFulfilledCriteria()
            : new List<string>();
        // FulfilledCriteriaOnly and ProgressOnly never read story progress, so story is empty for
        // both.
        List<string> story = (dataSource == DataSource.ProgressOnly || dataSource == DataSource.FulfilledCriteriaOnly)
            ? new List<string>()
            : PlayerDataHolder.Instance.GetStoryProgress();
        // Progress is read only for ProgressOnly and StoryAndProgress.
        List<string> progress = (dataSource == DataSource.StoryOnly || dataSource == DataSource.FulfilledCriteriaOnly)
            ? new List<string>()
            : PlayerDataHolder.Instance.GetProgress();

        foreach (TriggerRule rule in rules)
        {
            // A rule with no API name is ignored, whatever its match string.
            if (!rule.enabled || string.IsNullOrEmpty(rule.achievementApiName))
                continue;
            // Rules whose achievement is already unlocked are skipped before any matching, so
            // re-running this on every change does not unlock twice.
            if (SteamAchievements.IsUnlocked(rule.achievementApiName))
                continue;

            string toMatch = rule.stringToMatch;
            bool matched = MatchFound(toMatch, fulfilledCriteria, story, progress);
            if (matched)
                SteamAchievements.Unlock(rule.achievementApiName);
        }
    }

    private bool MatchFound(string toMatch, List<string> fulfilledCriteria, List<string> story, List<string> progress)
    {
        bool CheckList(List<string> list)
        {
            if (list == null) return false;
            foreach (string entry in list)
            {
                // Null or empty entries are skipped, so they never match in either mode.
                if (string.IsNullOrEmpty(entry)) continue;
                // Exact mode compares case-sensitively, while Contains mode ignores case.
                if (matchMode == MatchMode.Exact && entry == toMatch) return true;
                if (matchMode == MatchMode.Contains && entry.IndexOf(toMatch, System.StringComparison.OrdinalIgnoreCase) >= 0) return true;
            }
            return false;
        }

        // An empty match string never matches; without this check Contains mode would match any
        // non-empty entry, since every string contains the empty string.
        if (string.IsNullOrEmpty(toMatch))
            return false;

        switch (dataSource)
        {
            case DataSource.FulfilledCriteriaOnly:
                return CheckList(fulfilledCriteria);
            case DataSource.StoryOnly:
                return CheckList(story);
            case DataSource.ProgressOnly:
                return CheckList(progress);
            case DataSource.StoryAndProgress:
                return CheckList(story) || CheckList(progress);
            default:
                return false;
        }
    }
}
