/*
 * Stores weapon entries keyed by upgradeId, each holding an upgrade asset, and finds them by that
 * key.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "RogueWeaponPool", menuName = "New Rogue System/Weapon Pool")]
public class RogueWeaponPool : ScriptableObject
{
    public List<WeaponEntry> weapons;

    /// <summary>
    /// The first match is returned; a miss gives a default entry whose fields are null.
    /// </summary>
    public WeaponEntry GetWeaponEntryById(string id)
    {
        return weapons.FirstOrDefault(weapons => weapons.upgradeId == id);
    }

    [System.Serializable]
    public struct WeaponEntry
    {
        public string upgradeId;
        public ScriptableObject WeaponUpgrade;
    }
}
