/*
 * Stores skill entries that pair an id with an upgrade asset, and finds them by id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "RogueSkillPool", menuName = "New Rogue System/Skill Pool")]
public class RogueSkillPool : ScriptableObject
{
    public List<SkillEntry> skills;

    /// <summary>
    /// The first match is returned; a miss gives a default entry with null Id and SkillUpgrade.
    /// </summary>
    public SkillEntry GetSkillEntryById(string id)
    {
        return skills.FirstOrDefault(skill => skill.Id == id);
    }

    [System.Serializable]
    public struct SkillEntry
    {
        public string Id;
        public ScriptableObject SkillUpgrade;
    }
}
