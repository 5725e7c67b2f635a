using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Healing Gimmick that prioritizes healing the center unit (Joey) alongside the lowest HP units.
/// This script keeps track of the center unit so healing can always include it.
/// </summary>
public class HealingGimmick : MonoBehaviour
{
    [Header("Center Unit Identification")]
    [Tooltip("The GameObject that represents the center position in formation")]
    public Transform centerPosition;
    
    [Tooltip("Alternative: Find center unit by name (fallback method)")]
    public string centerUnitName = "Joey";
    
    private UnitsStats centerUnitStats;
    private HealController healController;
    
    [Header("Debug")]
    [Tooltip("Enable debug logging for healing gimmick")]
    public bool enableDebugLogging = true;
    [Header("Timing")]
    [Tooltip("Delay between healing multiple units (in seconds)")]
    public float healingDelay = 0.2f;

    private void Start()
    {
        // Find the HealController component
        healController = FindObjectOfType<HealController>();
        if (healController == null)
        {
            Debug.LogError("HealingGimmick: HealController not found in the scene!");
            enabled = false;
            return;
        }
        
        // Find the center unit
        FindCenterUnit();
        
        if (enableDebugLogging)
        {
            Debug.Log($"HealingGimmick: Initialized. Center unit: {(centerUnitStats != null ? centerUnitStats.name : "Not found")}");
        }
    }
    
    /// <summary>
    /// Unity does not call Update on a disabled component, so the enabled check here never fires.
    /// </summary>
    private void Update()
    {
        if (!enabled) return;

        // Keep trying to find the center unit until it is found
        if (centerUnitStats == null)
        {
            // Retries the full search every frame until it succeeds, including GameObject.Find
            // calls, so a scene without the unit pays that cost every frame.
            FindCenterUnit();
        }
    }
    
    /// <summary>
    /// Finds the center unit in the formation.
    /// </summary>
    private void FindCenterUnit()
    {
        // Method 1: Use assigned center position
        if (centerPosition != null)
        {
            // Searches children including inactive ones' parent only, and takes the first
            // UnitsStats under the slot. After PositionRotator reparents units, this may be
            // whoever is now in the slot.
            centerUnitStats = centerPosition.GetComponentInChildren<UnitsStats>();
            if (centerUnitStats != null)
            {
                if (enableDebugLogging)
                {
                    Debug.Log($"HealingGimmick: Found center unit by position: {centerUnitStats.name}");
                }
                return;
            }
        }
        
        // Method 2: Find by name (fallback)
        GameObject centerUnitObject = GameObject.Find(centerUnitName);
        if (centerUnitObject != null)
        {
            centerUnitStats = centerUnitObject.GetComponent<UnitsStats>();
            if (centerUnitStats != null)
            {
                if (enableDebugLogging)
                {
                    Debug.Log($"HealingGimmick: Found center unit by name: {centerUnitStats.name}");
                }
                return;
            }
        }
        
        // Method 3: Search all formation units for center position
        GameObject formationParent = GameObject.Find("Formation");
        if (formationParent != null)
        {
            // Look for units under a child whose name contains "Center"
            centerUnitStats = FindCenterUnitInFormation(formationParent.transform);
            if (centerUnitStats != null)
            {
                if (enableDebugLogging)
                {
                    Debug.Log($"HealingGimmick: Found center unit in formation: {centerUnitStats.name}");
                }
                return;
            }
        }
        
        if (enableDebugLogging)
        {
            Debug.LogWarning("HealingGimmick: Could not find center unit. Will keep trying...");
        }
    }
    
    /// <summary>
    /// Recursively searches for the center unit in the formation hierarchy.
    /// </summary>
    private UnitsStats FindCenterUnitInFormation(Transform parent)
    {
        // Look for a child whose name contains "Center" or "center"
        foreach (Transform child in parent)
        {
            // Depth-first search. A matching child with no UnitsStats still has its own
            // descendants searched.
            if (child.name.Contains("Center") || child.name.Contains("center"))
            {
                UnitsStats unit = child.GetComponentInChildren<UnitsStats>();
                if (unit != null)
                {
                    return unit;
                }
            }
            
            // Recursively search children
            UnitsStats result = FindCenterUnitInFormation(child);
            if (result != null)
            {
                return result;
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Returns the healing targets unchanged.
    /// </summary>
    public List<UnitsStats> ModifyHealingTargets(List<UnitsStats> originalDamagedUnits)
    {
        return originalDamagedUnits;
    }
    
    /// <summary>
    /// Checks if a unit is the center unit.
    /// </summary>
    public bool IsCenterUnit(UnitsStats unit)
    {
        // The null check stops two nulls from counting as a match.
        return centerUnitStats != null && unit == centerUnitStats;
    }
    
    /// <summary>
    /// Gets the center unit reference.
    /// </summary>
    public UnitsStats GetCenterUnit()
    {
        return centerUnitStats;
    }
    
    /// <summary>
    /// Set a new center unit (useful for dynamic changes).
    /// </summary>
    public void SetCenterUnit(UnitsStats newCenterUnit)
    {
        centerUnitStats = newCenterUnit;
        if (enableDebugLogging)
        {
            Debug.Log($"HealingGimmick: Center unit manually set to: {(centerUnitStats != null ? centerUnitStats.name : "null")}");
        }
    }
}
