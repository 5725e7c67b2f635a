using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Automatically selects the first StageButton when the panel opens.
/// Works with EventSystem to ensure proper selection state.
/// </summary>
public class AutoSelectFirstButton : MonoBehaviour
{
    [Header("Settings")]
    [Tooltip("The container that holds all the buttons. If null, will search in children.")]
    [SerializeField] private Transform buttonContainer;
    
    [Tooltip("Delay before selecting (in frames). Increase if buttons are created dynamically.")]
    [SerializeField] private int frameDelay = 1;
    
    [Tooltip("If true, will try to find StageButton components first (for stage select menus)")]
    [SerializeField] private bool preferStageButton = true;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = true;
    
    private Coroutine selectionCoroutine;
    /// <summary>
    /// Cleared on both enable and disable, so each reopening of the menu gets exactly one
    /// auto-select attempt.
    /// </summary>
    private bool hasSelected = false;

    void OnEnable()
    {
        // Reset selection flag when menu is enabled
        hasSelected = false;
        
        // Cancel any existing coroutine
        if (selectionCoroutine != null)
        {
            // Reopening the menu before the previous wait finished would otherwise run two
            // selection passes.
            StopCoroutine(selectionCoroutine);
        }
        
        // Start selection coroutine
        selectionCoroutine = StartCoroutine(SelectFirstButtonDelayed());
    }
    
    void OnDisable()
    {
        // Cancel coroutine when menu is disabled
        if (selectionCoroutine != null)
        {
            StopCoroutine(selectionCoroutine);
            selectionCoroutine = null;
        }
        
        hasSelected = false;
    }

    /// <summary>
    /// Wait for frameDelay frames, then select the first selectable button.
    /// </summary>
    private System.Collections.IEnumerator SelectFirstButtonDelayed()
    {
        // Wait for the specified number of frames
        for (int i = 0; i < frameDelay; i++)
        {
            // One yielded frame per count; with frameDelay at zero or below the loop is skipped
            // and selection runs in the first coroutine step.
            yield return null;
        }
        
        // Check if we should still select (something might have been selected already)
        if (hasSelected)
        {
            if (showDebugLogs)
                Debug.Log($"⏭️ [{gameObject.name}] Already selected a button, skipping");
            // Nothing in this class sets the flag between enable and this point, so this only
            // trips if the flag survived from an earlier pass.
            yield break;
        }
        
        // Find first selectable button
        GameObject firstButton = FindFirstSelectableButton();
        
        if (firstButton != null)
        {
            // Check if it's already the current selection to avoid redundant calls
            if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == firstButton)
            {
                if (showDebugLogs)
                    Debug.Log($"⏭️ [{gameObject.name}] First button {firstButton.name} is already the current navigated object, skipping selection");
                // Marked as done even though nothing was set, so the flag means the menu has a
                // selection, not that this script made it.
                hasSelected = true;
                yield break;
            }
            
            // Check if some OTHER button is already selected in this hierarchy
            // This prevents stuck navigation when you already navigated to another button
            if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject != null)
            {
                // Leaves a player's own choice alone; forcing the first button here would pull
                // focus back each time the menu re-enables while the player has moved on.
                if (EventSystem.current.currentSelectedGameObject != firstButton && 
                    EventSystem.current.currentSelectedGameObject.transform.IsChildOf(transform))
                {
                    if (showDebugLogs)
                        Debug.Log($"⏭️ [{gameObject.name}] Another button in this menu is already selected, skipping");
                    hasSelected = true;
                    yield break;
                }
            }
            
            SelectButton(firstButton);
            hasSelected = true;
        }
        else
        {
            if (showDebugLogs)
                Debug.LogWarning($"⚠️ [{gameObject.name}] No selectable button found to auto-select");
        }
    }

    /// <summary>
    /// Finds the first selectable button in the container.
    /// Prioritizes StageButton components if preferStageButton is true.
    /// </summary>
    private GameObject FindFirstSelectableButton()
    {
        // Falls back to this object's own subtree when no container is assigned.
        Transform container = buttonContainer != null ? buttonContainer : transform;
        
        // First, try to find StageButton components (for stage select menus)
        if (preferStageButton)
        {
            // GetComponentsInChildren returns hierarchy order, depth first, so the first hit is
            // the topmost button in the layout, not the leftmost on screen.
            StageButton[] stageButtons = container.GetComponentsInChildren<StageButton>(includeInactive: false);
            foreach (StageButton stageButton in stageButtons)
            {
                // IsSelectable needs a Selectable on the same object, so a StageButton without its
                // own Button is passed over here.
                if (IsSelectable(stageButton.gameObject))
                {
                    if (showDebugLogs)
                        Debug.Log($"✅ [{gameObject.name}] Found first StageButton: {stageButton.gameObject.name}");
                    return stageButton.gameObject;
                }
            }
        }
        
        // If no StageButton found, try generic Button components
        Button[] buttons = container.GetComponentsInChildren<Button>(includeInactive: false);
        foreach (Button button in buttons)
        {
            if (IsSelectable(button.gameObject))
            {
                if (showDebugLogs)
                    Debug.Log($"✅ [{gameObject.name}] Found first Button: {button.gameObject.name}");
                return button.gameObject;
            }
        }
        
        // If still nothing, try any Selectable component (buttons, toggles, sliders, etc.)
        Selectable[] selectables = container.GetComponentsInChildren<Selectable>(includeInactive: false);
        foreach (Selectable selectable in selectables)
        {
            if (IsSelectable(selectable.gameObject))
            {
                if (showDebugLogs)
                    Debug.Log($"✅ [{gameObject.name}] Found first Selectable: {selectable.gameObject.name}");
                return selectable.gameObject;
            }
        }
        
        // Null makes the coroutine log a warning and leave the EventSystem selection unchanged.
        return null;
    }

    /// <summary>
    /// Checks if a button is interactable and selectable.
    /// </summary>
    private bool IsSelectable(GameObject obj)
    {
        if (obj == null || !obj.activeInHierarchy) return false;
        
        Selectable selectable = obj.GetComponent<Selectable>();
        if (selectable == null) return false;
        
        // IsInteractable also checks parent CanvasGroups, so a button under a non-interactable or
        // fading group is skipped even if its own flag is on.
        return selectable.interactable && selectable.IsInteractable();
    }

    /// <summary>
    /// Selects the specified button via EventSystem.
    /// </summary>
    private void SelectButton(GameObject buttonObject)
    {
        if (EventSystem.current == null)
        {
            if (showDebugLogs)
                Debug.LogWarning($"⚠️ [{gameObject.name}] EventSystem not found in scene, cannot select button");
            return;
        }
        
        // Check if this button is already selected
        if (EventSystem.current.currentSelectedGameObject == buttonObject)
        {
            if (showDebugLogs)
                Debug.Log($"⏭️ [{gameObject.name}] Button {buttonObject.name} is already selected");
            return;
        }
        
        // Setting the selection fires OnSelect on the target, which for a StageButton updates
        // StageManager and the stage panel.
        EventSystem.current.SetSelectedGameObject(buttonObject);
        
        if (showDebugLogs)
            Debug.Log($"🎯 [{gameObject.name}] Auto-selected button: {buttonObject.name}");
    }
}
