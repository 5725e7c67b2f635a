/*
 * Holds a list of entries, each made of an id, a choice asset and conditions pairing an upgrade id
 * with a count. This type offers no lookup method.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "RogueLBPool", menuName = "ScriptableObjects/RogueLBPool", order = 1)]
public class RogueLBPool : ScriptableObject
{
    public List<LBEntry> lb;

    [System.Serializable]
    public class LBEntry
    {
        public string lbId;
        public ScriptableObject LBRogueChoice;
        public List<Condition> condition;

        /// <summary>
        /// This nested type is distinct from RogueEvolvePool.Condition, even though it has the same
        /// fields.
        /// </summary>
        [System.Serializable]
        public class Condition
        {
            public string upgradeId;
            public int counts;
        }
    }
}
