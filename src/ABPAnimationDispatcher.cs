/*
 * Routes animation-event strings to the shooting-pattern components on the same GameObject. Start
 * caches those components once. Each public trigger parses its string argument, looks up a pattern
 * by name through FindPattern, and calls one of that pattern's shoot methods: by index, by
 * shoot-point name, from all points or from a random point. All triggers share the cached array,
 * so they depend on Start having run first. A failed lookup is logged and skipped rather than
 * thrown.
 */
using UnityEngine;

// Dispatcher for ABP animation events with support for multiple shooting patterns
// Supports both index-based and name-based pattern selection
public class ABPAnimationDispatcher : MonoBehaviour
{
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = true;
    
    /// <summary>
    /// Filled in Start from this GameObject only, so components on children or parents are not
    /// included. It is not refreshed if patterns are added later.
    /// </summary>
    private ABPShootByAnimation[] patterns;

    void Start()
    {
        // Find all ABPShootByAnimation components on THIS GameObject only
        patterns = GetComponents<ABPShootByAnimation>();
        
        if (enableDebugLogs)
        {
            Debug.Log($"ABPDispatcher: Found {patterns.Length} patterns:");
        }
    }

    // === INDEX-BASED API ===
    // Call from animation events: "PatternName,Index" (e.g., "TripleAttack,0")
    public void TriggerPattern(string patternAndIndex)
    {
        // Splitting on every comma means the string must hold exactly one comma, so "TripleAttack"
        // and "TripleAttack,0,1" are both rejected. Both parts are trimmed, so "TripleAttack, 0"
        // still works.
        string[] parts = patternAndIndex.Split(',');
        if (parts.Length != 2)
        {
            Debug.LogError($"ABPDispatcher: Invalid format '{patternAndIndex}'. Use 'PatternName,Index' format.");
            return;
        }

        string patternName = parts[0].Trim();
        // The index is only checked to be an integer here; its range is left to ShootFromIndex, so
        // "-1" gets through.
        if (!int.TryParse(parts[1].Trim(), out int index))
        {
            Debug.LogError($"ABPDispatcher: Invalid index '{parts[1]}' in '{patternAndIndex}'.");
            return;
        }

        TriggerPatternIndex(patternName, index);
    }

    // === NAME-BASED API ===
    // Call from animation events: "PatternName,ShootPointName" (e.g., "Barrage,Missile Left")
    public void TriggerPatternName(string patternAndShootPoint)
    {
        string[] parts = patternAndShootPoint.Split(',');
        if (parts.Length != 2)
        {
            Debug.LogError($"ABPDispatcher: Invalid format '{patternAndShootPoint}'. Use 'PatternName,ShootPointName' format.");
            return;
        }

        string patternName = parts[0].Trim();
        string shootPointName = parts[1].Trim();
        
        // "Barrage,Missile Left" gives pattern "Barrage" and shoot point "Missile Left"; the
        // shoot-point name is passed on without any check here.
        ABPShootByAnimation pattern = FindPattern(patternName);
        if (pattern != null)
        {
            pattern.ShootFromName(shootPointName);
            if (enableDebugLogs)
            {
                Debug.Log($"ABPDispatcher: Triggered '{patternName}' from '{shootPointName}'");
            }
        }
    }

    // === SPECIALIZED TRIGGER METHODS ===
    // Trigger all shoot points with named pattern: "TripleAttack"
    public void TriggerPatternAll(string patternName)
    {
        ABPShootByAnimation pattern = FindPattern(patternName);
        if (pattern != null)
        {
            pattern.ShootFromAll();
            if (enableDebugLogs)
            {
                Debug.Log($"ABPDispatcher: Triggered '{patternName}' from all points");
            }
        }
    }

    // Trigger random shoot point with named pattern: "Barrage"
    public void TriggerPatternRandom(string patternName)
    {
        ABPShootByAnimation pattern = FindPattern(patternName);
        if (pattern != null)
        {
            pattern.ShootFromRandom();
            if (enableDebugLogs)
            {
                Debug.Log($"ABPDispatcher: Triggered '{patternName}' from random point");
            }
        }
    }

    // === MULTI-PATTERN TRIGGER METHODS ===
    // Trigger multiple patterns simultaneously: "RapidFire,HeavyBarrage"
    public void TriggerMultiplePatterns(string patternNames)
    {
        // Each name is looked up on its own, so "RapidFire,Missing" still fires RapidFire and logs
        // an error for Missing. A trailing comma yields an empty name, which also logs an error.
        string[] names = patternNames.Split(',');
        foreach (string name in names)
        {
            string trimmedName = name.Trim();
            ABPShootByAnimation pattern = FindPattern(trimmedName);
            if (pattern != null)
            {
                // Trigger default first shoot point for multi-triggers
                pattern.ShootFromIndex(0);
                if (enableDebugLogs)
                {
                    Debug.Log($"ABPDispatcher: Triggered '{trimmedName}' (multi-trigger)");
                }
            }
        }
    }

    // === CONVENIENCE METHODS FOR SPECIFIC PATTERNS ===
    // Direct shortcuts for common patterns
    public void TriggerRapidFire()
    {
        TriggerPatternAll("RapidFire");
    }
    
    public void TriggerHeavyBarrage()
    {
        TriggerPatternRandom("HeavyBarrage");
    }
    
    public void TriggerLeftCannon()
    {
        // Goes through the string parser, so this behaves exactly like an animation event carrying
        // "Cannons,Left".
        TriggerPatternName("Cannons,Left");
    }
    
    public void TriggerRightCannon()
    {
        TriggerPatternName("Cannons,Right");
    }

    // === HELPER METHODS ===
    private void TriggerPatternIndex(string patternName, int index)
    {
        ABPShootByAnimation pattern = FindPattern(patternName);
        if (pattern != null)
        {
            pattern.ShootFromIndex(index);
            if (enableDebugLogs)
            {
                Debug.Log($"ABPDispatcher: Triggered '{patternName}' from index {index}");
            }
        }
    }

    private ABPShootByAnimation FindPattern(string patternName)
    {
        foreach (ABPShootByAnimation pattern in patterns)
        {
            // The comparison is ordinal and ignores case, so "rapidfire" matches "RapidFire". If
            // two components share a name, the first in the array wins.
            if (pattern.PatternName.Equals(patternName, System.StringComparison.OrdinalIgnoreCase))
            {
                return pattern;
            }
        }
        
        // Lists every cached name so a mistyped event string can be checked against what exists.
        // Every caller treats the null result as "do nothing".
        Debug.LogError($"ABPDispatcher: Pattern '{patternName}' not found! Available: [{string.Join(", ", System.Array.ConvertAll(patterns, p => p.PatternName))}]");
        return null;
    }

    // Debug method to log the number of available patterns
    [ContextMenu("List Available Patterns")]
    public void LogAvailablePatterns()
    {
        Debug.Log($"ABPDispatcher: Available patterns ({patterns.Length}):");
    }
}
