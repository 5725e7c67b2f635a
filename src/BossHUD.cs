/*
 * Drives a single health bar and name label for one or more bosses at once. Bosses are added
 * through UpdateBoss and removed through RemoveBoss, and each is stored with a contribution ratio.
 * Every frame, Update combines the bosses' health percentages as a weighted average, and the bar's
 * fill eases toward it. Adding or removing a boss restarts a short transition that blends the bar
 * toward a single-boss or multi-boss color and can flash it. The label shows the first registered
 * boss's name, looked up asynchronously in the NamedEnemies table and looked up again on locale
 * changes while enabled.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

public class BossHUD : MonoBehaviour
{
    [Header("UI References")]
    public TextMeshProUGUI bossNameText;
    public Image bossHealthBar;
    
    [Header("Visual Settings")]
    [Tooltip("Format for multiple boss display. {0} = boss count")]
    public string multiBossNameFormat = "Multiple Bosses ({0})";
    public Color normalHealthColor = Color.red;
    public Color multiBossHealthColor = Color.magenta;
    [Tooltip("How fast the health bar transitions when values change")]
    public float healthBarTransitionSpeed = 5f;
    [Tooltip("How fast the color changes when switching between single/multi boss")]
    public float colorTransitionSpeed = 3f;
    
    [Header("Optional Effects")]
    [Tooltip("Flash effect when new boss joins")]
    public bool flashOnNewBoss = true;
    public Color flashColor = Color.white;
    public float flashDuration = 0.2f;

    // Internal tracking
    private Dictionary<GameObject, BossData> activeBosses = new Dictionary<GameObject, BossData>();
    /// <summary>
    /// This is the summed max health used as the denominator when the next boss joins. It is set
    /// from highestMaxHealth, which only grows, so removing a boss never lowers it.
    /// </summary>
    private float currentMaxHealth = 0f;
    private float targetFillAmount = 1f;
    private Color targetColor;
    private bool isTransitioning = false;
    private float transitionTimer = 0f;
    private float highestMaxHealth = 0f;

    // Store the original boss name as English key
    private string originalBossName = "";

    /// <summary>
    /// Per-boss entry; contributionRatio is the boss's weight in the combined fill, reassigned
    /// whenever a boss joins or leaves.
    /// </summary>
    class BossData
    {
        public EnemyStats stats;
        public float contributionRatio;
        public float lastHealthPercentage;
        
        public BossData(EnemyStats stats)
        {
            this.stats = stats;
            this.lastHealthPercentage = 1f;
            this.contributionRatio = 0f;
        }
    }

    void Update()
    {
        if (isTransitioning)
        {
            HandleTransition();
        }
        UpdateHealthDisplay();
    }

    /// <summary>
    /// transitionTimer climbs by deltaTime times healthBarTransitionSpeed, so at the default 5 the
    /// transition ends after 0.2 seconds. Each frame the color covers a fraction
    /// deltaTime*colorTransitionSpeed of its remaining distance to targetColor, and this blending
    /// stops once the timer reaches 1.
    /// </summary>
    void HandleTransition()
    {
        transitionTimer += Time.deltaTime * healthBarTransitionSpeed;
        if (transitionTimer >= 1f)
        {
            transitionTimer = 1f;
            isTransitioning = false;
        }

        // Update color
        bossHealthBar.color = Color.Lerp(bossHealthBar.color, targetColor, Time.deltaTime * colorTransitionSpeed);
    }

    /// <summary>
    /// Dividing by totalRatio keeps the result a weighted average even when the ratios do not sum
    /// to 1. Example: boss A (max 300) joins with ratio 1, then boss B (max 100) scales A to 0.75
    /// and takes 0.25. With A at 150/300 and B full, the target is 0.5·0.75 + 1·0.25 = 0.625.
    /// Entries with no stats are skipped, and with no bosses the bar is left as it is.
    /// </summary>
    void UpdateHealthDisplay()
    {
        if (activeBosses.Count == 0) return;

        float combinedFillAmount = 0f;
        float totalRatio = 0f;

        foreach (var bossData in activeBosses.Values)
        {
            if (bossData.stats != null)
            {
                float healthPercentage = bossData.stats.currentHealth / bossData.stats.maxHealth;
                bossData.lastHealthPercentage = healthPercentage;
                
                combinedFillAmount += healthPercentage * bossData.contributionRatio;
                totalRatio += bossData.contributionRatio;
            }
        }

        if (totalRatio > 0f)
        {
            targetFillAmount = combinedFillAmount / totalRatio;
            // The fill closes deltaTime*healthBarTransitionSpeed of the gap each frame instead of
            // jumping to the target.
            bossHealthBar.fillAmount = Mathf.Lerp(bossHealthBar.fillAmount, targetFillAmount, Time.deltaTime * healthBarTransitionSpeed);
        }
    }

    /// <summary>
    /// Null objects and objects without EnemyStats are ignored. The first boss, arriving while the
    /// dictionary is empty, sets the label and activates the HUD object. A boss already present
    /// only has its stats reference replaced, with no transition, while a new one goes through
    /// HandleNewBossJoining.
    /// </summary>
    public void UpdateBoss(GameObject boss)
    {
        if (boss == null) return;
        
        EnemyStats bossStats = boss.GetComponent<EnemyStats>();
        if (bossStats == null) return;

        if (activeBosses.Count == 0)
        {
            // First boss - store the original English name and update display
            originalBossName = bossStats.currentEnemyName;
            SetLocalizedBossName(originalBossName);
            gameObject.SetActive(true);
        }

        if (activeBosses.ContainsKey(boss))
        {
            // Existing boss - just update its stats reference
            activeBosses[boss].stats = bossStats;
            return; // Don't trigger transitions for existing bosses
        }
        else
        {
            HandleNewBossJoining(boss, bossStats);
        }
    }
    
    private void SetLocalizedBossName(string bossNameKey)
    {
        // Create a LocalizedString using your "NamedEnemies" table
        var localizedString = new LocalizedString("NamedEnemies", bossNameKey);
        
        // Get the localized string asynchronously
        var operation = localizedString.GetLocalizedStringAsync();
        // This callback runs when the lookup finishes, not during this call. An empty or failed
        // result falls back to showing the key itself.
        operation.Completed += (handle) => {
            if (handle.IsDone && !string.IsNullOrEmpty(handle.Result))
            {
                bossNameText.text = handle.Result;
            }
            else
            {
                // Fallback to English name if translation isn't available
                bossNameText.text = bossNameKey;
            }
        };
    }

    void HandleNewBossJoining(GameObject boss, EnemyStats newBossStats)
    {
        float oldMaxHealth = currentMaxHealth;
        float newBossHealth = newBossStats.maxHealth;
        float newMaxHealth = oldMaxHealth + newBossHealth;

        // Update overall max for consistent scaling
        highestMaxHealth = Mathf.Max(highestMaxHealth, newMaxHealth);

        // Update existing boss ratios proportionally
        foreach (var existingBossData in activeBosses.Values)
        {
            // Existing ratios are scaled by oldMax/newMax and the newcomer gets
            // newBossHealth/newMax, so the ratios keep summing to 1 when oldMax equals the present
            // bosses' total. Because currentMaxHealth keeps the highest total reached, a boss
            // joining after removals gets its share of that larger figure.
            existingBossData.contributionRatio *= oldMaxHealth / newMaxHealth;
        }

        // Add new boss
        var newBossData = new BossData(newBossStats)
        {
            contributionRatio = newBossHealth / newMaxHealth
        };

        activeBosses.Add(boss, newBossData);
        currentMaxHealth = highestMaxHealth;

        // Trigger UI transitions
        StartTransitionEffects();
    }

    public void RemoveBoss(GameObject boss)
    {
        if (!activeBosses.ContainsKey(boss)) return;

        activeBosses.Remove(boss);

        // Recalculate ratios for remaining bosses
        if (activeBosses.Count > 0)
        {
            // Survivors get equal weights regardless of their max health; two remaining bosses are
            // weighted 0.5 each.
            float equalRatio = 1f / activeBosses.Count;
            foreach (var bossData in activeBosses.Values)
            {
                bossData.contributionRatio = equalRatio;
            }
        }

        // Trigger UI transitions
        StartTransitionEffects();
    }

    void StartTransitionEffects()
    {
        transitionTimer = 0f;
        isTransitioning = true;
        // The target becomes multiBossHealthColor only while more than one boss is tracked. The
        // flash runs after both joins and removals when flashOnNewBoss is set, and only while the
        // object is active in the hierarchy, since Unity cannot start a coroutine on an inactive
        // object.
        targetColor = (activeBosses.Count > 1) ? multiBossHealthColor : normalHealthColor;

        if (flashOnNewBoss && gameObject.activeInHierarchy)
        {
            StartCoroutine(FlashEffect());
        }
    }

    System.Collections.IEnumerator FlashEffect()
    {
        // The color captured here is restored after flashDuration seconds.
        Color originalColor = bossHealthBar.color;
        bossHealthBar.color = flashColor;
        yield return new WaitForSeconds(flashDuration);
        bossHealthBar.color = originalColor;
    }

    void UpdateHUDDisplay()
    {
        // Hides the HUD object once cleanup leaves no bosses.
        CleanupDestroyedBosses();

        if (activeBosses.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }
    }

    void CleanupDestroyedBosses()
    {
        // Removals are collected first because changing the dictionary while enumerating it
        // throws. A key compares equal to null once Unity has destroyed its GameObject, so those
        // entries are removed too.
        List<GameObject> bossesToRemove = new List<GameObject>();
        
        foreach (var kvp in activeBosses)
        {
            if (kvp.Key == null || kvp.Value.stats == null)
            {
                bossesToRemove.Add(kvp.Key);
            }
        }

        foreach (var boss in bossesToRemove)
        {
            RemoveBoss(boss);
        }
    }
    
    // Listen for locale changes while shown
    void OnEnable()
    {
        // Subscribing only while enabled keeps a disabled HUD from redoing the lookup when the
        // locale changes.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    // Stop listening for locale changes
    void OnDisable()
    {
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }
    
    void OnLocaleChanged(Locale locale)
    {
        // Nothing is looked up until a first boss has stored its name.
        if (!string.IsNullOrEmpty(originalBossName))
        {
            SetLocalizedBossName(originalBossName);
        }
    }
}
