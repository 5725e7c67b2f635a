using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Base class for interactive UI elements in rogue box prefabs
/// Handles animator-based hover, pressed, and selected states using standard trigger parameters
/// Supports state locking for persistent visual feedback after interactions
/// </summary>
public abstract class BaseRogueBoxInteraction : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    [Header("Button Reference")]
    [Tooltip("Assign the Button component (can be in a child object)")]
    public Button buttonReference; // Direct reference to Button component
    
    protected Button button;
    protected Animator animator;
    
    [Header("Interaction Settings")]
    public bool disableButtonTransitions = true;
    public bool lockStateAfterClick = true;
    
    // State tracking
    protected bool isMouseDown = false;
    /// <summary>
    /// While true, Update and the pointer handlers leave the animator alone; only
    /// UnlockInteractionState clears it.
    /// </summary>
    protected bool isStateLocked = false;
    /// <summary>
    /// Mirrors last frame's selection so Update fires triggers only on a change, not every frame.
    /// </summary>
    protected bool wasSelected = false;
    /// <summary>
    /// Starts true so a button that is already non-interactable on the first frame counts as a
    /// change and gets reset to Normal.
    /// </summary>
    protected bool wasInteractable = true;
    
    /// <summary>
    /// Initialize components
    /// </summary>
    protected virtual void Awake()
    {
        // First, check if a manual reference was assigned
        if (buttonReference != null)
        {
            // A manual reference wins even if this object also has a Button, so the Button
            // searches below only run when it is unassigned.
            button = buttonReference;
        }
        else
        {
            // Try to get Button component from this object
            button = GetComponent<Button>();
            
            // If not found, search in children
            if (button == null)
            {
                button = GetComponentInChildren<Button>();
            }
            
            // Log warning if no button found
            if (button == null)
            {
                Debug.LogWarning($"[{GetType().Name}] No Button component found! Please assign buttonReference in inspector or add a Button component to this GameObject or its children.");
            }
        }
        
        // Get Animator component - try on this GameObject first, then on Button GameObject, then in children
        animator = GetComponent<Animator>();
        // Search order is self, then the button's object, then any child; the first hit wins even
        // if several Animators exist.
        if (animator == null && button != null)
        {
            animator = button.GetComponent<Animator>();
        }
        if (animator == null)
        {
            animator = GetComponentInChildren<Animator>();
        }
        
        if (animator == null)
        {
            Debug.LogWarning($"[{GetType().Name}] No Animator component found on {gameObject.name} or its children!");
        }
        
        // Disable button's own visual transitions so animator takes full control
        if (disableButtonTransitions && button != null)
        {
            // With the button's own transitions left on, color or sprite swaps would fight the
            // animator's Highlighted and Pressed states.
            button.transition = Selectable.Transition.None;
        }
        
        Debug.Log($"[{GetType().Name}] Base class ready - subclasses should call HandleClick() in their coroutine methods");
    }
    
    /// <summary>
    /// Monitor state changes and update animator
    /// </summary>
    protected virtual void Update()
    {
        // Periodic EventSystem and button state debugging
        if (EventSystem.current != null)
        {
            var currentSelection = EventSystem.current.currentSelectedGameObject;
            
            // Logs once every 60 frames, about once a second at 60 fps.
            if (Time.frameCount % 60 == 0) // Log every 60 frames to avoid spam
            {
                bool isButtonSelected = currentSelection == button?.gameObject;
                Debug.Log($"[{GetType().Name}] Update - isStateLocked: {isStateLocked}, button: {button != null}, currentSelection: {currentSelection?.name}, isButtonSelected: {isButtonSelected}, wasSelected: {wasSelected}");
                Debug.Log($"[{GetType().Name}] This GameObject: {gameObject.name}, Button GameObject: {button?.gameObject.name}");
            }
        }
        else
        {
            Debug.LogWarning($"[{GetType().Name}] EventSystem.current is null!");
        }
        
        // Once locked, selection and interactable changes no longer touch the animator, so the
        // pressed look stays.
        if (!isStateLocked && button != null && EventSystem.current != null)
        {
            var currentSelection = EventSystem.current.currentSelectedGameObject;
            // Compares against the button's GameObject, since the button may sit on a child and
            // this object is then never the selected one.
            var isThisObjectSelected = currentSelection == button.gameObject; // Check button, not this object
            var isInteractable = button.interactable;
            
            // Handle selection state changes
            if (isThisObjectSelected != wasSelected)
            {
                Debug.Log($"[{GetType().Name}] Selection state changed: {wasSelected} -> {isThisObjectSelected}");
                wasSelected = isThisObjectSelected;
                
                if (isThisObjectSelected)
                {
                    Debug.Log($"[{GetType().Name}] Button selected - triggering highlighted state");
                    // Firing one trigger while resetting the other stops a queued opposite trigger
                    // from firing on a later transition.
                    SetAnimatorTrigger("Highlighted", true); // Use Highlighted for keyboard/gamepad selection
                    SetAnimatorTrigger("Normal", false); // Reset Normal
                }
                else
                {
                    Debug.Log($"[{GetType().Name}] Button deselected - returning to normal state");
                    SetAnimatorTrigger("Highlighted", false);
                    SetAnimatorTrigger("Normal", true);
                }
            }
            
            // Handle interactable state changes
            if (isInteractable != wasInteractable)
            {
                wasInteractable = isInteractable;
                
                // Only the switch to non-interactable is handled; turning interactable again waits
                // for the next selection or pointer event.
                if (!isInteractable)
                {
                    Debug.Log($"[{GetType().Name}] Button disabled - clearing all states");
                    SetAnimatorTrigger("Highlighted", false);
                    SetAnimatorTrigger("Normal", true);
                }
            }
        }
    }
    
    /// <summary>
    /// Called when mouse enters the object
    /// </summary>
    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        if (!isStateLocked)
        {
            SetAnimatorTrigger("Highlighted", true);
            Debug.Log($"[{GetType().Name}] OnPointerEnter - Highlighted state set");
        }
    }
    
    /// <summary>
    /// Called when mouse exits the object
    /// </summary>
    public virtual void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log($"[{GetType().Name}] OnPointerExit called - isStateLocked: {isStateLocked}, isMouseDown: {isMouseDown}, enabled: {enabled}");
        
        if (!isStateLocked)
        {
            // While the pointer is held down, leaving the card keeps the highlight so the press
            // animation is not cut short.
            if (!isMouseDown)
            {
                SetAnimatorTrigger("Highlighted", false);
                SetAnimatorTrigger("Normal", true);
                Debug.Log($"[{GetType().Name}] OnPointerExit - Highlighted state cleared, Normal state set");
            }
            else
            {
                Debug.Log($"[{GetType().Name}] OnPointerExit - IGNORED because mouse is down");
            }
        }
        else
        {
            Debug.Log($"[{GetType().Name}] OnPointerExit - IGNORED because state is locked");
        }
    }
    
    /// <summary>
    /// Called when mouse button is pressed down
    /// </summary>
    public virtual void OnPointerDown(PointerEventData eventData)
    {
        // Set before the lock check so OnPointerExit still sees the held state while locked.
        isMouseDown = true;
        Debug.Log($"[{GetType().Name}] OnPointerDown - isStateLocked: {isStateLocked}, lockStateAfterClick: {lockStateAfterClick}");
        
        if (!isStateLocked)
        {
            SetAnimatorTrigger("Pressed", true);
            Debug.Log($"[{GetType().Name}] OnPointerDown - Pressed state set");
        }
    }
    
    /// <summary>
    /// Called when mouse button is released
    /// </summary>
    public virtual void OnPointerUp(PointerEventData eventData)
    {
        // Cleared even when locked so a later unlock does not start with a stale held-down flag.
        isMouseDown = false;
        
        // Clear the pressed state on mouse up unless locked
        if (!isStateLocked)
        {
            SetAnimatorTrigger("Pressed", false);
            Debug.Log($"[{GetType().Name}] OnPointerUp - Pressed state cleared");
        }
    }
    
    /// <summary>
    /// Called when the pointer clicks. Subclasses should override this.
    /// </summary>
    public virtual void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log($"[{GetType().Name}] OnPointerClick - This should not be called anymore, using OnPointerUp instead");
    }
    
    /// <summary>
    /// Set animator trigger parameter
    /// </summary>
    protected virtual void SetAnimatorTrigger(string triggerName, bool value)
    {
        Debug.Log($"[{GetType().Name}] SetAnimatorTrigger called: '{triggerName}' = {value}");
        
        if (animator != null)
        {
            Debug.Log($"[{GetType().Name}] Animator is not null, attempting to set parameter");
            // false resets the trigger instead of setting a bool, so "off" only cancels a pending
            // trigger and cannot move the animator back.
            if (value)
            {
                animator.SetTrigger(triggerName);
                Debug.Log($"[{GetType().Name}] ✅ Animator trigger '{triggerName}' fired successfully");
            }
            else
            {
                animator.ResetTrigger(triggerName);
                Debug.Log($"[{GetType().Name}] ✅ Animator trigger '{triggerName}' reset successfully");
            }
        }
        else
        {
            Debug.Log($"[{GetType().Name}] No animator found - visual state changes will be handled by other means");
        }
    }
    
    /// <summary>
    /// Lock the current state to make it persistent
    /// </summary>
    protected virtual void LockInteractionState()
    {
        Debug.Log($"[{GetType().Name}] LockInteractionState called - Setting isStateLocked = true");
        // Set first so that any pointer callback running during the steps below is already
        // ignored.
        isStateLocked = true;
        
        // Disable the Selectable component to prevent any interactions regardless of animator
        if (button != null)
        {
            // Only the component is disabled; the GameObject stays active so the card and its
            // animation remain visible.
            button.enabled = false; // Disable the component, keep the GameObject active
            Debug.Log($"[{GetType().Name}] Button component disabled");
        }
        
        // Also disable direct Selectable component if it exists
        var selectable = GetComponent<Selectable>();
        if (selectable != null)
        {
            selectable.enabled = false; // Disable the component, keep the GameObject active
            Debug.Log($"[{GetType().Name}] Selectable component disabled");
        }
        
        if (animator != null)
        {
            // Maintain pressed state indefinitely
            animator.SetTrigger("Pressed");
            Debug.Log($"[{GetType().Name}] Pressed trigger fired");
        }
        else
        {
            Debug.Log($"[{GetType().Name}] No animator - visual state will be maintained by disabled components");
        }
        
        // Disable this script to prevent any further interactions or state changes
        enabled = false;
        
        Debug.Log($"[{GetType().Name}] Script disabled - All interactions locked");
    }
    
    /// <summary>
    /// Public method to handle clicks - should be called from OnPointerClick or from coroutines
    /// </summary>
    public virtual void HandleClick()
    {
        Debug.Log($"[{GetType().Name}] HandleClick called - isStateLocked: {isStateLocked}, lockStateAfterClick: {lockStateAfterClick}");
        
        // Lock state immediately when click is handled (not on pointer down)
        if (lockStateAfterClick && !isStateLocked)
        {
            Debug.Log($"[{GetType().Name}] HandleClick - Locking interaction state NOW");
            LockInteractionState();
        }
    }
    
    /// <summary>
    /// Unlock interaction state (for reuse scenarios)
    /// </summary>
    public virtual void UnlockInteractionState()
    {
        isStateLocked = false;
        isMouseDown = false;
        
        // Re-enable the button component
        if (button != null)
        {
            // This does not turn the script back on or re-enable any separate Selectable, so a
            // caller reusing the card must also set enabled = true.
            button.enabled = true;
        }
        
        // Reset all animator triggers
        if (animator != null)
        {
            SetAnimatorTrigger("Pressed", false);
            SetAnimatorTrigger("Highlighted", false);
            SetAnimatorTrigger("Selected", false);
        }
        
        Debug.Log($"[{GetType().Name}] Interaction state unlocked");
    }
    
    /// <summary>
    /// Check if interaction state is locked
    /// </summary>
    public virtual bool IsStateLocked()
    {
        return isStateLocked;
    }
}
