/*
 * Stores showreel characters in a ScriptableObject asset, created from the Showreel menu, with
 * lookup by id.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ShowreelCharacterData
{
    public string id;            // Unique ID, e.g. "char_sakura"
    public string displayName;   // e.g. "Sakura"
    public Sprite portrait;      // Sprite for the reel
}

[CreateAssetMenu(menuName = "Showreel/Character Database")]
public class ShowreelCharacterDatabase : ScriptableObject
{
    public List<ShowreelCharacterData> characters = new List<ShowreelCharacterData>();
    
    public ShowreelCharacterData GetById(string id)
    {
        // Scans the list in order and returns the first entry whose id matches, or null when none
        // does.
        return characters.Find(c => c.id == id);
    }
}
