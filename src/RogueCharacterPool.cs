/*
 * Stores character entries, each pairing an id with a choice asset, and looks them up by id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "RogueCharacterPool", menuName = "New Rogue System/Character Pool")]
public class RogueCharacterPool : ScriptableObject
{
    public List<CharacterEntry> characters;

    /// <summary>
    /// The first matching entry is returned. With no match, the result is a default entry whose id
    /// and asset are null.
    /// </summary>
    public CharacterEntry GetCharacterEntryById(string id)
    {
        return characters.FirstOrDefault(characters => characters.characterId == id);
    }

    [System.Serializable]
    public struct CharacterEntry
    {
        public string characterId;
        public ScriptableObject newCharacterRogueChoice;
    }
}
