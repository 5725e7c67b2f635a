using UnityEngine;
using UnityEngine.UI;
using Rewired;

/// <summary>
/// Allows submit and cancel buttons to be triggered via Rewired input AND makes them globally accessible.
/// Controls are listened for while the parent UIInputHybrid has focus.
/// Way easier to just use buttons with input values in Rewired than to write extra code here.
/// </summary>
public class SubmitCancelButtonHandler : MonoBehaviour
{
    [Header("Optional: Special Buttons (non-navigable)")]
    public Button submitButton;
    public Button cancelButton;

    [Header("UI Focus Management")]
    public UIInputHybrid associatedUIInput; // Reference to the UIInputHybrid this handles

    private Player rewiredPlayer;
    private bool _lastFocusState; // For debug logging

    void Awake()
    {
        // Always uses Rewired player 0; other players' input is ignored.
        rewiredPlayer = Rewired.ReInput.players.GetPlayer(0);
        Debug.Log($"Rewired player assigned: {(rewiredPlayer != null)}"); // Debug log

        // Find the parent UIInputHybrid if not manually assigned
        if (associatedUIInput == null)
        {
            associatedUIInput = GetComponent<UIInputHybrid>();
            if (associatedUIInput == null)
            {
                associatedUIInput = GetComponentInParent<UIInputHybrid>();
            }
        }
    }

    void OnEnable()
    {
        // Remove these buttons from navigation
        if (submitButton != null)
        {
            // Taking these buttons out of navigation keeps directional input from landing on them;
            // they are reached only through the bound actions.
            submitButton.navigation = new Navigation { mode = Navigation.Mode.None };
        }

        if (cancelButton != null)
        {
            cancelButton.navigation = new Navigation { mode = Navigation.Mode.None };
        }
    }

    void Update()
    {
        // Only process input if this UI has focus
        if (!HasFocus())
            return;

        // Each action is checked separately, so if both are pressed in the same frame, submit runs
        // before cancel.
        if (rewiredPlayer.GetButtonDown("UISubmit") && submitButton != null && submitButton.interactable)
        {
            // Invoking onClick directly skips the button's transition visuals and ignores whether
            // the button is selected.
            submitButton.onClick.Invoke();
            Debug.Log("[SubmitCancelButtonHandler] Submit button triggered!");
        }

        if (rewiredPlayer.GetButtonDown("UICancel") && cancelButton != null && cancelButton.interactable)
        {
            cancelButton.onClick.Invoke();
            Debug.Log("[SubmitCancelButtonHandler] Cancel button triggered!");
        }
    }

    /// <summary>
    /// Checks if the associated UIInputHybrid has focus
    /// </summary>
    private bool HasFocus()
    {
        if (associatedUIInput == null)
            return true; // If no associated UIInputHybrid, always allow input

        // UIFocusManager.Instance must exist once an input is associated.
        bool hasFocus = UIFocusManager.Instance.HasFocus(associatedUIInput);
        
        // Debug log focus changes
        if (hasFocus != _lastFocusState)
        {
            Debug.Log($"[SubmitCancelButtonHandler] Focus state changed on {gameObject.name}: {hasFocus}");
            _lastFocusState = hasFocus;
        }
        
        return hasFocus;
    }

    /// <summary>
    /// Public method to manually trigger submit (useful for on-screen buttons)
    /// </summary>
    public void TriggerSubmit()
    {
        if (submitButton != null && submitButton.interactable)
        {
            submitButton.onClick.Invoke();
            Debug.Log("[SubmitCancelButtonHandler] Submit button triggered!");
        }
    }

    /// <summary>
    /// Public method to manually trigger cancel (useful for on-screen buttons)
    /// </summary>
    public void TriggerCancel()
    {
        if (cancelButton != null && cancelButton.interactable)
        {
            cancelButton.onClick.Invoke();
            Debug.Log("[SubmitCancelButtonHandler] Cancel button triggered!");
        }
    }

    /// <summary>
    /// Returns true if there are any active submit buttons
    /// </summary>
    public bool HasSubmitButton => submitButton != null;

    /// <summary>
    /// Returns true if there are any active cancel buttons
    /// </summary>
    public bool HasCancelButton => cancelButton != null;

    /// <summary>
    /// Gets the submit button reference
    /// </summary>
    public Button SubmitButton => submitButton;

    /// <summary>
    /// Gets the cancel button reference
    /// </summary>
    public Button CancelButton => cancelButton;

    /// <summary>
    /// Returns true if this handler's associated UI has focus
    /// </summary>
    public bool IsActive => HasFocus();

    /// <summary>
    /// Allows manual assignment of the associated UIInputHybrid
    /// </summary>
    public void SetAssociatedUIInput(UIInputHybrid uiInput)
    {
        associatedUIInput = uiInput;
        Debug.Log($"[SubmitCancelButtonHandler] Associated UIInputHybrid set to: {uiInput?.gameObject.name ?? "null"}");
    }
}
