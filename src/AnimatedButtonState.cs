using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Drives a button's Animator by state name, and can hold the pressed look after release until
/// ReleaseButton or ForceNormalState is called.
/// </summary>
[RequireComponent(typeof(Button))]
public class AnimatedButtonState : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    [Header("Animation Settings")]
    [SerializeField] private Animator buttonAnimator;
    [SerializeField] private string normalStateName = "Normal";
    [SerializeField] private string hoverStateName = "Hover";
    [SerializeField] private string pressedStateName = "Pressed";
    [SerializeField] private string selectedStateName = "Selected";
    
    [Header("State Management")]
    [SerializeField] private bool maintainPressedState = true; // Keep button pressed until code changes it
    [SerializeField] private bool isToggleButton = false; // For buttons that can be toggled on/off
    
    [Header("Events")]
    [SerializeField] private UnityEvent onButtonPressed;
    [SerializeField] private UnityEvent onButtonReleased;
    [SerializeField] private UnityEvent onButtonToggled;
    
    private Button button;
    private bool isPressed = false;
    private bool isHovered = false;
    private bool isSelected = false;
    private bool isPointerDown = false;
    private string currentState = "Normal";
    
    // Public properties
    public bool IsPressed => isPressed;
    public bool IsHovered => isHovered;
    public bool IsSelected => isSelected;
    
    void Awake()
    {
        button = GetComponent<Button>();
        
        // Auto-get animator if not assigned
        if (buttonAnimator == null)
        {
            buttonAnimator = GetComponent<Animator>();
        }
        
        // Ensure we have an animator
        if (buttonAnimator == null)
        {
            Debug.LogWarning($"No Animator found on {gameObject.name}. Button animations will not work.");
        }
        
        // Add click listener
        button.onClick.AddListener(OnButtonClicked);
    }
    
    void Start()
    {
        SetAnimationState(normalStateName);
    }
    
    #region Pointer Events
    public void OnPointerEnter(PointerEventData eventData)
    {
        isHovered = true;
        // While held pressed, hovering keeps the Pressed state instead of showing Hover.
        if (!isPressed || !maintainPressedState)
        {
            SetAnimationState(hoverStateName);
        }
    }
    
    public void OnPointerExit(PointerEventData eventData)
    {
        isHovered = false;
        if (isPressed && maintainPressedState)
        {
            SetAnimationState(pressedStateName);
        }
        else
        {
            SetAnimationState(normalStateName);
        }
    }
    
    /// <summary>
    /// Plays Pressed but sets only isPointerDown; isPressed changes on click, so dragging off
    /// before release leaves isPressed false.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!ShouldBeInteractable()) return;
        isPointerDown = true;
        SetAnimationState(pressedStateName);
    }
    
    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
        
        if (!maintainPressedState)
        {
            if (isHovered)
            {
                SetAnimationState(hoverStateName);
            }
            else
            {
                SetAnimationState(normalStateName);
            }
        }
        // If maintainPressedState is true, stay in pressed state
    }
    
    /// <summary>
    /// Both PressButton and ToggleButton fire on every click; toggle mode alternates isPressed.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!ShouldBeInteractable()) return;
        if (isToggleButton)
        {
            ToggleButton();
        }
        else
        {
            PressButton();
        }
    }
    #endregion
    
    #region Button Actions
    /// <summary>
    /// Registered on onClick and removed in OnDestroy; the pointer handlers do the work.
    /// </summary>
    private void OnButtonClicked()
    {
    }
    
    /// <summary>
    /// Manually press the button (call this from onClick or code)
    /// </summary>
    public void PressButton()
    {
        isPressed = true;
        SetAnimationState(pressedStateName);
        onButtonPressed?.Invoke();
        Debug.Log($"Button pressed: {gameObject.name}");
    }
    
    /// <summary>
    /// Manually release the button (call this from code when ready)
    /// </summary>
    public void ReleaseButton()
    {
        isPressed = false;
        if (isHovered)
        {
            SetAnimationState(hoverStateName);
        }
        else
        {
            SetAnimationState(normalStateName);
        }
        onButtonReleased?.Invoke();
        Debug.Log($"Button released: {gameObject.name}");
    }
    
    /// <summary>
    /// Toggle button between pressed and released states
    /// </summary>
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
        // Fires after the pressed or released event, in both directions.
        onButtonToggled?.Invoke();
    }
    
    /// <summary>
    /// Set button to selected state (for persistent highlighting)
    /// </summary>
    public void SelectButton()
    {
        isSelected = true;
        SetAnimationState(selectedStateName);
    }
    
    /// <summary>
    /// Remove selection state
    /// </summary>
    public void DeselectButton()
    {
        isSelected = false;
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
    #endregion
    
    #region Animation Control
    /// <summary>
    /// Force set button to normal state
    /// </summary>
    public void ForceNormalState()
    {
        isPressed = false;
        isHovered = false;
        isSelected = false;
        isPointerDown = false;
        SetAnimationState(normalStateName);
    }
    
    /// <summary>
    /// Force set button to pressed state
    /// </summary>
    public void ForcePressedState()
    {
        isPressed = true;
        SetAnimationState(pressedStateName);
    }
    
    /// <summary>
    /// An unknown state name only logs a warning; currentState stays unchanged and nothing plays.
    /// </summary>
    private void SetAnimationState(string stateName)
    {
        if (buttonAnimator != null)
        {
            // Check if the state exists in the animator
            if (HasState(stateName))
            {
                buttonAnimator.Play(stateName);
                currentState = stateName;
                Debug.Log($"Animation state changed to: {stateName} on {gameObject.name}");
            }
            else
            {
                Debug.LogWarning($"Animation state '{stateName}' not found in animator on {gameObject.name}. Available states: {GetAvailableStates()}");
            }
        }
    }
    
    /// <summary>
    /// A match on clip name or on a base-layer state name is enough, so a clip whose name differs
    /// from its state name passes this check while Play may still find no such state.
    /// </summary>
    private bool HasState(string stateName)
    {
        if (buttonAnimator == null) return false;
        
        // Get the animator controller
        RuntimeAnimatorController controller = buttonAnimator.runtimeAnimatorController;
        if (controller == null) return false;
        
        // Check if any clip has this name
        foreach (AnimationClip clip in controller.animationClips)
        {
            if (clip.name == stateName)
            {
                return true;
            }
        }
        
        // Also check if it's a state name on the base layer
        if (buttonAnimator.HasState(0, Animator.StringToHash(stateName)))
        {
            return true;
        }
        
        return false;
    }
    
    /// <summary>
    /// Lists clip names, not state names, for the warning message.
    /// </summary>
    private string GetAvailableStates()
    {
        if (buttonAnimator == null) return "No animator";
        
        RuntimeAnimatorController controller = buttonAnimator.runtimeAnimatorController;
        if (controller == null) return "No controller";
        
        System.Collections.Generic.List<string> states = new System.Collections.Generic.List<string>();
        foreach (AnimationClip clip in controller.animationClips)
        {
            states.Add(clip.name);
        }
        
        return string.Join(", ", states);
    }
    #endregion
    
    #region Public Utility Methods
    /// <summary>
    /// Set whether button should maintain pressed state (useful for integration with other scripts)
    /// </summary>
    public void SetMaintainPressedState(bool maintain)
    {
        maintainPressedState = maintain;
    }
    
    /// <summary>
    /// Set button to toggle mode
    /// </summary>
    public void SetToggleMode(bool toggle)
    {
        isToggleButton = toggle;
    }
    
    /// <summary>
    /// Reset all states (useful for scene transitions)
    /// </summary>
    public void ResetState()
    {
        ForceNormalState();
    }
    
    /// <summary>
    /// Check if button should be interactable based on external conditions
    /// </summary>
    public bool ShouldBeInteractable()
    {
        return button.interactable;
    }
    
    /// <summary>
    /// Disable button and set to normal state
    /// </summary>
    public void DisableButton()
    {
        button.interactable = false;
        ForceNormalState();
    }
    
    /// <summary>
    /// Enable button
    /// </summary>
    public void EnableButton()
    {
        button.interactable = true;
    }
    #endregion
    
    void OnDestroy()
    {
        if (button != null)
        {
            button.onClick.RemoveListener(OnButtonClicked);
        }
    }
}
