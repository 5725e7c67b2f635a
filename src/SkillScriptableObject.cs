using UnityEngine;


[System.Serializable]
public class SkillLevelDetail
{
    public int levelId;          // 1, 2, 3...
    public string description;   // "New skill description at this level"
}

/// <summary>
/// Asset for a passive skill whose per-level strength is read from a chain of PassiveItem prefabs.
/// </summary>
[CreateAssetMenuAttribute(fileName = "SkillLvlData", menuName = "New Rogue Item/Skill", order = 3)]
public class RogueSkill : RogueItemBase
{
    // Which prefab owns the actual PassiveItem script
    public GameObject skillController;
    public string newSkillDescription;

    [Tooltip("The player stat this skill is associated with (e.g. for scaling or UI).")]
    public TempStatsBoostManager.StatType associatedStat;

    // Reference art for UI or link to weapon (optional)
    public Sprite associate1;  // If you want to define an extra icon

    public Sprite associate2;

    // Array of custom skill descriptions per ID
    public SkillLevelDetail[] levels;

    // Optional helper
    public SkillLevelDetail GetLevelDetailById(int levelId)
    {
        foreach (var lv in levels)
        {
            if (lv.levelId == levelId)
                return lv;
        }
        return null;
    }

    /// <summary>
    /// Returns the Multiplier that belongs to the prefab
    /// that is <c>levelId-1</c> steps above the base prefab.
    /// levelId = 1 means base skill
    /// levelId = 2 means first upgrade (nextLevelPrefab)
    /// levelId = 3 means second upgrade, etc.
    /// </summary>
    public float GetLevelModifier(int levelId)
    {
        // Level 0 or below, or no controller, yields 0 rather than throwing.
        if (skillController == null || levelId < 1) return 0f;

        GameObject currentPrefab = skillController;

        // Walk the next-level chain to the correct depth
        for (int i = 0; i < levelId - 1; i++)
        {
            var pi = currentPrefab.GetComponent<PassiveItem>();
            if (pi?.passiveItemData?.NextLevelPrefab == null)
                return 0f; // Chain ends early

            currentPrefab = pi.passiveItemData.NextLevelPrefab;
        }

        var target = currentPrefab.GetComponent<PassiveItem>();
        // Also 0 when the final prefab has no PassiveItem or no data.
        return target?.passiveItemData ? target.passiveItemData.Multiplier : 0f;
    }
}
