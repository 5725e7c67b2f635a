/*
 * Turns a chosen mode into a list of animator parameter names. The list is either the custom array
 * as given or names built by appending each number in a range to a base name. Count and validity
 * are both derived by rebuilding that list on each call.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AnimatorParameterConfig
{
    [Header("Parameter Configuration")]
    [SerializeField] [Tooltip("Choose how to configure animator parameters")] public ParameterConfigMode configMode;
    
    [Header("Custom Parameter List")]
    [SerializeField] [Tooltip("List of custom parameter names to trigger")] public string[] customParameterNames = new string[] { "ShootLeft", "ShootRight", "ShootCenter" };
    
    [Header("Sequential Range (Legacy)")]
    [SerializeField] public string baseParameterName = "ShootTrigger";
    /// <summary>
    /// Both ends of the range are inclusive; with the defaults, the names are ShootTrigger1,
    /// ShootTrigger2 and ShootTrigger3.
    /// </summary>
    [SerializeField] [Tooltip("Start index for parameter range (e.g., ShootTrigger1)")] public int startIndex = 1;
    [SerializeField] [Tooltip("End index for parameter range (e.g., ShootTrigger3)")] public int endIndex = 3;
    
    public string[] GetAllParameterNames()
    {
        switch (configMode)
        {
            case ParameterConfigMode.CustomList:
                // Returns the field's own array rather than a copy, or an empty one when it is
                // null; empty or null entries are kept and counted.
                return customParameterNames ?? new string[0];
                
            case ParameterConfigMode.SequentialRange:
                List<string> parameters = new List<string>();
                // If startIndex is greater than endIndex, the loop never runs and the result is
                // empty.
                for (int i = startIndex; i <= endIndex; i++)
                {
                    parameters.Add(baseParameterName + i.ToString());
                }
                return parameters.ToArray();
                
            default:
                // Any mode other than the two handled yields no names.
                return new string[0];
        }
    }
    
    public int GetParameterCount()
    {
        // Builds the whole name list just to count it.
        return GetAllParameterNames().Length;
    }
    
    public bool HasValidParameters()
    {
        // True as soon as any name exists, even an empty string in the custom list.
        return GetParameterCount() > 0;
    }
}
