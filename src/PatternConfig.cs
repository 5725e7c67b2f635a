/*
 * Serializable data naming a boss pattern, its cooldown, and weighted transitions listing which
 * named patterns may follow it.
 */
using UnityEngine;

[System.Serializable]
public class PatternConfig
{
    public string patternName;
    public BossPattern pattern;
    public PatternTransition[] possibleNextPatterns;
    public float cooldown = 1f;
}

[System.Serializable]
public class PatternTransition
{
    public string targetPatternName;
    [Range(0, 100)] public float probability = 50f;
} 
