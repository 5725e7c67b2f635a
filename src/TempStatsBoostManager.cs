/*
 * Periodically raises stats on the shared BaseStats instance for a fixed time and shows
 * "WindWalker" child objects under units of the "Formation" object while the raise lasts. A
 * coroutine loops: it waits boostInterval, calls ApplyBoosts, waits boostDuration, then calls
 * RemoveAllBoosts. ApplyBoosts records per stat the amount it actually added in activeBoosts, and
 * removal subtracts that amount from whatever the stat holds at that moment, so changes made to
 * the stat in between are kept. isBoostActive makes removal happen once per application.
 * InitializeSystem must find BaseStats before any stat is read or written.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TempStatsBoostManager : MonoBehaviour
{
    [Header("Boost Configuration")]
    [SerializeField]
    private bool enableBoosts = true;
    [SerializeField]
    private float boostInterval = 30f; // seconds between boosts
    [SerializeField]
    private float boostDuration = 10f; // seconds boosts last
    
    [Header("Stat Boosts")]
    [SerializeField]
    private StatBoostConfig[] statBoosts = new StatBoostConfig[]
    {
        new StatBoostConfig { statType = StatType.Might, boostAmount = 0.5f },
        new StatBoostConfig { statType = StatType.MoveSpeed, boostAmount = 2f },
        new StatBoostConfig { statType = StatType.CooldownSpeed, boostAmount = 0.3f }
    };
    
    [Header("Debug")]
    [SerializeField]
    private bool showDebugMessages = true;
    
    // Internal variables
    private static TempStatsBoostManager instance;
    private BaseStats baseStats;
    private Coroutine boostCoroutine;
    /// <summary>
    /// Maps each boosted stat to the delta that was really added (newValue - currentValue), not to
    /// the configured amount. For example, a multiplier of 1.5 on a value of 4 stores 2.
    /// </summary>
    private Dictionary<StatType, float> activeBoosts = new Dictionary<StatType, float>();
    /// <summary>
    /// True from ApplyBoosts until RemoveAllBoosts. It stops RemoveAllBoosts from subtracting the
    /// same deltas twice.
    /// </summary>
    private bool isBoostActive = false;
    
    // Stat types that can be boosted
    public enum StatType
    {
        /// <summary>
        /// Each member maps to one BaseStats field in both GetStatValue and SetStatValue. A member
        /// without a case there reads as 0 and ignores writes.
        /// </summary>
        MoveSpeed,
        Might,
        ProjectileSpeed,
        HealPower,
        HealSpeed,
        CooldownSpeed,
        YieldBonus,
        CritChance,
        CritDamage,
        FrontBack,
        Duration,
        AttackSize,
        DamageMitigation,
        HealthBonus,
        HealBonus,
        Evasion
    }
    
    // Serializable class for configuring stat boosts
    [System.Serializable]
    public class StatBoostConfig
    {
        /// <summary>
        /// With isAdditive false, boostAmount is a factor: 1 leaves the stat unchanged and 0.5
        /// halves it. A boostAmount of exactly 0 is skipped by ApplyBoosts in either mode.
        /// </summary>
        public StatType statType;
        public float boostAmount;
        [Tooltip("Whether to add to the current value (true) or multiply by it (false)")]
        public bool isAdditive = true;
    }
    
    /// <summary>
    /// Keeps the first instance seen in the static field. A later duplicate destroys its whole
    /// GameObject, including any other components on it.
    /// </summary>
    private void Awake()
    {
        // Ensure there's only one instance
        if (instance != null && instance != this)
        {
            Debug.LogWarning("Multiple TempStatsBoostManager instances found! Destroying duplicate.");
            Destroy(gameObject);
            return;
        }
        instance = this;
    }
    
    private void Start()
    {
        InitializeSystem();
    }
    
    /// <summary>
    /// OnEnable runs before Start, so with BaseStats available the cycle is usually started here
    /// through InitializeSystem. Start then calls InitializeSystem again, and StartBoostCycle stops
    /// the running coroutine before starting a new one, so only one loop exists.
    /// </summary>
    private void OnEnable()
    {
        // Ensure BaseStats is found
        if (baseStats == null)
        {
            InitializeSystem();
        }
        
        // Start the boost cycle if boosts are enabled
        if (enableBoosts && boostCoroutine == null)
        {
            StartBoostCycle();
            if (showDebugMessages)
                Debug.Log("TempStatsBoostManager: Boost cycle started in OnEnable");
        }
    }
    
    /// <summary>
    /// Stopping also reverts any active boost, so a disabled manager never leaves stats raised.
    /// </summary>
    private void OnDisable()
    {
        // Stop the boost cycle when disabled
        StopBoostCycle();
    }
    
    /// <summary>
    /// If BaseStats has no instance yet, the component disables itself and skips finding effects
    /// and starting the cycle.
    /// </summary>
    private void InitializeSystem()
    {
        // Find BaseStats singleton
        baseStats = BaseStats.instance;
        if (baseStats == null)
        {
            Debug.LogError("TempStatsBoostManager: BaseStats instance not found!");
            enabled = false;
            return;
        }
        
        // Find WindWalker visual effects
        FindWindWalkerEffects();
        
        // Start boost cycle if enabled
        if (enableBoosts)
        {
            StartBoostCycle();
        }
        
        if (showDebugMessages)
        {
            Debug.Log($"TempStatsBoostManager initialized. Boost interval: {boostInterval}s, Duration: {boostDuration}s");
        }
    }
    
    private List<GameObject> windWalkerEffects = new List<GameObject>();
    
    /// <summary>
    /// Rebuilds the list from scratch on every call and switches each found effect off.
    /// ActivateWindWalkerEffects therefore has to run its own loop after this call.
    /// </summary>
    private void FindWindWalkerEffects()
    {
        // Clear existing references
        windWalkerEffects.Clear();
        
        // Find Formation object
        GameObject formation = GameObject.Find("Formation");
        if (formation == null)
        {
            Debug.LogWarning("TempStatsBoostManager: Formation object not found!");
            return;
        }
        
        // Find all units and their WindWalker children
        UnitsStats[] units = formation.GetComponentsInChildren<UnitsStats>();
        
        foreach (UnitsStats unit in units)
        {
            // Transform.Find with a plain name looks only at direct children, so a deeper
            // "WindWalker" object is not found.
            Transform windWalkerTransform = unit.transform.Find("WindWalker");
            if (windWalkerTransform != null)
            {
                windWalkerEffects.Add(windWalkerTransform.gameObject);
                // Ensure it starts deactivated
                windWalkerTransform.gameObject.SetActive(false);
                
                if (showDebugMessages)
                {
                    Debug.Log($"Found WindWalker effect for unit: {unit.gameObject.name}");
                }
            }
        }
        
        if (showDebugMessages)
        {
            Debug.Log($"Found {windWalkerEffects.Count} WindWalker visual effects");
        }
    }
    
    /// <summary>
    /// The refresh also picks up units added since the last search. Every effect it finds is first
    /// switched off by the refresh and then on by the loop below.
    /// </summary>
    private void ActivateWindWalkerEffects()
    {
        // Refresh the list in case modules were bought after initialization
        FindWindWalkerEffects();
        
        foreach (GameObject effect in windWalkerEffects)
        {
            if (effect != null)
            {
                effect.SetActive(true);
            }
        }
        
        if (showDebugMessages)
        {
            Debug.Log($"Activated {windWalkerEffects.Count} WindWalker visual effects");
        }
    }
    
    private void DeactivateWindWalkerEffects()
    {
        // Refresh the list before deactivating
        FindWindWalkerEffects();
        
        foreach (GameObject effect in windWalkerEffects)
        {
            if (effect != null)
            {
                effect.SetActive(false);
            }
        }
        
        if (showDebugMessages)
        {
            Debug.Log($"Deactivated {windWalkerEffects.Count} WindWalker visual effects");
        }
    }
    
    // Public method to start the boost cycle
    public void StartBoostCycle()
    {
        // Stopping the previous coroutine keeps a single loop. A boost applied by the stopped loop
        // stays in place until the new loop's next ApplyBoosts, which removes it first, or until
        // RemoveAllBoosts runs.
        if (boostCoroutine != null)
        {
            StopCoroutine(boostCoroutine);
        }
        
        boostCoroutine = StartCoroutine(BoostCycleCoroutine());
    }
    
    // Public method to stop the boost cycle
    public void StopBoostCycle()
    {
        // The reference is cleared so OnEnable and EnableBoosts, which test it for null, can start
        // the cycle again.
        if (boostCoroutine != null)
        {
            StopCoroutine(boostCoroutine);
            boostCoroutine = null;
        }
        
        // Remove any active boosts
        RemoveAllBoosts();
    }
    
    /// <summary>
    /// enableBoosts is checked only before each interval wait. With interval 30 and duration 10,
    /// boosts run from 30 to 40 s and from 80 to 90 s after the start, because each interval is
    /// counted from the previous removal.
    /// </summary>
    private IEnumerator BoostCycleCoroutine()
    {
        while (enableBoosts)
        {
            // Wait for the boost interval
            yield return new WaitForSeconds(boostInterval);
            
            // Apply boosts
            ApplyBoosts();
            
            // Wait for boost duration
            yield return new WaitForSeconds(boostDuration);
            
            // Remove boosts
            RemoveAllBoosts();
        }
    }
    
    /// <summary>
    /// Clearing an active boost first prevents deltas from stacking, so each recorded delta is
    /// measured against the unboosted value.
    /// </summary>
    private void ApplyBoosts()
    {
        if (isBoostActive)
        {
            RemoveAllBoosts();
        }
        
        foreach (StatBoostConfig boostConfig in statBoosts)
        {
            // Zero amounts are skipped. They would change nothing additively and would zero the
            // stat multiplicatively.
            if (boostConfig.boostAmount != 0)
            {
                ApplyStatBoost(boostConfig);
            }
        }
        
        isBoostActive = true;
        
        // Activate WindWalker visual effects
        ActivateWindWalkerEffects();
        
        if (showDebugMessages)
        {
            Debug.Log($"Temporary stats boost applied for {boostDuration} seconds!");
        }
    }
    
    /// <summary>
    /// Worked example: a stat at 4 with an additive boost of 2 becomes 6 and stores a delta of 2.
    /// If something else raises it to 7 meanwhile, removal leaves 5.
    /// </summary>
    private void ApplyStatBoost(StatBoostConfig config)
    {
        // Get current value
        float currentValue = GetStatValue(config.statType);
        
        // Calculate boost
        float boostValue = config.boostAmount;
        float newValue;
        
        if (config.isAdditive)
        {
            newValue = currentValue + boostValue;
        }
        else
        {
            newValue = currentValue * boostValue;
        }
        
        // Apply the boost
        SetStatValue(config.statType, newValue);
        
        // Store the boost for removal
        activeBoosts[config.statType] = newValue - currentValue;
        
        if (showDebugMessages)
        {
            string boostType = config.isAdditive ? "+" : "x";
            Debug.Log($"Boosted {config.statType}: {currentValue} {boostType} {boostValue} = {newValue}");
        }
    }
    
    /// <summary>
    /// Returns at once when nothing is applied. This is why OnDestroy can call it and then
    /// StopBoostCycle, which calls it again, without subtracting twice.
    /// </summary>
    private void RemoveAllBoosts()
    {
        if (!isBoostActive)
            return;
        
        // Remove all active boosts
        foreach (var boost in activeBoosts)
        {
            StatType statType = boost.Key;
            float boostAmount = boost.Value;
            
            // Get current value
            float currentValue = GetStatValue(statType);
            
            // Remove the boost
            float newValue = currentValue - boostAmount;
            // Only stats present in activeBoosts are touched; stats configured with amount 0 never
            // got an entry.
            SetStatValue(statType, newValue);
        }
        
        // Clear the boost tracking
        activeBoosts.Clear();
        isBoostActive = false;
        
        // Deactivate WindWalker visual effects
        DeactivateWindWalkerEffects();
        
        if (showDebugMessages)
        {
            Debug.Log("All temporary stat boosts removed!");
        }
    }
    
    /// <summary>
    /// A StatType with no case falls through the switch and the value is discarded.
    /// </summary>
    private void SetStatValue(StatType statType, float value)
    {
        switch (statType)
        {
            case StatType.MoveSpeed:
                baseStats.CurrentMoveSpeed = value;
                break;
            case StatType.Might:
                baseStats.CurrentMight = value;
                break;
            case StatType.ProjectileSpeed:
                baseStats.CurrentProjectileSpeed = value;
                break;
            case StatType.HealPower:
                baseStats.currentHealPower = value;
                break;
            case StatType.HealSpeed:
                baseStats.currentHealSpeed = value;
                break;
            case StatType.CooldownSpeed:
                baseStats.CurrentCooldownSpeed = value;
                break;
            case StatType.YieldBonus:
                baseStats.CurrentYieldBonus = value;
                break;
            case StatType.CritChance:
                baseStats.CurrentCritChance = value;
                break;
            case StatType.CritDamage:
                baseStats.CurrentCritDamage = value;
                break;
            case StatType.FrontBack:
                baseStats.CurrentFrontBack = value;
                break;
            case StatType.Duration:
                baseStats.CurrentDuration = value;
                break;
            case StatType.AttackSize:
                baseStats.CurrentAttackSize = value;
                break;
            case StatType.DamageMitigation:
                baseStats.CurrentDamageMitigation = value;
                break;
            case StatType.HealthBonus:
                baseStats.CurrentHealthBonus = value;
                break;
            case StatType.HealBonus:
                baseStats.CurrentHealBonus = value;
                break;
            case StatType.Evasion:
                baseStats.CurrentEvasion = value;
                break;
        }
    }
    
    /// <summary>
    /// Unknown stat types read as 0, so a boost on one would compute from 0 and its write would be
    /// discarded.
    /// </summary>
    private float GetStatValue(StatType statType)
    {
        switch (statType)
        {
            case StatType.MoveSpeed:
                return baseStats.CurrentMoveSpeed;
            case StatType.Might:
                return baseStats.CurrentMight;
            case StatType.ProjectileSpeed:
                return baseStats.CurrentProjectileSpeed;
            case StatType.HealPower:
                return baseStats.currentHealPower;
            case StatType.HealSpeed:
                return baseStats.currentHealSpeed;
            case StatType.CooldownSpeed:
                return baseStats.CurrentCooldownSpeed;
            case StatType.YieldBonus:
                return baseStats.CurrentYieldBonus;
            case StatType.CritChance:
                return baseStats.CurrentCritChance;
            case StatType.CritDamage:
                return baseStats.CurrentCritDamage;
            case StatType.FrontBack:
                return baseStats.CurrentFrontBack;
            case StatType.Duration:
                return baseStats.CurrentDuration;
            case StatType.AttackSize:
                return baseStats.CurrentAttackSize;
            case StatType.DamageMitigation:
                return baseStats.CurrentDamageMitigation;
            case StatType.HealthBonus:
                return baseStats.CurrentHealthBonus;
            case StatType.HealBonus:
                return baseStats.CurrentHealBonus;
            case StatType.Evasion:
                return baseStats.CurrentEvasion;
            default:
                return 0f;
        }
    }
    
    /// <summary>
    /// Public method to change boost interval
    /// </summary>
    /// <param name="interval">New boost interval in seconds</param>
    public void SetBoostInterval(float interval)
    {
        // Values under 1 are raised to 1; for example 0.2 becomes 1.
        boostInterval = Mathf.Max(1f, interval);
        if (showDebugMessages)
            Debug.Log($"Boost interval changed to {boostInterval} seconds");
    }
    
    /// <summary>
    /// Public method to change boost duration
    /// </summary>
    /// <param name="duration">New boost duration in seconds</param>
    public void SetBoostDuration(float duration)
    {
        // Values under 0.1 are raised to 0.1, so the duration wait is never zero or negative.
        boostDuration = Mathf.Max(0.1f, duration);
        if (showDebugMessages)
            Debug.Log($"Boost duration changed to {boostDuration} seconds");
    }
    
    /// <summary>
    /// Public method to enable or disable the boost system
    /// </summary>
    /// <param name="enable">True to enable boosts, false to disable</param>
    public void EnableBoosts(bool enable)
    {
        // If already in the desired state, don't do anything
        if (enableBoosts == enable)
        {
            // An early return happens only when both the flag and the coroutine already match the
            // request. For example, enableBoosts true with no running coroutine falls through and
            // restarts the cycle.
            if (enable && boostCoroutine != null)
            {
                return; // Already enabled and running
            }
            if (!enable && boostCoroutine == null)
            {
                return; // Already disabled
            }
        }
        
        enableBoosts = enable;
        
        // Ensure BaseStats is initialized
        if (baseStats == null)
        {
            // InitializeSystem starts the cycle itself when enableBoosts is true, so the null
            // check below finds it running and does not start it twice.
            InitializeSystem();
        }
        
        if (enable)
        {
            // Only start if not already running
            if (boostCoroutine == null)
            {
                StartBoostCycle();
                if (showDebugMessages)
                    Debug.Log("TempStatsBoostManager: Boosts enabled and cycle started");
            }
        }
        else
        {
            // Stopping also reverts any boost currently applied.
            StopBoostCycle();
            if (showDebugMessages)
                Debug.Log("TempStatsBoostManager: Boosts disabled and cycle stopped");
        }
    }
    
    /// <summary>
    /// Public method to add a new stat boost configuration
    /// </summary>
    /// <param name="statType">The stat to boost</param>
    /// <param name="amount">Boost amount</param>
    /// <param name="isAdditive">True for additive, false for multiplier</param>
    public void AddStatBoost(StatType statType, float amount, bool isAdditive = true)
    {
        // Check if this stat already has a boost configured
        for (int i = 0; i < statBoosts.Length; i++)
        {
            // Updates the first entry for this stat in place. A boost already applied keeps its
            // old delta until the next removal; the new amount is used from the next ApplyBoosts.
            if (statBoosts[i].statType == statType)
            {
                statBoosts[i].boostAmount = amount;
                statBoosts[i].isAdditive = isAdditive;
                return;
            }
        }
        
        // Add new boost configuration
        System.Array.Resize(ref statBoosts, statBoosts.Length + 1);
        // The array grows by one for each new stat, keeping at most one entry per stat when added
        // through this method.
        statBoosts[statBoosts.Length - 1] = new StatBoostConfig
        {
            statType = statType,
            boostAmount = amount,
            isAdditive = isAdditive
        };
        
        if (showDebugMessages)
            Debug.Log($"Added boost for {statType}: {(isAdditive ? "+" : "x")}{amount}");
    }
    
    /// <summary>
    /// Public method to remove a stat boost configuration
    /// </summary>
    /// <param name="statType">The stat type to remove</param>
    public void RemoveStatBoost(StatType statType)
    {
        // Only the first matching entry is removed, by shifting later entries left and shrinking
        // the array. An unlisted stat leaves the array unchanged, and an applied boost for the
        // stat is still reverted by the next removal.
        for (int i = 0; i < statBoosts.Length; i++)
        {
            if (statBoosts[i].statType == statType)
            {
                // Remove the boost configuration
                for (int j = i; j < statBoosts.Length - 1; j++)
                {
                    statBoosts[j] = statBoosts[j + 1];
                }
                System.Array.Resize(ref statBoosts, statBoosts.Length - 1);
                
                if (showDebugMessages)
                    Debug.Log($"Removed boost for {statType}");
                return;
            }
        }
    }
    
    /// <summary>
    /// Gets whether boosts are currently active
    /// </summary>
    public bool IsBoostActive => isBoostActive;
    
    /// <summary>
    /// Gets the current boost interval
    /// </summary>
    public float CurrentBoostInterval => boostInterval;
    
    /// <summary>
    /// Gets the current boost duration
    /// </summary>
    public float CurrentBoostDuration => boostDuration;
    
    /// <summary>
    /// Gets whether boosts are enabled
    /// </summary>
    public bool BoostsEnabled => enableBoosts;
    
    /// <summary>
    /// The first call reverts boosts; StopBoostCycle then stops the coroutine, and its own removal
    /// call finds nothing active.
    /// </summary>
    private void OnDestroy()
    {
        // Ensure boosts are removed when the script is destroyed
        RemoveAllBoosts();
        StopBoostCycle();
    }
    
    // GUI for debugging
    private void OnGUI()
    {
        if (!showDebugMessages)
            return;
        
        // Fixed 300 by 200 pixel area near the top-left corner, drawn only while showDebugMessages
        // is true.
        GUILayout.BeginArea(new Rect(10, 50, 300, 200));
        GUILayout.Label("Temp Stats Boost Manager", GUI.skin.box);
        GUILayout.Label($"Enabled: {enableBoosts}");
        GUILayout.Label($"Interval: {boostInterval}s");
        GUILayout.Label($"Duration: {boostDuration}s");
        GUILayout.Label($"Active: {isBoostActive}");
        
        // Applies outside the coroutine's timing. The boost stays until this panel's remove
        // button, the loop's next ApplyBoosts, or a stop removes it.
        if (GUILayout.Button("Apply Boost Now"))
        {
            ApplyBoosts();
        }
        
        if (GUILayout.Button("Remove All Boosts"))
        {
            RemoveAllBoosts();
        }
        
        GUILayout.EndArea();
    }
}
