/*
 * Serializable player save record plus the small entry classes its lists hold. The [field:
 * SerializeField] attributes let Unity's serializer store each auto-property's backing field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ShopItem
{
    /// <summary>
    /// Key pairs with an int Value; nothing here stops two entries from sharing a Key.
    /// </summary>
    public string Key;
    public int Value;
}

[Serializable]
public class CharacterRankEntry
{
    public string Key;
    /// <summary>
    /// Not initialized here, so Values is null until it is assigned.
    /// </summary>
    public List<int> Values;
}

[Serializable]
public class SettingEntry
{
    public string Key;
    public string Value;
}

[Serializable]
public class CheatEntry
{
    public bool Easy;
    public bool God;
}

// Data container for saving/loading
[Serializable]
public class PlayerData
{
    [field: SerializeField]
    public List<string> Story { get; set; }
    [field: SerializeField]
    public List<string> Progress { get; set; }
    [field: SerializeField]
    public List<string> Character { get; set; }
    [field: SerializeField]
    public int Currency { get; set; }
    [field: SerializeField]
    public List<ShopItem> Shop { get; set; }
    [field: SerializeField]
    public List<string> Score { get; set; }
    [field: SerializeField]
    public List<CharacterRankEntry> CharacterRank { get; set; }
    [field: SerializeField]
    public List<SettingEntry> Setting { get; set; }
    [field: SerializeField]
    public List<string> FulfilledCriteria { get; set; }
    [field: SerializeField]
    public List<CheatEntry> Cheat { get; set; }

    // Constructor to initialize lists
    public PlayerData()
    {
        // Each list starts empty, not null, so a fresh PlayerData can take Add calls at once;
        // Currency keeps its default of 0.
        Story = new List<string>();
        Progress = new List<string>();
        Character = new List<string>();
        Shop = new List<ShopItem>();
        Score = new List<string>();
        CharacterRank = new List<CharacterRankEntry>();
        Setting = new List<SettingEntry>();
        FulfilledCriteria = new List<string>();
        Cheat = new List<CheatEntry>();
    }
}
