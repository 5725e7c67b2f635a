/*
 * Data asset created from the editor menu that names a script to trigger, the player-data keys it
 * checks, and how many of those keys must be met.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ProgressEventCriteria", menuName = "Game/Progress Event Criteria")]
public class ProgressEventCriteriaSO : ScriptableObject
{
    [Header("Script name to trigger if criteria met")]
    public string scriptName;

    [Header("PlayerData criteria (all must be present in player data)")]
    public List<string> criteria = new List<string>();

    [Header("How many criteria must be met (<= criteria.Count)")]
    public int criteriaNumber = 1;
}
