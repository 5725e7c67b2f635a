using UnityEngine;
using TMPro;
using System.Collections;

/// <summary>
/// Fixes the sorting layer of Unity's UI Dropdown list to appear above all other UI elements.
/// Attach this script to any GameObject with a TMP_Dropdown component.
/// </summary>
public class DropdownSortingLayerFix : MonoBehaviour
{
    [Tooltip("The sorting layer name the dropdown list should appear on")]
    public string sortingLayerName = "YourSortingLayer";
    
    [Tooltip("The sorting order within the sorting layer (higher = rendered on top)")]
    public int sortingOrder = 0;
    
    private TMP_Dropdown dropdown;
    /// <summary>
    /// Set once the open list has been handled. It is cleared when the list closes, so the fix runs
    /// once per opening.
    /// </summary>
    private bool hasFixedThisOpen = false;

    void Start()
    {
        dropdown = GetComponent<TMP_Dropdown>();
        Debug.Log($"[DropdownSortingLayerFix] Start called on {gameObject.name}, TMP dropdown found: {dropdown != null}");
        
        if (dropdown == null)
        {
            Debug.LogError($"[DropdownSortingLayerFix] No TMP_Dropdown component found on {gameObject.name}! Make sure this script is attached to a GameObject with a TMP_Dropdown component.");
            return;
        }
            
        // A value change also queues a fix. By then the list may already be closing, in which case
        // the search simply finds nothing.
        dropdown.onValueChanged.AddListener(OnDropdownValueChanged);
        Debug.Log($"[DropdownSortingLayerFix] Added listener to dropdown on {gameObject.name}");
    }

    void OnDropdownValueChanged(int value)
    {
        Debug.Log($"[DropdownSortingLayerFix] OnDropdownValueChanged called with value: {value} on {gameObject.name}");
        // The dropdown list is created when the dropdown is opened, so we need to wait a frame
        StartCoroutine(FixDropdownSorting());
    }

    // Alternative approach: fix the sorting layer when the dropdown is about to open
    void Update()
    {
        // Check if the dropdown list is open and hasn't been fixed this time
        if (dropdown != null && dropdown.IsExpanded)
        {
            // IsExpanded stays true for every frame the list is open. Without this flag a new
            // coroutine would start each frame.
            if (!hasFixedThisOpen)
            {
                Debug.Log($"[DropdownSortingLayerFix] Dropdown opened detected in Update on {gameObject.name}");
                StartCoroutine(FixDropdownSorting());
                hasFixedThisOpen = true;
            }
        }
        else
        {
            // Reset flag when dropdown closes
            hasFixedThisOpen = false;
        }
    }

    IEnumerator FixDropdownSorting()
    {
        Debug.Log($"[DropdownSortingLayerFix] FixDropdownSorting coroutine started on {gameObject.name}");
        // The list object does not exist yet on the frame the dropdown opens, so lookup waits one
        // frame.
        yield return null; // Wait one frame for the dropdown list to be created
        
        Debug.Log($"[DropdownSortingLayerFix] After yield, looking for dropdown list on {gameObject.name}");
        
        // Find the dropdown list - TMP dropdown creates a child named "Dropdown List"
        GameObject dropdownList = dropdown.transform.Find("Dropdown List")?.gameObject;
        Debug.Log($"[DropdownSortingLayerFix] Dropdown list found: {dropdownList != null} on {gameObject.name}");
        
        if (dropdownList != null)
        {
            Debug.Log($"[DropdownSortingLayerFix] Found dropdown list: {dropdownList.name}");
            // Get or add Canvas component
            Canvas canvas = dropdownList.GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = dropdownList.AddComponent<Canvas>();
                Debug.Log($"[DropdownSortingLayerFix] Added Canvas component to dropdown list");
            }
            else
            {
                Debug.Log($"[DropdownSortingLayerFix] Canvas component already exists on dropdown list");
            }
            
            // Set override sorting to true
            canvas.overrideSorting = true;
            
            // Set the sorting layer name
            canvas.sortingLayerName = sortingLayerName;
            
            // Set the sorting order within the layer
            canvas.sortingOrder = sortingOrder;
            
            Debug.Log($"[DropdownSortingLayerFix] Set sorting layer to '{sortingLayerName}' with order {sortingOrder}");
            
            // Also add GraphicRaycaster component for UI interaction
            if (dropdownList.GetComponent<UnityEngine.UI.GraphicRaycaster>() == null)
            {
                dropdownList.AddComponent<UnityEngine.UI.GraphicRaycaster>();
                Debug.Log($"[DropdownSortingLayerFix] Added GraphicRaycaster component to dropdown list");
            }
            else
            {
                Debug.Log($"[DropdownSortingLayerFix] GraphicRaycaster component already exists on dropdown list");
            }
        }
        else
        {
            Debug.LogWarning($"[DropdownSortingLayerFix] Could not find 'Dropdown List' GameObject under {gameObject.name}");
            // Log all children of the dropdown to see what's there
            Debug.Log($"[DropdownSortingLayerFix] Children of dropdown:");
            for (int i = 0; i < dropdown.transform.childCount; i++)
            {
                Transform child = dropdown.transform.GetChild(i);
                Debug.Log($"[DropdownSortingLayerFix] Child {i}: {child.name}");
            }
        }
    }
    
    /// <summary>
    /// Removes the listener added in Start so the dropdown does not call back into a destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        if (dropdown != null)
        {
            dropdown.onValueChanged.RemoveListener(OnDropdownValueChanged);
        }
    }
}
