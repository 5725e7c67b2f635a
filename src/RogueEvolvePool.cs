/*
 * Stores evolve entries, each made of an id, a choice asset and a list of conditions that pair an
 * upgrade id with a count, and finds entries by id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "RogueEvolvePool", menuName = "New Rogue System/Evolve Pool")]
public class RogueEvolvePool : ScriptableObject
{
    public List<EvolveEntry> evolves;

    /// <summary>
    /// The first match is returned; with no match, a default entry with null fields comes back.
    /// </summary>
    public EvolveEntry GetEvolveEntryById(string id)
    {
        return evolves.FirstOrDefault(evolve => evolve.evolveId == id);
    }

    [System.Serializable]
    public class Condition
    {
        public string upgradeId;
        public int counts;
    }

    [System.Serializable]
    public struct EvolveEntry
    {
        public string evolveId;
        public ScriptableObject WeaponEvolveRogueChoice;
        public List<Condition> condition;
    }
}
