/*
 * Watches a set of UI buttons for changes to their navigation settings while the game runs. Start
 * picks the buttons and stores a copy of each button's Navigation. If the inspector list is empty,
 * it uses every active Button in the scene. Update then compares every button against its copy
 * each frame, logs a warning with a stack trace when they differ, and replaces the copy.
 * previousNavigations is indexed in step with buttonsToMonitor, so the two arrays must keep the
 * same length and order. A separate context-menu command lists every button in the scene and flags
 * those using Automatic navigation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Monitors button navigation properties at runtime to detect when something changes them.
/// Attach this to any GameObject in your scene to activate debugging.
/// </summary>
public class NavigationDebugger : MonoBehaviour
{
    [Header("Settings")]
    [Tooltip("Buttons to monitor for navigation changes")]
    public Button[] buttonsToMonitor;
    
    [Tooltip("Log navigation changes to console")]
    public bool logChanges = true;
    
    /// <summary>
    /// Navigation is a struct, so each slot holds a snapshot that later edits to the button don't
    /// affect; the slot for a null button stays default, and Update skips it.
    /// </summary>
    private Navigation[] previousNavigations;
    
    void Start()
    {
        if (buttonsToMonitor == null || buttonsToMonitor.Length == 0)
        {
            // Auto-find buttons
            buttonsToMonitor = FindObjectsOfType<Button>();
            Debug.Log($"[NavigationDebugger] Auto-found {buttonsToMonitor.Length} buttons to monitor");
        }
        
        // Store initial navigation states
        previousNavigations = new Navigation[buttonsToMonitor.Length];
        for (int i = 0; i < buttonsToMonitor.Length; i++)
        {
            if (buttonsToMonitor[i] != null)
            {
                previousNavigations[i] = buttonsToMonitor[i].navigation;
                
                if (logChanges)
                {
                    Debug.Log($"[NavigationDebugger] Initial navigation for {buttonsToMonitor[i].name}: Mode={previousNavigations[i].mode}");
                }
            }
        }
    }
    
    void Update()
    {
        if (buttonsToMonitor == null) return;
        
        for (int i = 0; i < buttonsToMonitor.Length; i++)
        {
            if (buttonsToMonitor[i] == null) continue;
            
            Navigation currentNav = buttonsToMonitor[i].navigation;
            Navigation previousNav = previousNavigations[i];
            
            // Check if anything changed
            if (HasNavigationChanged(currentNav, previousNav))
            {
                if (logChanges)
                {
                    Debug.LogWarning($"[NavigationDebugger] ⚠️ Navigation CHANGED for {buttonsToMonitor[i].name}!\n" +
                        $"Previous: Mode={previousNav.mode}, Up={GetSelectableName(previousNav.selectOnUp)}, Down={GetSelectableName(previousNav.selectOnDown)}\n" +
                        $"Current: Mode={currentNav.mode}, Up={GetSelectableName(currentNav.selectOnUp)}, Down={GetSelectableName(currentNav.selectOnDown)}\n" +
                        $"Stack trace: {System.Environment.StackTrace}");
                }
                
                // Update stored value for next comparison
                previousNavigations[i] = currentNav;
            }
        }
    }
    
    /// <summary>
    /// Only the mode and the four explicit neighbours count as a change; other Navigation fields
    /// are not compared. A change to Left or Right alone still triggers the warning, even though
    /// the message prints only Up and Down.
    /// </summary>
    private bool HasNavigationChanged(Navigation current, Navigation previous)
    {
        return current.mode != previous.mode ||
               current.selectOnUp != previous.selectOnUp ||
               current.selectOnDown != previous.selectOnDown ||
               current.selectOnLeft != previous.selectOnLeft ||
               current.selectOnRight != previous.selectOnRight;
    }
    
    private string GetSelectableName(Selectable selectable)
    {
        // Unity's overloaded null check also treats a destroyed Selectable as missing, so it
        // prints None.
        return selectable != null ? selectable.name : "None";
    }
    
    /// <summary>
    /// Call this from the Unity Inspector or a button to check all buttons at runtime
    /// </summary>
    [ContextMenu("Check All Button Navigation Modes")]
    public void CheckAllButtonNavigationModes()
    {
        Button[] allButtons = FindObjectsOfType<Button>();
        Debug.Log($"[NavigationDebugger] Found {allButtons.Length} buttons in scene:");
        
        foreach (Button btn in allButtons)
        {
            Navigation nav = btn.navigation;
            string navMode = nav.mode.ToString();
            
            // Buttons in Automatic mode get only this warning line, without their neighbours
            // listed.
            if (nav.mode == Navigation.Mode.Automatic)
            {
                Debug.LogWarning($"[NavigationDebugger] ⚠️ {btn.name} has Navigation.Mode.Automatic - Unity will recalculate this at runtime!");
            }
            else
            {
                Debug.Log($"[NavigationDebugger] {btn.name}: Mode={navMode}, Up={GetSelectableName(nav.selectOnUp)}, Down={GetSelectableName(nav.selectOnDown)}");
            }
        }
    }
}
