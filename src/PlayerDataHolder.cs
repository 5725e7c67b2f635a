/*
 * Keeps the player's save record in memory and writes it through SaveSystem after most changes.
 * The record holds story keys, progress entries, unlocked characters, currency, shop levels,
 * character ranks, key/value settings, fulfilled criteria and cheat flags. The first instance
 * becomes the static Instance, survives scene loads and loads any existing save in Awake; any
 * later instance destroys itself. The PlayerData property packs the fields into one object for
 * SaveSystem and unpacks a loaded one, and events tell listeners about unlocks, currency, shop and
 * criteria changes. Rank gains can be batched and applied together by FinalizeRankUpdates, static
 * counters track consecutive losses for a one-time redirect, and restore points are stored as
 * three reserved keys inside settings.
 */
using System;
using System.Collections.Generic;
using Naninovel;
using UnityEngine;

public class PlayerDataHolder : MonoBehaviour
{
    /// <summary>
    /// These serialized fields are the live save state; the PlayerData getter and the getter
    /// methods hand out these same list objects, so a caller editing a returned list changes the
    /// holder directly.
    /// </summary>
    [SerializeField] private List<string> story = new List<string>();
    [SerializeField] private List<string> progress = new List<string>();
    [SerializeField] private List<string> characters = new List<string>();
    [SerializeField] private int currency;
    [SerializeField] private List<ShopItem> shop = new List<ShopItem>();
    [SerializeField] private List<string> score = new List<string>();
    /// <summary>
    /// Each entry maps a character key to a list of ints addressed by the rank index;
    /// FinalizeRankUpdates and ApplyRankUpdateImmediately pad that list with zeros when an index is
    /// past its end.
    /// </summary>
    [SerializeField] private List<CharacterRankEntry> characterRank = new List<CharacterRankEntry>();
    [SerializeField] private List<SettingEntry> settings = new List<SettingEntry>();
    [SerializeField] private List<string> fulfilledCriteria = new List<string>();
    /// <summary>
    /// The cheat methods only read and write element 0, so any further entries are ignored.
    /// </summary>
    [SerializeField] private List<CheatEntry> cheat = new List<CheatEntry>();
    
    // Temporary storage for batching rank updates
    private Dictionary<string, Dictionary<int, int>> tempRankUpdates = new Dictionary<string, Dictionary<int, int>>();
    
    // Consecutive Loss Settings
    [Header("Consecutive Loss Settings")]
    [Tooltip("Set to false to disable consecutive loss counting and special-scene redirect.")]
    [SerializeField] private bool consecutiveLossCountingEnabled = true;
    /// <summary>
    /// Number of counted losses at which ConsecutiveLossReached flips; with 3, the third
    /// IncrementConsecutiveLoss call without a ResetConsecutiveLoss in between sets it.
    /// </summary>
    [SerializeField] private int consecutiveLossThreshold = 3;

    /// <summary>
    /// Also read by the static ShouldRedirectToAVG through Instance, so turning it off in the
    /// Inspector blocks the redirect even if the flag is already set.
    /// </summary>
    public bool ConsecutiveLossCountingEnabled => consecutiveLossCountingEnabled;
    
    // Consecutive Loss Tracking
    public static int ConsecutiveLoss { get; private set; } = 0;
    /// <summary>
    /// These statics are not part of PlayerData, so they are never written to the save file and
    /// start from their defaults on each run.
    /// </summary>
    public static bool ConsecutiveLossReached { get; private set; } = false;
    /// <summary>
    /// Set by MarkAVGRedirectComplete and cleared only by ResetConsecutiveLossTracking.
    /// </summary>
    private static bool hasRedirectedToAVG = false; // Ensures we only redirect once
    
    /// <summary>
    /// Assigned by the first Awake; every static member that needs per-instance settings goes
    /// through it.
    /// </summary>
    public static PlayerDataHolder Instance { get; private set; }
    
    public PlayerData PlayerData
    {
        get
        {
            // Creates a new wrapper on each call, but the lists inside are the holder's own, so
            // SaveSystem serializes the live lists.
            return new PlayerData
            {
                Story = story,
                Progress = progress,
                Character = characters,
                Currency = currency,
                Shop = shop,
                Score = score,
                CharacterRank = characterRank,
                Setting = settings,
                FulfilledCriteria = fulfilledCriteria,
                Cheat = cheat
            };
        }
        // Adopts the incoming lists by reference; only FulfilledCriteria and Cheat are replaced
        // with empty lists when null, while the other fields take whatever the loaded object
        // holds.
        set
        {
            story = value.Story;
            progress = value.Progress;
            characters = value.Character;
            currency = value.Currency;
            shop = value.Shop;
            score = value.Score;
            characterRank = value.CharacterRank;
            settings = value.Setting;
            fulfilledCriteria = value.FulfilledCriteria ?? new List<string>();
            cheat = value.Cheat ?? new List<CheatEntry>();
        }
    }
    
