using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unlocks a Steam achievement when all configured shop item thresholds are met (e.g. ShopMight 3, ShopPrepare 3, ShopRevive 3).
/// Uses PlayerDataHolder shop keys (ShopMight, ShopPrepare, ShopRevive). Add more rules to unlock different achievements for different combinations.
/// Called at game start when the instance is enabled/started; optionally re-checks when shop level changes via PlayerDataHolder.OnShopChanged.
/// Attach to a scene that has PlayerDataHolder (e.g. Main Menu).
/// </summary>
public class SteamShopAchievementManager : MonoBehaviour
{
    [System.Serializable]
    public class ShopThreshold
    {
        [Tooltip("Shop item key from PlayerDataHolder (e.g. ShopMight, ShopPrepare, ShopRevive).")]
        public string shopItemKey = "";
        [Tooltip("Achievement unlocks when this item's value is >= this threshold.")]
        public int targetThreshold = 1;
    }

    [System.Serializable]
    public class ShopAchievementRule
    {
        [Tooltip("One or more shop item keys and their required minimum values. All must be met to unlock.")]
        public List<ShopThreshold> criteria = new List<ShopThreshold>();
        [Tooltip("Steam achievement API name (e.g. ACH_SHOP_MASTER). Must match Steamworks Stats & Achievements.")]
        public string achievementApiName = "";
        [Tooltip("If true, evaluate this rule. If false, skip.")]
        public bool enabled = true;
    }

    [Header("When to check")]
    [Tooltip("If true, check every time this component is enabled (e.g. when returning to menu or after shop).")]
    [SerializeField] private bool checkOnEnable = true;
    [Tooltip("If true, check once in Start().")]
    [SerializeField] private bool checkOnStart = true;
    [Tooltip("If true, subscribe to PlayerDataHolder.OnShopChanged and re-evaluate when any shop item value changes (e.g. after a purchase).")]
    [SerializeField] private bool checkWhenShopLevelChanges = true;

    [Header("Rules")]
    [Tooltip("Each rule: list of (shop item key, threshold). When ALL criteria are fulfilled, unlock the achievement.")]
    [SerializeField] private List<ShopAchievementRule> rules = new List<ShopAchievementRule>();

    private void Start()
    {
        if (checkOnStart)
            EvaluateAllRules();
    }

    private void OnEnable()
    {
        if (checkOnEnable)
            EvaluateAllRules();
        // Subscribes only if PlayerDataHolder exists when enabled; a holder created later is not
        // tracked.
        if (checkWhenShopLevelChanges && PlayerDataHolder.Instance != null)
            PlayerDataHolder.Instance.OnShopChanged += EvaluateAllRules;
    }

    private void OnDisable()
    {
        if (checkWhenShopLevelChanges && PlayerDataHolder.Instance != null)
            PlayerDataHolder.Instance.OnShopChanged -= EvaluateAllRules;
    }

    /// <summary>
    /// Re-check all rules and unlock achievements for any rule whose criteria are all met. Call at game start (done automatically on enable/start) or from other scripts.
    /// </summary>
    public void EvaluateAllRules()
    {
        if (PlayerDataHolder.Instance == null)
            return;

        foreach (ShopAchievementRule rule in rules)
        {
            if (!rule.enabled || string.IsNullOrEmpty(rule.achievementApiName))
                continue;
            // Already-unlocked achievements are skipped before the shop values are read.
            if (SteamAchievements.IsUnlocked(rule.achievementApiName))
                continue;
            // A rule with no criteria is skipped, so an empty list never unlocks its achievement.
            if (rule.criteria == null || rule.criteria.Count == 0)
                continue;

            bool allMet = true;
            foreach (ShopThreshold criterion in rule.criteria)
            {
                // A blank key fails the whole rule instead of being ignored.
                if (string.IsNullOrEmpty(criterion.shopItemKey))
                {
                    allMet = false;
                    break;
                }
                // Every threshold must be reached; for example targets 3,3,3 against values 3,2,3
                // fail on the second and stop checking.
                int value = PlayerDataHolder.Instance.GetShopItem(criterion.shopItemKey);
                if (value < criterion.targetThreshold)
                {
                    allMet = false;
                    break;
                }
            }

            if (allMet)
                SteamAchievements.Unlock(rule.achievementApiName);
        }
    }
}
