using UnityEngine;

/// <summary>
/// Criteria for selecting boss patterns.
/// Defines constraints such as distance requirements, custom state requirements, or forced triggers.
/// </summary>
[System.Serializable]
public class PatternChooseCriteria
{
    [Header("Forced Trigger")]
    [SerializeField]
    [Tooltip("Pattern will be forced after this many other patterns were chosen. Set to 0 to disable.")]
    public int forcedTriggerCycled = 0;
    
    [Header("Distance Criteria")]
    [SerializeField]
    public bool useDistanceCriteria = false;
    
    [SerializeField]
    public DistanceComparison distanceComparison;
    
    [SerializeField]
    public float distanceThreshold = 5f;
    
    [Header("Custom State Criteria")]
    [SerializeField]
    public bool useCustomStateCriteria = false;
    
    /// <summary>
    /// Read only when useCustomStateCriteria is on; true allows the pick only in Custom State,
    /// false blocks it there.
    /// </summary>
    [SerializeField]
    [Tooltip("If true, only pick when in Custom State. If false, never pick when in Custom State.")]
    public bool requireCustomState = false;
}
