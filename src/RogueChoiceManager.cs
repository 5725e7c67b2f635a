/*
 * Keeps the pools of skills, limit breaks, characters and weapons that the choice screens draw
 * from, along with counts of what has been picked so far. One instance is reached through the lazy
 * Instance property. Awake creates empty lists, then a coroutine fills skills, limit breaks and
 * filtered characters from the assigned assets once PlayerDataHolder exists; weapons enter only
 * through AddWeaponToPool. Each pick goes through AddToChosenRogue, which bumps its count, trims
 * capped weapons and skills, narrows skills once six S-prefixed keys exist, asks
 * RogueEvolveChecker to recheck evolves, and raises OnAllChoicesExhausted when skills and weapons
 * are both empty. A per-stage draw counter is reset on every single-mode scene load, and a static
 * flag carries that reset over when no instance exists yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static RogueSkillPool;

public class RogueChoiceManager : MonoBehaviour
{
    public const int WeaponSkillRollsPreferWeaponCount = 12;
    /// <summary>
    /// Per-stage draw counter handed out by AdvanceWeaponSkillRollIndex; it is zeroed on a
    /// single-mode scene load, by ResetPool, or in Awake when a reset is pending.
    /// </summary>
    int _weaponSkillBoxRollIndexInStage;
    /// <summary>
    /// Set when a single-mode scene loads while no instance is registered; the next Awake clears it
    /// and zeroes the counter, so the reset is not lost.
    /// </summary>
    static bool s_pendingWeaponSkillRollReset;

    //Data Storage Lists
    [SerializeField] List<RogueSkillPool.SkillEntry> skillPool;
    [SerializeField] List<RogueLBPool.LBEntry> lbPool;
    [SerializeField] List<RogueCharacterPool.CharacterEntry> characterPool;
    [SerializeField] List<RogueWeaponPool.WeaponEntry> actualWeaponPool;
    [SerializeField] StringIntDictionary chosenCharacter;
    [SerializeField] StringIntDictionary chosenRogue;

    //ScriptableObjects for Initialization
    [SerializeField] RogueSkillPool skillPoolAsset;
    [SerializeField] RogueLBPool lbPoolAsset;
    [SerializeField] RogueCharacterPool characterPoolAsset;
    /// <summary>
    /// The weapon asset is never bulk-loaded into ActualWeaponPool; AddWeaponToPool looks entries
    /// up in it one id at a time.
    /// </summary>
    [SerializeField] RogueWeaponPool weaponPoolAsset;

    [Header("Character Filter")]
    [SerializeField] private CharacterPoolFilter characterFilter;
    [SerializeField] private bool bypassCharacterFilter = false;


    /// <summary>
    /// Returns null once shutdown has been flagged, so late callers must null-check. Otherwise it
    /// finds an existing component in the scene, or creates a new GameObject with one. AddComponent
    /// runs that component's Awake, which registers it as _instance.
    /// </summary>
    public static RogueChoiceManager Instance {
        get {
            if (_shuttingDown) {
                Debug.LogWarning("[RogueChoiceManager] Instance requested during shutdown, returning null!");
                return null;
            }

            if (_instance == null) {
                _instance = FindObjectOfType<RogueChoiceManager>();
                if (_instance == null) {
                    GameObject go = new GameObject("RogueChoiceManager");
                    _instance = go.AddComponent<RogueChoiceManager>();
                }
            }
            return _instance;
        }
    }

    public List<RogueSkillPool.SkillEntry> SkillPool { get; private set; }
    public List<RogueLBPool.LBEntry> LBPool { get; private set; }
    public List<RogueCharacterPool.CharacterEntry> CharacterPool { get; private set; }
    public List<RogueWeaponPool.WeaponEntry> ActualWeaponPool { get; private set; }
    public Dictionary<string, int> ChosenCharacter { get; private set; }
    public Dictionary<string, int> ChosenRogue { get; private set; }

    //Bypass the filter if true, otherwise filter for only recruited characters
    public bool BypassCharacterFilter {
        get => bypassCharacterFilter;
        set {
            // Only a real change triggers a reload; assigning the current value does nothing.
            if (bypassCharacterFilter != value)
            {
                bypassCharacterFilter = value;
                LoadDataFromScriptableObjects(); // Reload if changed
            }
        }
    }

    /// <summary>
    /// Only skills and weapons count here, not limit breaks or characters. For example, 0 skills
    /// and 2 weapons still return true. Every call also writes a status report to the log.
    /// </summary>
    public bool HasAvailableChoices()
    {
        var availabilityStatus = GetAvailabilityStatus();
        LogAvailabilityStatus(availabilityStatus);
        return availabilityStatus.Any(status => status.Value > 0);
    }
    
    /// <summary>
    /// A pool that is null is reported as 0 rather than throwing.
    /// </summary>
    private Dictionary<string, int> GetAvailabilityStatus()
    {
        return new Dictionary<string, int>
        {
            { "Skills", SkillPool?.Count ?? 0 },
            { "Weapons", ActualWeaponPool?.Count ?? 0 }
        };
    }
    
    private void LogAvailabilityStatus(Dictionary<string, int> status)
    {
        string report = "🔍 Choice Availability Status:\n";
        foreach (var item in status)
        {
            string indicator = item.Value > 0 ? "✅" : "❌";
            report += $"{indicator} {item.Key}: {item.Value} available\n";
        }
        Debug.Log(report);
    }
    
    /// <summary>
    /// Logs the same availability report as HasAvailableChoices, because it calls it.
    /// </summary>
    public bool AreAllChoicesExhausted()
    {
        return !HasAvailableChoices();
    }
    /// <summary>
    /// Raised only from CheckForExhaustedChoices, so only after AddToChosenRogue. It fires again on
    /// each later pick while both pools stay empty.
    /// </summary>
    public event Action OnAllChoicesExhausted;
    
    static RogueChoiceManager _instance;
    /// <summary>
    /// Set by OnApplicationQuit, or by OnDisable/OnDestroy of the registered instance; only Awake
    /// sets it back to false.
    /// </summary>
    static bool _shuttingDown = false;

    // Global reset before any Awake (subscribed outside SceneManagement inspector events, which fire after Awake).
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
    static void RegisterWeaponSkillRollResetOnSceneLoad()
    {
        // Removing the handler before adding it keeps a single subscription if this method runs
        // more than once.
        SceneManager.sceneLoaded -= OnSceneLoadedResetWeaponSkillRollCounter;
        SceneManager.sceneLoaded += OnSceneLoadedResetWeaponSkillRollCounter;
    }

    static void OnSceneLoadedResetWeaponSkillRollCounter(Scene scene, LoadSceneMode mode)
    {
        // Additive loads keep the current stage's draw count; only a full scene replacement starts
        // a new stage.
        if (mode != LoadSceneMode.Single)
            return;

        if (_instance != null)
            _instance.ResetWeaponSkillRollStageCounter();
        else
            s_pendingWeaponSkillRollReset = true;
    }

    public void ResetWeaponSkillRollStageCounter()
    {
        _weaponSkillBoxRollIndexInStage = 0;
    }

    // Returns the index of this draw on the current stage, then advances the counter.
    public int AdvanceWeaponSkillRollIndex()
    {
        // After a reset, three calls return 0, 1 and 2, and the counter is left at 3.
        int index = _weaponSkillBoxRollIndexInStage;
        _weaponSkillBoxRollIndexInStage++;
        return index;
    }
    
    void Awake()
    {
        // Ensure only one instance exists
        if (_instance != null && _instance != this)
        {
            Debug.LogWarning($"[RogueChoiceManager] Multiple instances detected! Destroying duplicate on GameObject '{gameObject.name}'");
            // Returning here skips list creation and loading, so the duplicate never touches
            // shared state before it is destroyed.
            Destroy(gameObject);
            return;
        }

        _instance = this;
        _shuttingDown = false;

        if (s_pendingWeaponSkillRollReset)
        {
            s_pendingWeaponSkillRollReset = false;
            ResetWeaponSkillRollStageCounter();
        }

        // The lists must exist before the coroutine starts. Until loading finishes, callers see
        // empty pools rather than null ones.
        InitializeLists();
        StartCoroutine(DelayedDataLoading());
    }

    void InitializeLists()
    {
        SkillPool = new List<RogueSkillPool.SkillEntry>();
        LBPool = new List<RogueLBPool.LBEntry>();
        CharacterPool = new List<RogueCharacterPool.CharacterEntry>();
        ActualWeaponPool = new List<RogueWeaponPool.WeaponEntry>();
        ChosenCharacter = new Dictionary<string, int>();
        ChosenRogue = new Dictionary<string, int>();
    }

    IEnumerator DelayedDataLoading()
    {
        // The loop below polls every frame with no timeout, so loading waits as long as
        // PlayerDataHolder is absent. The 0.1 s wait that follows is in scaled time.
        yield return null; // Wait one frame

        // Wait for PlayerDataHolder if it's needed
        while (PlayerDataHolder.Instance == null)
        {
            yield return null;
        }

        // Wait a bit more to ensure character/lb recruitment data is fully loaded
        yield return new WaitForSeconds(0.1f);

        LoadDataFromScriptableObjects();

        Debug.Log("Delayed data loading completed! ✅");
    }

    /// <summary>
    /// Appends to the lists as they currently stand; ResetPool clears them before calling this. The
    /// two non-bypass character branches read PlayerDataHolder.Instance, which DelayedDataLoading
    /// waits for before calling here.
    /// </summary>
    void LoadDataFromScriptableObjects()
    {
        Debug.Log("LoadDataFromScriptableObjects called");
        if (skillPoolAsset != null)
        {
            Debug.Log("Loading SkillPool from asset");
            SkillPool.AddRange(skillPoolAsset.skills);
            Debug.Log($"SkillPool loaded with {SkillPool.Count} entries");
        }
        else
        {
            Debug.LogWarning("SkillPoolAsset is not assigned!");
        }

        if (lbPoolAsset != null)
        {
            Debug.Log("Loading LBPool from asset");
            LBPool.AddRange(lbPoolAsset.lb);
            Debug.Log($"LBPool loaded with {LBPool.Count} entries");
        }
        else
        {
            Debug.LogWarning("LBPoolAsset is not assigned!");
        }

        if (characterPoolAsset != null)
        {
            Debug.Log($"Loading CharacterPool from asset (Bypass: {bypassCharacterFilter})");
            if (bypassCharacterFilter)
            {
                // BYPASS MODE: Use all characters from asset (for testing/debugging)
                CharacterPool.AddRange(characterPoolAsset.characters);
                Debug.Log($"🔓 Bypass mode: Loaded all {CharacterPool.Count} characters");
            }
            else
            {
                // Apply the character filter if assigned
                if (characterFilter != null)
                {
                    // When a filter asset is assigned, it replaces the recruitment check below
                    // entirely.
                    var filtered = characterFilter.ApplyFilter(characterPoolAsset.characters, PlayerDataHolder.Instance);
                    CharacterPool.AddRange(filtered);
                    Debug.Log($"🔍 Filter mode: Loaded {CharacterPool.Count} filtered characters");
                }
                else
                {
                    // Fallback to original recruitment-only filtering
                    var availableCharacters = PlayerDataHolder.Instance.GetCharacters();
                    // Keeps only asset characters whose characterId appears in the player's
                    // recruited list.
                    var filtered = characterPoolAsset.characters
                        .Where(character => availableCharacters.Contains(character.characterId))
                        .ToList();
                    CharacterPool.AddRange(filtered);
                    Debug.Log($"🔒 Normal mode: Loaded {CharacterPool.Count} filtered characters");
                }
            }
        }
        else
        {
            Debug.LogWarning("⚠️ CharacterPoolAsset is not assigned!");
        }

    }

    /// <summary>
    /// Loads the named asset from a Resources folder and copies its entries into a new list. Adding
    /// to or removing from the returned list leaves the asset's own list unchanged. The three
    /// loaders below follow the same pattern for limit breaks, characters and weapons.
    /// </summary>
    List<RogueSkillPool.SkillEntry> LoadSkillPoolFromScriptableObject(string poolName)
    {
        var skillPool = new List<RogueSkillPool.SkillEntry>();
        var skillPoolAsset = Resources.Load<RogueSkillPool>(poolName);
        foreach (var skill in skillPoolAsset.skills)
        {
            skillPool.Add(skill);
        }
        return skillPool;
    }

    List<RogueLBPool.LBEntry> LoadLBPoolFromScriptableObject(string poolName)
    {
        var lbPool = new List<RogueLBPool.LBEntry>();
        var lbPoolAsset = Resources.Load<RogueLBPool>(poolName);
        foreach (var lb in lbPoolAsset.lb)
        {
            lbPool.Add(lb);
        }
        return lbPool;
    }

    List<RogueCharacterPool.CharacterEntry> LoadCharacterPoolFromScriptableObject(string poolName)
    {
        var characterPool = new List<RogueCharacterPool.CharacterEntry>();
        var characterPoolAsset = Resources.Load<RogueCharacterPool>(poolName);
        foreach (var character in characterPoolAsset.characters)
        {
            characterPool.Add(character);
        }
        return characterPool;
    }

    List<RogueWeaponPool.WeaponEntry> LoadWeaponPoolFromScriptableObject(string poolName)
    {
        var weaponPool = new List<RogueWeaponPool.WeaponEntry>();
        var weaponPoolAsset = Resources.Load<RogueWeaponPool>(poolName);
        foreach (var weapon in weaponPoolAsset.weapons)
        {
            weaponPool.Add(weapon);
        }
        return weaponPool;
    }

    // Method to filter the SkillPool based on the selected skill types
    public void CheckAndFilterSkillPool()
    {
        // Collect skill IDs from ChosenRogue that start with "S"
        List<string> chosenSkillTypes = new();
        // Any key beginning with "S" counts here, whatever kind of upgrade it names.
        foreach (var entry in ChosenRogue)
            if (entry.Key.StartsWith("S")) chosenSkillTypes.Add(entry.Key);
            
        // Check if skill pool should be filtered based on number of chosen skill types (proxy for 6 skills)
        if (chosenSkillTypes.Count >= 6)
        {
            // Filter SkillPool to only include skills from chosen skill types
            SkillPool = SkillPool.Where(skill => chosenSkillTypes.Contains(skill.Id)).ToList();

            // Log the filtered skills for debugging
            Debug.Log("Filtered SkillPool to only include the chosen skill types:");
            // The filter assigns a new list instead of editing the old one. Any reference to
            // SkillPool taken before this point still holds the unfiltered entries.
            foreach (var skill in SkillPool)
            {
                Debug.Log(skill.Id);
            }
        }
    }

    /// <summary>
    /// Both checks compare for equality, so they act on the pick that reaches the cap. For example,
    /// once ChosenRogue["W1"] is 6, a later AddWeaponToPool("W1") adds the weapon and this
    /// immediately removes it again.
    /// </summary>
    void MonitorChosenRogue()
    {

        // Remove weapons from ActualWeaponPool if their count in ChosenRogue is 6
        foreach (var entry in ChosenRogue)
        {
            // Check for count 6 for weapons
                if (entry.Value == 6)
                {
                    // This runs for every key, not only weapon ids, and drops all weapons whose
                    // upgradeId matches.
                    ActualWeaponPool.RemoveAll(weapon => weapon.upgradeId == entry.Key);
                    Debug.Log($"Removed weapon {entry.Key} from ActualWeaponPool due to count reaching 6.");
                }
        }

        // Remove skills from SkillPool if their count in ChosenRogue reaches 5
        foreach (var entry in ChosenRogue)
        {
            // Check for count 5 for skills specifically
            if (entry.Key.StartsWith("S") && entry.Value == 5)
            {
                // The second loop removes every SkillPool entry with that Id once the skill's
                // count is exactly 5.
                SkillPool.RemoveAll(skill => skill.Id == entry.Key);
                Debug.Log($"Removed skill {entry.Key} from SkillPool due to count reaching 5.");
            }
        }
    }
    /// <summary>
    /// Counts picks per character id, starting at 1. RogueInitializeRandomizer treats three
    /// distinct ids as a full team.
    /// </summary>
    public void AddToChosenCharacter(string characterId)
    {
        if (ChosenCharacter.ContainsKey(characterId))
        {
            ChosenCharacter[characterId] += 1;
        }
        else
        {
            ChosenCharacter.Add(characterId, 1);
        }
    }

    // Method to find and add weapon from actualWeaponPool to ActualWeaponPool
    public void AddWeaponToPool(string upgradeID)
    {
        // Search for the weapon with the given upgradeID
        var weapon = weaponPoolAsset.GetWeaponEntryById(upgradeID);

        // An entry with an empty upgradeId is taken to mean the lookup found nothing. Calling this
        // twice with the same id adds the weapon twice.
        if (!string.IsNullOrEmpty(weapon.upgradeId))  // Check if the weapon was found
        {
            ActualWeaponPool.Add(weapon);  // Add the found weapon to ActualWeaponPool
            Debug.Log($"Weapon {weapon.upgradeId} added to ActualWeaponPool. Total weapons: {ActualWeaponPool.Count}");

            // Monitor ChosenRogue after adding the weapon
            MonitorChosenRogue();
        }
        else
        {
            Debug.LogWarning($"Weapon with upgradeID {upgradeID} not found.");
        }
    }

    // Method to update ChosenRogue with the upgradeId
    public void AddToChosenRogue(string upgradeId)
    {
        // Check if the upgradeId exists and increment its count
        if (ChosenRogue.ContainsKey(upgradeId))
        {
            // The order below matters: caps and the skill filter trim the pools before evolves are
            // checked, and the exhaustion check sees the trimmed counts.
            ChosenRogue[upgradeId] += 1;
        }
        else
        {
            ChosenRogue[upgradeId] = 1;
        }

        Debug.Log($"Added/Updated in ChosenRogue: {upgradeId} = {ChosenRogue[upgradeId]}");

        // Check for weapon and skill monitoring triggers
        MonitorChosenRogue();
        CheckAndFilterSkillPool();

        // Check for evolves after updating ChosenRogue
        RogueEvolveChecker rogueEvolveChecker = GetComponent<RogueEvolveChecker>();
        if (rogueEvolveChecker != null)
        {
            // The evolve checker is only found on this same GameObject; without one, evolve checks
            // are simply skipped.
            rogueEvolveChecker.CheckEvolves();
        }
        
        // Check if all choices are exhausted after adding to chosen rogue
        CheckForExhaustedChoices();
    }

    // Remove from all lists, the list name and match element
    public void RemoveCharacterAndUpgradesFromPool(GameObject unitObject)
    {
        // A null object, or a unit with no UnitsStats or character data, returns without logging
        // anything.
        if (unitObject == null)
        {
            return;
        }
        // Get the UnitsStats component from the unit itself or its children
        var unitsStats = unitObject.GetComponent<UnitsStats>()
                      ?? unitObject.GetComponentInParent<UnitsStats>()
                      ?? unitObject.GetComponentInChildren<UnitsStats>(true);

        // The lookup tries the object itself, then its parents, then its children including
        // inactive ones, and uses the first match.
        if (unitsStats == null || unitsStats.characterData == null)
        {
            return;
        }

        CharacterScriptableObject data = unitsStats.characterData;

        // Remove the character from the CharacterPool using its CharacterId
        RemoveFromList("CharacterPool", data.CharacterId);

        // Remove weapons if they exist
        if (!string.IsNullOrEmpty(data.AssociatedWeapon1))
        {
            // Each non-empty associated weapon id removes all matching entries from the weapon
            // pool. ChosenRogue counts are left untouched.
            RemoveFromList("ActualWeaponPool", data.AssociatedWeapon1);
        }
        if (!string.IsNullOrEmpty(data.AssociatedWeapon2))
        {
            RemoveFromList("ActualWeaponPool", data.AssociatedWeapon2);
        }
        if (!string.IsNullOrEmpty(data.AssociatedWeapon3))
        {
            RemoveFromList("ActualWeaponPool", data.AssociatedWeapon3);
        }

        if (LBPool != null && !string.IsNullOrEmpty(data.InternalName))
        {
            // Matching ids are collected into a list before any removal, because RemoveFromList
            // edits LBPool and that list could not be changed while this query is still
            // enumerating it.
            var lbsToRemove = LBPool
                .Where(entry => entry.LBRogueChoice is RogueLB lbData && lbData != null && lbData.orginalName == data.InternalName)
                .Select(entry => entry.lbId)
                .ToList();

            foreach (var lbId in lbsToRemove)
            {
                RemoveFromList("LBPool", lbId);
            }
        }

        Debug.Log($"🔄 Removed character {data.CharacterId} and associated upgrades from rogue pool (unit removed from stage).");
    }

    // Method to remove item by ID from specified pool
    public void RemoveFromList(string poolName, string id)
    {
        // The pool is chosen by its exact name string; any other string changes nothing and only
        // logs a warning. Each case removes every entry whose id matches, not only the first one.
        int beforeCount, afterCount;

        switch (poolName)
        {
            case "SkillPool":
                beforeCount = SkillPool.Count;
                SkillPool.RemoveAll(skill => skill.Id == id);
                afterCount = SkillPool.Count;
                LogRemovalResult(poolName, id, beforeCount, afterCount);
                break;

            case "LBPool":
                beforeCount = LBPool.Count;
                LBPool.RemoveAll(lb => lb.lbId == id);
                afterCount = LBPool.Count;
                LogRemovalResult(poolName, id, beforeCount, afterCount);
                break;

            case "CharacterPool":
                beforeCount = CharacterPool.Count;
                CharacterPool.RemoveAll(characters => characters.characterId == id);
                afterCount = CharacterPool.Count;
                LogRemovalResult(poolName, id, beforeCount, afterCount);
                break;
            case "ActualWeaponPool":
                beforeCount = ActualWeaponPool.Count;
                ActualWeaponPool.RemoveAll(weapons => weapons.upgradeId == id);
                afterCount = ActualWeaponPool.Count;
                LogRemovalResult(poolName, id, beforeCount, afterCount);
                break;
            default:
                Debug.LogWarning($"⚠️ Unknown pool name: {poolName}");
                break;
        }
    }

    void LogRemovalResult(string poolName, string id, int beforeCount, int afterCount)
    {
        // For example, a pool that goes from 5 to 3 logs 2 removed items; a result of 0 logs that
        // no items were found instead.
        int removedCount = beforeCount - afterCount;
        if (removedCount > 0)
        {
            Debug.Log($"✅ Removed {removedCount} item(s) with ID '{id}' from {poolName}. Pool size: {beforeCount} → {afterCount}");
        }
        else
        {
            Debug.Log($"ℹ️ No items with ID '{id}' found in {poolName}. Pool size remains at {afterCount}");
        }
    }
    
    void CheckForExhaustedChoices()
    {
        // This applies the same rule as HasAvailableChoices: limit breaks and characters do not
        // keep the run from counting as exhausted.
        if (AreAllChoicesExhausted())
        {
            Debug.Log("All choices have been exhausted. Invoking OnAllChoicesExhausted event.");
            OnAllChoicesExhausted?.Invoke();
        }
    }

    /// <summary>
    /// Clears and reloads skills, limit breaks and characters. The weapon pool stays empty until weapons are
    /// added again.
    /// </summary>
    public void ResetPool()
    {
        // The lists are cleared in place, so references held elsewhere see them empty and then
        // refilled.
        SkillPool.Clear();
        LBPool.Clear();
        CharacterPool.Clear();
        ActualWeaponPool.Clear();
        LoadDataFromScriptableObjects();
        ChosenCharacter.Clear();
        ChosenRogue.Clear();
        // Picks and the stage draw counter are reset as well, so the caps and the six-skill filter
        // start again from zero.
        ResetWeaponSkillRollStageCounter();
    }
    
    void OnApplicationQuit()
    {
        // After this point, Instance returns null for the rest of the quit.
        _shuttingDown = true;
    }
    
    void OnDisable()
    {
        // Only the registered instance flags shutdown, so disabling a duplicate leaves Instance
        // usable.
        if (_instance == this)
            _shuttingDown = true;
    }
    
    void OnDestroy()
    {
        if (_instance == this)
        {
            _shuttingDown = true;
            // Instance stays null afterward instead of creating a replacement, because
            // _shuttingDown is still true until another instance runs Awake.
            _instance = null;
            // Clear references to prevent stale data
            SkillPool?.Clear();
            LBPool?.Clear();
            CharacterPool?.Clear();
            ActualWeaponPool?.Clear();
            ChosenCharacter?.Clear();
            ChosenRogue?.Clear();
        }
    }
    
}
