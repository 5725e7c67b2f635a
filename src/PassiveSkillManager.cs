using System.Collections.Generic;
using UnityEngine;
using System.Reflection;

/// <summary>
/// Manages passive skill activation based on available PassiveSkillList items and their passive strings.
/// Matches passive strings from CharacterData to gimmick classes and enables/disables them accordingly.
/// 
/// SCENE SETUP:
/// You don't need to manually assign gimmick components! Two options:
/// 
/// OPTION 1 - Auto-Find (Recommended):
/// 1. Create an empty GameObject in your scene and name it "PassiveSkillManager"
/// 2. Attach this PassiveSkillManager script to it
/// 3. In the Inspector, add mappings but LEAVE TargetGameObject EMPTY
/// 4. The manager will automatically find the gimmick components in your scene
/// 
/// OPTION 2 - Manual Assignment:
/// 1. Create an empty GameObject in your scene and name it "PassiveSkillManager"
/// 2. Attach this PassiveSkillManager script to it
/// 3. In the Inspector under "Skill Mappings", you can manually assign:
///    - TargetGameObject: The GameObject in your scene that should have the gimmick
/// 
/// The manager will automatically:
/// - Monitor units in the scene (via UnitsStats components)
/// - Extract passive strings from their CharacterScriptableObject.Passive field
/// - Enable/disable the corresponding gimmick classes based on ShopPassive value
/// </summary>
public class PassiveSkillManager : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Mappings between passive strings and their associated gimmick classes")]
    [SerializeField] private List<PassiveSkillMapping> skillMappings = new List<PassiveSkillMapping>();

    [Header("Tracking Settings")]
    [Tooltip("How often to rescan for new UnitsStats (in seconds)")]
    [SerializeField] private float rescanInterval = 1f;

    [Header("Debug")]
    [Tooltip("Enable debug logging")]
    [SerializeField] private bool enableDebugLogging = true;

    [System.Serializable]
    public class PassiveSkillMapping
    {
        [Tooltip("The passive string identifier that matches CharacterData.passive")]
        public string passiveString;

        [Tooltip("The gimmick class type to enable/disable")]
        public GimmickClassType gimmickType;

        [Tooltip("The GameObject that should have the gimmick component (can be null for auto-find)")]
        public GameObject targetGameObject;

        [Tooltip("Component reference (auto-populated)")]
        [HideInInspector]
        public MonoBehaviour gimmickComponent;
    }

    public enum GimmickClassType
    {
        TempStatsBoostManager,
        EnemyKnockbackController,
        DashSpawnGimmick,
        HealingGimmick,
        DashColliderDisabler,
        WakeupAttack
    }

    // Cached unit stats dictionary: UnitsStats component -> PassiveSkill string
    private Dictionary<UnitsStats, string> trackedUnits = new Dictionary<UnitsStats, string>();

    // Active passive skills based on current spawned units
    private HashSet<string> activePassiveStrings = new HashSet<string>();

    // Stored enabled states for gimmick components
    private Dictionary<MonoBehaviour, bool> gimmickEnabledStates = new Dictionary<MonoBehaviour, bool>();

    // Singleton instance
    public static PassiveSkillManager Instance { get; private set; }

    private PlayerDataHolder playerDataHolder;
    private float rescanTimer = 0f;

    void Awake()
    {
        // Singleton pattern
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Debug.LogWarning("Multiple PassiveSkillManager instances found! Destroying duplicate.");
            Destroy(gameObject);
            return;
        }
    }

    void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        // Get PlayerDataHolder instance
        playerDataHolder = PlayerDataHolder.Instance;
        if (playerDataHolder == null)
        {
            Debug.LogError("PassiveSkillManager: PlayerDataHolder instance not found!");
            // Disabling stops Update, so there are no rescans or gimmick changes for this scene.
            // The OnDestroy cleanup still runs.
            enabled = false;
            return;
        }

        // Cache all gimmick components from mappings
        InitializeGimmickComponents();

        // Initial scan for existing units
        RescanUnits();

        // Update gimmick states
        UpdateAllGimmickStates();

        if (enableDebugLogging)
        {
            Debug.Log($"PassiveSkillManager initialized with {skillMappings.Count} skill mappings");
        }
    }

    void Update()
    {
        // Periodically rescan for new units
        rescanTimer += Time.unscaledDeltaTime;
        if (rescanTimer >= rescanInterval)
        {
            rescanTimer = 0f;
            RescanUnits();
            UpdateAllGimmickStates();
        }
    }

    private void InitializeGimmickComponents()
    {
        // Cache gimmick components and auto-find if needed
        foreach (var mapping in skillMappings)
        {
            // Components are resolved once at Start; a gimmick spawned later is never found for a
            // mapping that is still empty.
            if (mapping.gimmickComponent == null)
            {
                // If TargetGameObject is assigned, use it
                if (mapping.targetGameObject != null)
                {
                    mapping.gimmickComponent = GetGimmickComponent(mapping.targetGameObject, mapping.gimmickType);
                    if (mapping.gimmickComponent == null && enableDebugLogging)
                    {
                        Debug.LogWarning($"PassiveSkillManager: Gimmick component {mapping.gimmickType} not found on {mapping.targetGameObject.name}");
                    }
                }
                else
                {
                    // Auto-find the component in the scene
                    mapping.gimmickComponent = FindGimmickComponentInScene(mapping.gimmickType);
                    if (mapping.gimmickComponent != null && enableDebugLogging)
                    {
                        Debug.Log($"PassiveSkillManager: Auto-found {mapping.gimmickType} on {mapping.gimmickComponent.gameObject.name}");
                    }
                }

                // Store initial enabled state
                if (mapping.gimmickComponent != null)
                {
                    // Records the scene's own enabled state before this manager changes anything.
                    gimmickEnabledStates[mapping.gimmickComponent] = mapping.gimmickComponent.enabled;
                }
            }
        }
    }

    private MonoBehaviour GetGimmickComponent(GameObject obj, GimmickClassType type)
    {
        switch (type)
        {
            case GimmickClassType.TempStatsBoostManager:
                return obj.GetComponent<TempStatsBoostManager>();
            case GimmickClassType.EnemyKnockbackController:
                return obj.GetComponent<EnemyKnockbackController>();
            case GimmickClassType.DashSpawnGimmick:
                return obj.GetComponent<DashSpawnGimmick>();
            case GimmickClassType.HealingGimmick:
                return obj.GetComponent<HealingGimmick>();
            case GimmickClassType.DashColliderDisabler:
                return obj.GetComponent<DashColliderDisabler>();
            case GimmickClassType.WakeupAttack:
                return obj.GetComponent<WakeupAttack>();
            default:
                return null;
        }
    }

    private MonoBehaviour FindGimmickComponentInScene(GimmickClassType type)
    {
        switch (type)
        {
            case GimmickClassType.TempStatsBoostManager:
                return FindObjectOfType<TempStatsBoostManager>();
            case GimmickClassType.EnemyKnockbackController:
                // EnemyKnockbackController is a singleton, try instance first
                return EnemyKnockbackController.Instance != null ?
                       EnemyKnockbackController.Instance.GetComponent<EnemyKnockbackController>() :
                       FindObjectOfType<EnemyKnockbackController>();
            case GimmickClassType.DashSpawnGimmick:
                return FindObjectOfType<DashSpawnGimmick>();
            case GimmickClassType.HealingGimmick:
                return FindObjectOfType<HealingGimmick>();
            case GimmickClassType.DashColliderDisabler:
                return FindObjectOfType<DashColliderDisabler>();
            case GimmickClassType.WakeupAttack:
                return FindObjectOfType<WakeupAttack>();
            default:
                return null;
        }
    }

    private void RescanUnits()
    {
        // Find all UnitsStats in the scene
        UnitsStats[] allUnits = FindObjectsOfType<UnitsStats>(true);

        Dictionary<UnitsStats, string> newTrackedUnits = new Dictionary<UnitsStats, string>();

        foreach (var unit in allUnits)
        {
            if (unit == null || unit.characterData == null)
                continue;

            // Extract passive string from CharacterScriptableObject using reflection
            string passiveString = GetPassiveString(unit.characterData);

            if (!string.IsNullOrEmpty(passiveString))
            {
                // Each unit has only one passive string; units without one are not tracked at all.
                newTrackedUnits[unit] = passiveString;
            }
        }

        // Replaced as a whole each scan, so destroyed units drop out on the next interval.
        trackedUnits = newTrackedUnits;

        if (enableDebugLogging)
        {
            Debug.Log($"PassiveSkillManager: Found {trackedUnits.Count} units with passive strings");
            foreach (var kvp in trackedUnits)
            {
                Debug.Log($"  - {kvp.Key.name}: {kvp.Value}");
            }
        }
    }

    private string GetPassiveString(CharacterScriptableObject characterData)
    {
        if (characterData == null)
            return null;

        // Use reflection to access the Passive property/field
        // The field is exposed as a property, so we need to check for that
        System.Type characterType = typeof(CharacterScriptableObject);

        // Try to get the Passive property
        PropertyInfo passiveProperty = characterType.GetProperty("Passive");
        if (passiveProperty != null)
        {
            string passiveValue = passiveProperty.GetValue(characterData) as string;
            if (!string.IsNullOrEmpty(passiveValue))
            {
                return passiveValue;
            }
        }

        // If not found as property, try as field
        FieldInfo passiveField = characterType.GetField("passive", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
        if (passiveField != null)
        {
            string passiveValue = passiveField.GetValue(characterData) as string;
            if (!string.IsNullOrEmpty(passiveValue))
            {
                return passiveValue;
            }
        }

        // Fallback: Try to access the PassiveSkill class directly if it exposes the string
        // This is a more direct approach if the CharacterScriptableObject's Passive property is not accessible
        passiveProperty = characterType.GetProperty("PassiveSkill");
        if (passiveProperty != null)
        {
            string passiveValue = passiveProperty.GetValue(characterData) as string;
            if (!string.IsNullOrEmpty(passiveValue))
            {
                return passiveValue;
            }
        }

        passiveField = characterType.GetField("passiveSkill", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
        if (passiveField != null)
        {
            string passiveValue = passiveField.GetValue(characterData) as string;
            if (!string.IsNullOrEmpty(passiveValue))
            {
                return passiveValue;
            }
        }

        if (enableDebugLogging)
        {
            Debug.LogWarning($"PassiveSkillManager: Could not find 'Passive' or 'PassiveSkill' in CharacterScriptableObject for {characterData.name}");
        }

        return null;
    }

    private void UpdateAllGimmickStates()
    {
        // Check ShopPassive state
        int shopPassiveValue = playerDataHolder.GetShopItem("ShopPassive");
        // Any positive count of the ShopPassive item unlocks passives; zero or less turns every
        // mapped gimmick off.
        bool isPassiveShopActive = shopPassiveValue > 0;

        if (enableDebugLogging)
        {
            Debug.Log($"PassiveSkillManager: ShopPassive = {shopPassiveValue}, Active = {isPassiveShopActive}");
        }

        if (!isPassiveShopActive)
        {
            // All gimmicks disabled when ShopPassive is 0 or not active
            SetAllGimmicksEnabled(false);
            // While the shop item is missing, IsPassiveActive always returns false.
            activePassiveStrings.Clear();
            return;
        }

        // Collect all active passive strings from tracked units
        HashSet<string> currentPassiveStrings = new HashSet<string>();
        foreach (var kvp in trackedUnits)
        {
            if (kvp.Key != null && kvp.Value != null)
            {
                currentPassiveStrings.Add(kvp.Value);
            }
        }

        activePassiveStrings = currentPassiveStrings;

        // Update each mapped gimmick
        foreach (var mapping in skillMappings)
        {
            if (mapping.gimmickComponent == null)
                continue;

            // Matching is exact and case-sensitive; a mapping with a null passiveString is never
            // enabled.
            bool shouldBeEnabled = activePassiveStrings.Contains(mapping.passiveString);
            bool currentlyEnabled = mapping.gimmickComponent.enabled;

            // Compare with the stored enabled state of this gimmick
            bool hasStoredState = gimmickEnabledStates.ContainsKey(mapping.gimmickComponent);
            bool wasOriginallyEnabled = hasStoredState && gimmickEnabledStates[mapping.gimmickComponent];

            // Only change state if it actually needs to change
            if (shouldBeEnabled != currentlyEnabled || (hasStoredState && wasOriginallyEnabled != currentlyEnabled))
            {
                SetGimmickEnabled(mapping.gimmickComponent, shouldBeEnabled);
                gimmickEnabledStates[mapping.gimmickComponent] = shouldBeEnabled;

                if (enableDebugLogging)
                {
                    Debug.Log($"PassiveSkillManager: {mapping.gimmickType} ({mapping.passiveString}) = {(shouldBeEnabled ? "ENABLED" : "DISABLED")}");
                }
            }
        }
    }

    private void SetGimmickEnabled(MonoBehaviour gimmickComponent, bool enabled)
    {
        if (gimmickComponent == null)
            return;

        // Both TempStatsBoostManager and EnemyKnockbackController also get their own switch call
        // after the component flag is set.
        gimmickComponent.enabled = enabled;

        // Handle special cases where we need to call specific enable methods
        if (enabled)
        {
            // Special handling for gimmicks that need explicit activation
            if (gimmickComponent is TempStatsBoostManager boostManager)
            {
                boostManager.EnableBoosts(true);
            }
            else if (gimmickComponent is EnemyKnockbackController knockbackController)
            {
                knockbackController.SetKnockbackEnabled(true);
            }
        }
        else
        {
            // Special handling for disabling
            if (gimmickComponent is TempStatsBoostManager boostManager)
            {
                boostManager.EnableBoosts(false);
            }
            else if (gimmickComponent is EnemyKnockbackController knockbackController)
            {
                knockbackController.SetKnockbackEnabled(false);
            }
        }
    }

    private void SetAllGimmicksEnabled(bool enabled)
    {
        // Does not update gimmickEnabledStates, so the next UpdateAllGimmickStates compares
        // against the state from before this call.
        foreach (var mapping in skillMappings)
        {
            if (mapping.gimmickComponent != null)
            {
                SetGimmickEnabled(mapping.gimmickComponent, enabled);
            }
        }

        if (enableDebugLogging)
        {
            Debug.Log($"PassiveSkillManager: All gimmicks {(enabled ? "ENABLED" : "DISABLED")}");
        }
    }

    // Public method to force a manual rescan
    public void ForceRescan()
    {
        RescanUnits();
        UpdateAllGimmickStates();
    }

    // Public method to get currently active passive strings (for debugging)
    public HashSet<string> GetActivePassiveStrings()
    {
        // Returns a copy, so callers cannot change the manager's set.
        return new HashSet<string>(activePassiveStrings);
    }

    // Public method to check if a specific passive is active
    public bool IsPassiveActive(string passiveString)
    {
        return activePassiveStrings.Contains(passiveString);
    }

    // Public method to get tracked unit count
    public int GetTrackedUnitsCount()
    {
        return trackedUnits.Count;
    }

    void OnDestroy()
    {
        // Disable all gimmicks on destroy to ensure clean state
        SetAllGimmicksEnabled(false);
    }
}
