using UnityEngine;


/// <summary>
/// ScriptableObject that stores character name to avatar mappings for the visual novel UI
/// </summary>
[CreateAssetMenu(fileName = "CharacterAvatarData", menuName = "Naninovel/Character Avatar Data")]
public class CharacterAvatarData : ScriptableObject
{
    /// <summary>
    /// Matching is case-insensitive and ordinal, so "joey" finds "Joey".
    /// </summary>
    [System.Serializable]
    public class CharacterAvatar
    {
        [Tooltip("Character name/ID (must match what appears in the backlog)")]
        public string characterName;

        [Tooltip("Avatar image for this character")]
        public Sprite avatarSprite;

        [Tooltip("Optional: Alternative names this character might use")]
        public string[] alternativeNames;
    }

    [Header("Character Avatars")]
    [Tooltip("List of characters and their avatar images")]
    public CharacterAvatar[] characters;

    /// <summary>
    /// Get avatar sprite for a character name
    /// </summary>
    /// <param name="characterName">The character name to look up</param>
    /// <returns>The avatar sprite, or null if not found</returns>
    public Sprite GetAvatarForCharacter(string characterName)
    {
        // Null or empty names and an unassigned list both return null instead of searching.
        if (string.IsNullOrEmpty(characterName) || characters == null)
            return null;

        // First try exact match
        foreach (var character in characters)
        {
            // An entry with a null characterName throws here rather than being skipped.
            if (character.characterName.Equals(characterName, System.StringComparison.OrdinalIgnoreCase))
            {
                // With duplicate names the first entry in the array wins.
                return character.avatarSprite;
            }
        }

        // Then try alternative names
        foreach (var character in characters)
        {
            if (character.alternativeNames != null)
            {
                foreach (var altName in character.alternativeNames)
                {
                    // A null entry inside alternativeNames throws here.
                    if (altName.Equals(characterName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        return character.avatarSprite;
                    }
                }
            }
        }

        return null; // No avatar found for this character
    }

    /// <summary>
    /// Check if a character has an avatar
    /// </summary>
    /// <param name="characterName">The character name to check</param>
    /// <returns>True if avatar exists for this character</returns>
    public bool HasAvatarForCharacter(string characterName)
    {
        // An entry that matches but has no sprite assigned counts as having no avatar.
        return GetAvatarForCharacter(characterName) != null;
    }

    /// <summary>
    /// Get all character names that have avatars
    /// </summary>
    /// <returns>Array of character names</returns>
    public string[] GetAllCharacterNames()
    {
        if (characters == null) return new string[0];

        string[] names = new string[characters.Length];
        for (int i = 0; i < characters.Length; i++)
        {
            // Only primary names are returned, including entries whose sprite is unassigned.
            names[i] = characters[i].characterName;
        }
        return names;
    }
}
