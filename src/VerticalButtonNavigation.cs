using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Handles vertical circular navigation between buttons using code instead of manual inspector setup
/// Sets up wrap-around navigation where Down from last button goes to first button and vice versa
/// </summary>
public class VerticalButtonNavigation : MonoBehaviour
{
    [Header("Auto Setup")]
    [SerializeField] private bool autoSetupOnEnable = true;
    [SerializeField] private bool validateOnStart = true;
    
    [SerializeField] private Selectable[] selectables;
    
    /// <summary>
    /// On first activation OnEnable runs before Start, so with both flags set the setup runs twice.
    /// This is harmless because each pass rewrites every link from scratch.
    /// </summary>
    private void Start()
    {
        if (validateOnStart)
        {
            SetupNavigation();
        }
    }
    
    private void OnEnable()
    {
        if (autoSetupOnEnable)
        {
            SetupNavigation();
        }
    }
    
    /// <summary>
    /// Only runs in play mode, so editing the array in the editor outside play mode leaves
    /// navigation untouched.
    /// </summary>
    private void OnValidate()
    {
        // Re-setup navigation when inspector values change
        if (Application.isPlaying && selectables != null && selectables.Length > 0)
        {
            SetupNavigation();
        }
    }
    
    /// <summary>
    /// Sets up circular vertical navigation programmatically
    /// First item's up navigation points to last, last item's down navigation points to first
    /// </summary>
    public void SetupNavigation()
    {
        if (selectables == null || selectables.Length == 0)
        {
            Debug.LogWarning($"[VerticalButtonNavigation] No selectables assigned to {gameObject.name}");
            return;
        }
        
        // Filter out null selectables and create working array
        List<Selectable> validSelectables = new List<Selectable>();
        // Null entries are dropped before linking, so the ring closes over the remaining items.
        // Indices in the warning refer to the serialized array, not the ring.
        for (int i = 0; i < selectables.Length; i++)
        {
            if (selectables[i] != null)
            {
                validSelectables.Add(selectables[i]);
            }
            else
            {
                Debug.LogWarning($"[VerticalButtonNavigation] Selectable at index {i} is null in {gameObject.name}");
            }
        }
        
        if (validSelectables.Count == 0)
        {
            Debug.LogError($"[VerticalButtonNavigation] No valid selectables found in {gameObject.name}");
            return;
        }
        
        // Set up circular navigation
        for (int i = 0; i < validSelectables.Count; i++)
        {
            // Navigation is a struct, so it is copied, edited and assigned back to the selectable;
            // editing the copy alone changes nothing.
            Navigation navigation = validSelectables[i].navigation;
            // Explicit mode makes Unity use selectOnUp and selectOnDown instead of choosing
            // neighbours by screen position.
            navigation.mode = Navigation.Mode.Explicit;
            
            // Set up vertical navigation with wrap-around
            navigation.selectOnUp = validSelectables[(i - 1 + validSelectables.Count) % validSelectables.Count];
            // Example with 3 items: item 0 gets Up to 2 and Down to 1, item 2 gets Down to 0.
            // Count is added before the modulo because C# % keeps the sign of i - 1. With a single
            // item, Up and Down both point to itself.
            navigation.selectOnDown = validSelectables[(i + 1) % validSelectables.Count];
            
            // Apply the navigation settings
            validSelectables[i].navigation = navigation;
        }
        
        Debug.Log($"[VerticalButtonNavigation] Navigation setup complete for {validSelectables.Count} selectables in {gameObject.name}");
    }
    
    /// <summary>
    /// Updates the selectables array and re-setups navigation
    /// </summary>
    /// <param name="newSelectables">New array of selectables to use</param>
    public void SetSelectablesAndSetup(Selectable[] newSelectables)
    {
        selectables = newSelectables;
        SetupNavigation();
    }
    
    /// <summary>
    /// Auto-finds all selectable components as children and sets up navigation
    /// </summary>
    public void AutoFindSelectablesAndSetup()
    {
        // Children are taken in hierarchy order, which becomes the Up/Down order. This object's
        // own Selectable, if it has one, is included.
        selectables = GetComponentsInChildren<Selectable>();
        SetupNavigation();
    }
}
