/*
 * A weapon asset made from the editor's asset menu, extending RogueItemBase with a controller
 * prefab, texts, a frame color string and per-level description pairs looked up by ID.
 */
using UnityEngine;

[System.Serializable]
public class WeaponLevelDetail
{
    public int levelId; // 1, 2, 3 for description1 and description2
    public string description1;
    public string description2;
}

[CreateAssetMenuAttribute(fileName = "WeaponLvlData", menuName = "New Rogue Item/Weapon", order = 2)]
public class RogueWeapon : RogueItemBase
{
    public GameObject weaponController;
    public string newWeaponDescription;
    public string newWeaponGag;
    public string frameColor;

    public WeaponLevelDetail[] levels; // Array of descriptions per ID

    /// <summary>
    /// Scans levels in order and returns the first matching levelId, or null when none matches.
    /// </summary>
    public WeaponLevelDetail GetLevelDetailById(int levelId)
    {
        foreach (var lv in levels)
        {
            if (lv.levelId == levelId)
                return lv;
        }
        return null;
    }
}
