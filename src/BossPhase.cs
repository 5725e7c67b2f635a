using UnityEngine;

/// <summary>
/// Phase configuration for boss fight phases.
/// Each phase defines a health threshold and a set of attack patterns.
/// </summary>
[System.Serializable]
public class BossPhase
{
    public string phaseName;
    
    /// <summary>
    /// Fraction of max health, 0 to 1, at which this phase begins.
    /// </summary>
    [Range(0f, 1f)]
    public float healthThresholdToEnter;
    
    public PatternConfig[] patterns;
    
    public bool randomizePatterns;
    
    [Header("Phase Enter/Exit")]
    public bool playEnterAnimation;
    
    public string enterAnimationTrigger;
    
    /// <summary>
    /// Seconds to wait when entering the phase.
    /// </summary>
    public float phaseEnterDelay = 1f;
}
