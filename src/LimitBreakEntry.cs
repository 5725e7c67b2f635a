/*
 * Serializable pair of an upgrade id and a count for limit breaks.
 */
using UnityEngine;

[System.Serializable]
public class LimitBreakEntry
{
    public string upgradeID;
    public int counts;
}
