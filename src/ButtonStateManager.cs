/*
 * Drives a UI button's visual state through an optional Animator, using pointer callbacks and
 * public methods. The flags isPressed, isHovered and isSelected carry the logical state; each
 * entry point updates its flag and then picks an animation state from those flags and
 * maintainPressedState. Every animation change goes through SetAnimationState, which plays a state
 * only when HasState finds a clip with that name. Clicks route to PressButton or ToggleButton,
 * which raise the serialized UnityEvents, and DisableButton pairs turning off interactable with a
 * full state reset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Guarantees a Button on this object, so the GetComponent call in Awake and the interactable
/// checks never see a missing component.
/// </summary>
[RequireComponent(typeof(Button))]
public class ButtonStateManager : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    [Header("State Management")]
    [SerializeField] private bool maintainPressedState = true;
    [SerializeField] private bool isToggleButton = false;
    [SerializeField] private bool useAnimator = false;
    
    [Header("Animation State Names")]
    [SerializeField] private string normalStateName = "Normal";
    [SerializeField] private string hoverStateName = "Hover";
    [SerializeField] private string pressedStateName = "Pressed";
    [SerializeField] private string selectedStateName = "Selected";
    
    [Header("Animation Settings (if using Animator)")]
    [SerializeField] private Animator buttonAnimator;
    
    [Header("Events")]
    [SerializeField] private UnityEvent onButtonPressed;
    [SerializeField] private UnityEvent onButtonReleased;
    [SerializeField] private UnityEvent onButtonToggled;
    
    private Button button;
    private bool isPressed = false;
    private bool isHovered = false;
    private bool isSelected = false;
    private bool isPointerDown = false;
    
    // Properties for external access
    public bool IsPressed => isPressed;
    public bool IsHovered => isHovered;
    public bool IsSelected => isSelected;
    
    void Awake()
    {
        button = GetComponent<Button>();
        
        // Falls back to an Animator on the same object only when none was assigned and animation
        // is enabled.
        if (useAnimator && buttonAnimator == null)
        {
            buttonAnimator = GetComponent<Animator>();
        }
        
        // Validate animator if using animation system
        if (useAnimator && buttonAnimator == null)
        {
            Debug.LogWarning($"No Animator found on {gameObject.name}. Button animations will not work.");
        }
    }
    
    void Start()
    {
        // Initialize to normal state
        if (useAnimator)
        {
            SetAnimationState(normalStateName);
        }
    }
    
    public void OnPointerEnter(PointerEventData eventData)
    {
        isHovered = true;
        
        // Only change state if not pressed (unless we maintain pressed state)
        if (!isPressed || !maintainPressedState)
        {
            // With maintainPressedState true and the button pressed, entering keeps the Pressed
            // animation; otherwise Hover plays.
            if (useAnimator)
            {                
                SetAnimationState(hoverStateName);
            }
        }
    }
    
    public void OnPointerExit(PointerEventData eventData)
    {
        isHovered = false;
        
        // Handle state transition back to normal or maintain pressed
        if (isPressed && maintainPressedState)
        {
            // A maintained press stays visible when the pointer leaves; any other case drops to
            // Normal, even if the button is selected.
            if (useAnimator)
            {                
                SetAnimationState(pressedStateName);
            }
        }
        else
        {
            if (useAnimator)
            {                
                SetAnimationState(normalStateName);
            }
        }
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        // Ignored while the button is not interactable, so no Pressed animation shows on a
        // disabled button.
        if (!button.interactable) return;
        
        isPointerDown = true;
        
        if (useAnimator)
        {            
            SetAnimationState(pressedStateName);
        }
    }
    
    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
        
        // If not maintaining pressed state, return to appropriate state
        if (!maintainPressedState)
        {
            // Pointer-up never changes isPressed; it only restores Hover or Normal, and only when
            // presses are not maintained.
            if (isHovered)
            {
                if (useAnimator)
                {                    
                    SetAnimationState(hoverStateName);
                }
            }
            else
            {
                if (useAnimator)
                {                    
                    SetAnimationState(normalStateName);
                }
            }
        }
    }
    
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!button.interactable) return;
        
        // Toggle mode flips the logical press on each click; otherwise every click presses again,
        // and only ReleaseButton or a reset clears isPressed.
        if (isToggleButton)
        {
            ToggleButton();
        }
        else
        {
            PressButton();
        }
    }
    
    // Method to programmatically press the button
    public void PressButton()
    {
        isPressed = true;
        
        if (useAnimator)
        {            
            SetAnimationState(pressedStateName);
        }
        
        // The null-conditional call leaves an unassigned event field silent instead of throwing.
        onButtonPressed?.Invoke();
        Debug.Log($"Button pressed: {gameObject.name}");
    }
    
    // Method to release the button
    public void ReleaseButton()
    {
        isPressed = false;
        
        if (useAnimator)
        {
            // Release picks Hover when the pointer is still over the button, otherwise Normal.
            if (isHovered)
            {                
                SetAnimationState(hoverStateName);
            }
            else
            {                
                SetAnimationState(normalStateName);
            }
        }
        
        onButtonReleased?.Invoke();
        Debug.Log($"Button released: {gameObject.name}");
    }
    
    // Method to toggle button state
    public void ToggleButton()
    {
        if (isPressed)
        {
            ReleaseButton();
        }
        else
        {
            PressButton();
        }
        
        // Raised after onButtonPressed or onButtonReleased, so listeners can read the new
        // IsPressed value.
        onButtonToggled?.Invoke();
    }
    
    // Method to set selected state (useful for navigation)
    public void SelectButton()
    {
        isSelected = true;
        
        if (useAnimator)
        {            
            // Selected overrides whatever state was showing; DeselectButton rebuilds the right one
            // from the flags.
            SetAnimationState(selectedStateName);
        }
    }
    
    public void DeselectButton()
    {
        isSelected = false;
        
        // Return to appropriate state
        if (useAnimator)
        {
            // Priority is a maintained press first, then hover, then Normal.
            if (isPressed && maintainPressedState)
            {                
                SetAnimationState(pressedStateName);
            }
            else if (isHovered)
            {                
                SetAnimationState(hoverStateName);
            }
            else
            {                
                SetAnimationState(normalStateName);
            }
        }
    }
    
    // Method to force return to normal state
    public void ForceNormalState()
    {
        // Clears every flag without raising onButtonReleased, unlike ReleaseButton.
        isPressed = false;
        isHovered = false;
        isSelected = false;
        isPointerDown = false;        
        
        if (useAnimator)
        {
            SetAnimationState(normalStateName);
        }
    }
    
    // Method to force set pressed state
    public void ForcePressedState()
    {
        // Sets the logical press without raising onButtonPressed.
        isPressed = true;        
        
        if (useAnimator)
        {
            SetAnimationState(pressedStateName);
        }
    }
    
    
    private void SetAnimationState(string stateName)
    {
        // With no Animator these calls do nothing, so useAnimator alone does not guarantee a
        // visual change.
        if (buttonAnimator == null) return;
        
        // Check if the animation state exists
        if (HasState(stateName))
        {
            buttonAnimator.Play(stateName);
            Debug.Log($"Animation state changed to: {stateName} on {gameObject.name}");
        }
        else
        {
            Debug.LogWarning($"Animation state '{stateName}' not found in animator on {gameObject.name}");
        }
    }
    
    private bool HasState(string stateName)
    {
        if (buttonAnimator == null || buttonAnimator.runtimeAnimatorController == null)
        {
            return false;
        }
        
        // Get all animation clips in the controller
        AnimationClip[] clips = buttonAnimator.runtimeAnimatorController.animationClips;
        // A linear scan over the controller's clips; a name that matches no clip name returns
        // false and only logs a warning.
        foreach (AnimationClip clip in clips)
        {
            if (clip.name == stateName)
            {
                return true;
            }
        }
        
        return false;
    }
    
    // Method to configure button behavior at runtime
    public void SetMaintainPressedState(bool maintain)
    {
        maintainPressedState = maintain;
    }
    
    public void SetToggleMode(bool toggle)
    {
        isToggleButton = toggle;
    }
    
    public void SetUseAnimator(bool use)
    {
        useAnimator = use;
    }
    
    // Method to reset button state
    public void ResetState()
    {
        ForceNormalState();
    }
    
    // Method to check if button should be interactable
    public bool ShouldBeInteractable()
    {
        return button.interactable;
    }
    
    // Method to disable button with proper state reset
    public void DisableButton()
    {
        // Disabling first stops later pointer-down and click handling, then ForceNormalState
        // clears any press, hover or selection.
        button.interactable = false;
        ForceNormalState();        
    }
    
    // Method to enable button
    public void EnableButton()
    {
        // Only restores interactable; the visual state stays Normal until the next pointer event.
        button.interactable = true;
    }
}