    /// <summary>
    /// Raised with the character key, and only when AddCharacter actually adds a new one.
    /// </summary>
    public event Action<string> OnCharacterUnlocked;
    public event Action OnCurrencyChanged;
    public event Action OnFulfilledCriteriaChanged;
    public event Action OnShopChanged;
    /// <summary>
    /// Holds the last key added by AddCharacter until GetRecentUnlock or ClearRecentUnlock empties
    /// it; a second unlock before that overwrites the first.
    /// </summary>
    private string recentlyUnlockedCharacter;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // Keeps the holder alive across scene loads so Instance stays valid.
            DontDestroyOnLoad(gameObject);
            
            // Try to load existing save data
            PlayerData loadedData = SaveSystem.LoadPlayerData();
            // With no save on disk the serialized field values stay as they are; InitializeNewGame
            // is not called from here.
            if (loadedData != null)
            {
                LoadGame(loadedData);
            }
        }
        else
        {
            // A duplicate is destroyed before loading anything, so it never overwrites the first
            // instance's state.
            Destroy(gameObject);
        }
    }
    
    // Initialize new game with default values
    public void InitializeNewGame()
    {
        // Initialize with default starting characters
        characters = new List<string> { "O", "A", "T" };
        // Only three characters start unlocked, yet characterRank below gets rows for six keys, so
        // batched rank gains apply to a character even before it is unlocked.
        currency = 0;
        
        // Initialize shop items
        shop = new List<ShopItem>
        {
            new ShopItem { Key = "ShopMight", Value = 0 },
            new ShopItem { Key = "ShopHealth", Value = 0 },
            new ShopItem { Key = "ShopCooldown", Value = 0 },
            new ShopItem { Key = "ShopMoveSpeed", Value = 0 },
            new ShopItem { Key = "ShopCritChance", Value = 0 },
            new ShopItem { Key = "ShopYield", Value = 0 },
            new ShopItem { Key = "ShopReroll", Value = 0 },
            new ShopItem { Key = "ShopRevive", Value = 0 },
            new ShopItem { Key = "ShopPrepare", Value = 0 },
            new ShopItem { Key = "ShopPassive", Value = 0 }
        };

        // Initialize character ranks
        characterRank = new List<CharacterRankEntry> 
        { 
            new CharacterRankEntry { Key = "O", Values = new List<int> { 0, 0, 0 } },
            new CharacterRankEntry { Key = "A", Values = new List<int> { 0, 0, 0 } },
            new CharacterRankEntry { Key = "T", Values = new List<int> { 0, 0, 0 } },
            new CharacterRankEntry { Key = "C", Values = new List<int> { 0, 0, 0 } },
            new CharacterRankEntry { Key = "G", Values = new List<int> { 0, 0, 0 } },
            new CharacterRankEntry { Key = "L", Values = new List<int> { 0, 0, 0 } }
        };
        
        // Initialize empty lists
        progress = new List<string>();
        story = new List<string>();
        settings = new List<SettingEntry>();
        fulfilledCriteria = new List<string>();
        // Seeds the single entry that the cheat getters and setters read at index 0.
        cheat = new List<CheatEntry> { new CheatEntry { Easy = false, God = false } };
        
        // Reset consecutive loss tracking for new game
        ResetConsecutiveLossTracking();
        
        // Writes the fresh defaults at once, replacing any earlier save.
        SaveGame();
    }
    
    // Consecutive Loss Methods
    public void IncrementConsecutiveLoss()
    {
        // With counting disabled the counter never moves, and ShouldRedirectToAVG returns false.
        if (!ConsecutiveLossCountingEnabled)
        {
            return;
        }
        ConsecutiveLoss++;
        Debug.Log($"Consecutive Loss incremented to: {ConsecutiveLoss}");
        
        // Check if we've reached the threshold (one-time trigger)
        if (ConsecutiveLoss >= consecutiveLossThreshold && !ConsecutiveLossReached)
        {
            // Once set it survives ResetConsecutiveLoss; with threshold 3, losses 1, 2, 3 set it
            // on the third, and a fourth loss leaves it true without logging again.
            ConsecutiveLossReached = true;
            Debug.Log($"Consecutive Loss threshold reached! ConsecutiveLossReached set to true ({ConsecutiveLoss}/{consecutiveLossThreshold})");
        }
    }
    
    /// <summary>
    /// Zeroes only the running count, so a new streak must climb from zero again.
    /// </summary>
    public void ResetConsecutiveLoss()
    {
        ConsecutiveLoss = 0;
        // CRITICAL: Do NOT reset ConsecutiveLossReached or hasRedirectedToAVG when losing a round!
        // The redirect should only happen once for the entire playthrough.
        Debug.Log("Consecutive Loss reset to 0 (ConsecutiveLossReached and hasRedirectedToAVG remain unchanged)");
    }
    
    /// <summary>
    /// Called from InitializeNewGame, which is the only place here that clears the one-time flags.
    /// </summary>
    private void ResetConsecutiveLossTracking()
    {
        ConsecutiveLoss = 0;
        ConsecutiveLossReached = false;
        hasRedirectedToAVG = false;
        Debug.Log("Consecutive Loss tracking reset for new game");
    }
    
    // Mark AVG redirect as complete
    public static void MarkAVGRedirectComplete()
    {
        // Static, so it works even when no holder exists.
        hasRedirectedToAVG = true;
        Debug.Log("AVG redirect marked as complete - will not redirect again until ConsecutiveLossReached is reset");
    }
    
    // Check if we should redirect to AVG scene
    public static bool ShouldRedirectToAVG()
    {
        // Returns true from the moment the flag is set until MarkAVGRedirectComplete is called, on
        // every check in between.
        if (Instance == null || !Instance.ConsecutiveLossCountingEnabled)
        {
            return false;
        }
        return ConsecutiveLossReached && !hasRedirectedToAVG;
    }
    
    // This method is called from Naninovel scripts to set the flag
    public static void SetConsecutiveLossReached()
    {
        // Sets the flag without checking the threshold or ConsecutiveLossCountingEnabled;
        // ShouldRedirectToAVG still returns false when counting is disabled.
        ConsecutiveLossReached = true;
        Debug.Log("ConsecutiveLossReached set to true via Naninovel command");
    }
    
    // Load game from a PlayerData object (existing save)
    public void LoadGame(PlayerData loadedData)
    {
        // Replaces the state, then raises the criteria and shop events so listeners refresh; the
        // currency and unlock events are not raised on load.
        PlayerData = loadedData;
        OnFulfilledCriteriaChanged?.Invoke();
        OnShopChanged?.Invoke();
    }
    
    /// <summary>
    /// No change check is made, so each call writes the whole record again.
    /// </summary>
    public void SaveGame()
    {
        // Save the current state
        SaveSystem.SavePlayerData(PlayerData);
    }

    public void AddStoryProgress(string storyKey)
    {
        // A key already present is ignored: nothing is saved and no event fires.
        if(!story.Contains(storyKey))
        {
            story.Add(storyKey);
            SaveGame();
            OnFulfilledCriteriaChanged?.Invoke();
            Debug.Log($"📖 New story progress added: {storyKey}");
        }
    }

    public void AddProgress(string newProgress)
    {
        // Unlike AddStoryProgress there is no duplicate check, so the same entry can be appended
        // many times.
        progress.Add(newProgress);
        SaveGame();
        OnFulfilledCriteriaChanged?.Invoke();
        Debug.Log($"📖 New progress added: {newProgress}");
    }
    
    public void AddCharacter(string character)
    {
        Debug.Log($"🎭 Attempting to add character: {character}");
        if (!characters.Contains(character))
        {
            characters.Add(character);
            // Recorded for GetRecentUnlock and HasPendingUnlock.
            recentlyUnlockedCharacter = character;
            SaveGame();
            
            // The gallery update is skipped when no GallerySave exists.
            if (GallerySave.Instance != null)
            {
                GallerySave.Instance.SaveMenu(character);
            }
            
            // Notify listeners
            OnCharacterUnlocked?.Invoke(character);
            Debug.Log($"✨ New character unlocked: {character}");
        }
        else
        {
            Debug.Log($"⚠️ Character {character} already unlocked");
        }
    }

    /// <summary>
    /// Consumes the pending unlock: a second call right after returns null.
    /// </summary>
    public string GetRecentUnlock()
    {
        var unlock = recentlyUnlockedCharacter;
        recentlyUnlockedCharacter = null; // Clear after getting
        return unlock;
    }

    /// <summary>
    /// Only peeks; the pending unlock stays until read or cleared.
    /// </summary>
    public bool HasPendingUnlock()
    {
        return !string.IsNullOrEmpty(recentlyUnlockedCharacter);
    }

    public void ClearRecentUnlock()
    {
        recentlyUnlockedCharacter = null;
    }
    
    public void UpdateCurrency(int amount)
    {
        // The amount is added as given, so a negative value spends currency.
        currency += amount;
        SaveGame();
        OnCurrencyChanged?.Invoke();
    }
    
    public void UpdateShopItem(string item, int count)
    {
        // Unknown keys are ignored with no save or event; for known keys count replaces the stored
        // level rather than adding to it.
        var shopItem = shop.Find(s => s.Key == item);
        if (shopItem != null)
        {
            shopItem.Value = count;
            SaveGame();
            OnShopChanged?.Invoke();
        }
    }

    public int GetShopItem(string item)
    {
        var shopItem = shop.Find(s => s.Key == item);
        // Unknown items read as 0, the same as an item never bought.
        return shopItem != null ? shopItem.Value : 0;
    }
    
    /// <summary>
    /// Only accumulates in memory; characterRank and the save are untouched until
    /// FinalizeRankUpdates. For example, ("A", 5) then ("A", 2) at index 0 leaves a pending +7.
    /// </summary>
    public void UpdateCharacterRank(string character, int rank, int index = 0)
    {
        // Store updates in temp dictionary instead of directly modifying
        if (!tempRankUpdates.ContainsKey(character))
        {
            tempRankUpdates[character] = new Dictionary<int, int>();
        }
        
        if (!tempRankUpdates[character].ContainsKey(index))
        {
            tempRankUpdates[character][index] = 0;
        }
        
        // Add to the accumulated rank update
        tempRankUpdates[character][index] += rank;
        
        Debug.Log($"📝 Stored rank update for {character}: +{rank} at index {index}");
    }

    public void FinalizeRankUpdates()
    {
        // With nothing pending there is no save.
        if (tempRankUpdates.Count == 0) return;
        
        // Apply all stored updates
        foreach (var characterUpdate in tempRankUpdates)
        {
            string character = characterUpdate.Key;
            Dictionary<int, int> rankUpdates = characterUpdate.Value;
            
            var characterRankData = characterRank.Find(c => c.Key == character);
            // Updates for keys missing from characterRank are dropped but still cleared below.
            if (characterRankData != null)
            {
                foreach (var indexUpdate in rankUpdates)
                {
                    int index = indexUpdate.Key;
                    int updateValue = indexUpdate.Value;
                    
                    // Ensure we have enough indices
                    while (characterRankData.Values.Count <= index)
                    {
                        // With Values {0, 0, 0} and index 4, two zeros are appended to make five
                        // entries before adding at [4].
                        characterRankData.Values.Add(0);
                    }
                    
                    characterRankData.Values[index] += updateValue;
                    Debug.Log($"✅ Applied rank update for {character}: +{updateValue} at index {index}");
                }
            }
        }
        
        // Clear the temporary storage
        tempRankUpdates.Clear();
        
        // Save all changes at once
        SaveGame();
        Debug.Log("💾 Rank updates finalized and saved!");
    }

    /// <summary>
    /// Skips the batch and saves at once; any pending batched gain for the same character stays
    /// queued and is added on top later.
    /// </summary>
    public void ApplyRankUpdateImmediately(string character, int rank, int index = 0)
    {
        var characterRankData = characterRank.Find(c => c.Key == character);
        if (characterRankData != null)
        {
            // Ensure we have enough indices
            while (characterRankData.Values.Count <= index)
            {
                characterRankData.Values.Add(0);
            }
            
            characterRankData.Values[index] += rank;
            SaveGame();
        }
    }
    
    /// <summary>
    /// Inserts or overwrites by key but does not save; the restore-point methods call SaveGame
    /// themselves.
    /// </summary>
    public void UpdateSetting(string key, string value)
    {
        var setting = settings.Find(s => s.Key == key);
        if (setting != null)
        {
            setting.Value = value;
        }
        else
        {
            settings.Add(new SettingEntry { Key = key, Value = value });
        }
    }
    
    // Getter methods
    public List<string> GetProgress() => progress;
    /// <summary>
    /// These return the live lists, so a caller's edits are neither saved nor signalled until some
    /// later SaveGame.
    /// </summary>
    public List<string> GetCharacters() => characters;
    public int GetCurrency() => currency;
    public List<ShopItem> GetShopItems() => shop;
    public List<string> GetScore() => score;
    public List<CharacterRankEntry> GetCharacterRanks() => characterRank;
    public List<SettingEntry> GetSettings() => settings;
    public bool HasSeenStory(string storyKey) => story.Contains(storyKey);
    public List<string> GetStoryProgress() => story;

    public bool IsCriteriaFulfilled(string criteriaId)
    {
        return fulfilledCriteria.Contains(criteriaId);
    }

    public List<string> GetFulfilledCriteria()
    {
        return fulfilledCriteria;
    }

    /// <summary>
    /// Duplicates are ignored, so the event fires once per new criterion.
    /// </summary>
    public void MarkCriteriaFulfilled(string criteriaId)
    {
        if (!fulfilledCriteria.Contains(criteriaId))
        {
            fulfilledCriteria.Add(criteriaId);
            SaveGame();
            OnFulfilledCriteriaChanged?.Invoke();
        }
    }
    
    // Restore Point Methods
    public void SetRestorePoint(string sceneName, string scriptName = null)
    {
        // A null script is stored as an empty string.
        UpdateSetting("RestorePoint_Scene", sceneName);
        UpdateSetting("RestorePoint_Script", scriptName ?? "");
        
        // Check if the restore point is valid (has actual content)
        bool isValid = !(sceneName == "AVG" && string.IsNullOrEmpty(scriptName));
        // ("AVG", null) is stored as invalid, while ("Inn", null) and ("AVG", "x") are stored as
        // valid.
        UpdateSetting("RestorePoint_Valid", isValid ? "true" : "false");
        
        SaveGame();
        
        Debug.Log($"📸 Restore point set: Scene={sceneName}, Script={scriptName}");
    }
    
    public void ClearRestorePoint()
    {
        UpdateSetting("RestorePoint_Scene", "");
        UpdateSetting("RestorePoint_Script", "");
        UpdateSetting("RestorePoint_Valid", "false");
        SaveGame();
        
        Debug.Log("🗑️ Restore point cleared");
    }
    
    /// <summary>
    /// Needs both a non-empty scene and the literal "true", so a cleared point never counts.
    /// </summary>
    public bool HasValidRestorePoint()
    {
        string scene = GetSettingValue("RestorePoint_Scene");
        string valid = GetSettingValue("RestorePoint_Valid");
        
        return !string.IsNullOrEmpty(scene) && valid == "true";
    }
    
    public string GetRestorePointScene()
    {
        return GetSettingValue("RestorePoint_Scene");
    }
    
    public string GetRestorePointScript()
    {
        return GetSettingValue("RestorePoint_Script");
    }
    
    /// <summary>
    /// A missing key reads as an empty string, the same as a cleared value.
    /// </summary>
    private string GetSettingValue(string key)
    {
        var setting = settings.Find(s => s.Key == key);
        return setting?.Value ?? "";
    }
    
    /// <summary>
    /// Empties the in-memory record and deletes the file without saving or raising events; shop and
    /// characterRank are left empty, so shop and rank updates do nothing until InitializeNewGame or
    /// a load refills them.
    /// </summary>
    public void DeletePlayerData()
    {
        // Clear all lists and reset values
        story.Clear();
        progress.Clear();
        characters.Clear();
        currency = 0;
        shop.Clear();
        score.Clear();
        characterRank.Clear();
        settings.Clear();
        fulfilledCriteria.Clear();
        cheat.Clear();
        
        // Delete the saved data file
        SaveSystem.DeletePlayerData();
        
        Debug.Log("🗑️ Player data has been deleted!");
    }
    
    // Cheat Methods
    private CheatEntry GetOrCreateCheatEntry()
    {
        // Recreates and saves the default entry when the list is missing or empty, so the setters
        // always have element 0.
        if (cheat == null || cheat.Count == 0)
        {
            cheat = new List<CheatEntry> { new CheatEntry { Easy = false, God = false } };
            SaveGame();
        }
        return cheat[0];
    }

    public bool GetCheatEasy()
    {
        // Unlike the setters this never creates an entry; a missing one reads as false.
        if (cheat == null || cheat.Count == 0)
        {
            return false;
        }
        return cheat[0].Easy;
    }

    public void SetCheatEasy(bool value)
    {
        var entry = GetOrCreateCheatEntry();
        entry.Easy = value;
        SaveGame();
        Debug.Log($"Cheat Easy mode set to: {value}");
    }

    public bool GetCheatGod()
    {
        if (cheat == null || cheat.Count == 0)
        {
            return false;
        }
        return cheat[0].God;
    }

    public void SetCheatGod(bool value)
    {
        var entry = GetOrCreateCheatEntry();
        entry.God = value;
        SaveGame();
        Debug.Log($"Cheat God mode set to: {value}");
    }
}
