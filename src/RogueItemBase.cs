using UnityEngine;

/// <summary>
/// Shared base for every choice asset; upgradeId is the key the pools look items up by.
/// </summary>
public class RogueItemBase : ScriptableObject
{
    public string upgradeId;      // Unique ID for the item

    public Sprite FullCharacterPortrait; // For UI display if needed
    public Sprite CenterPixel;     // For UI display if needed
    public string systemName;      // Internal name matching the ID
    public string displayName;     // Name shown to player (key in csv)
}
