/*
 * Each frame, while the scene's RewiredUINavigator reports this menu's focus handle as current,
 * turns player 0's UISubmit and UICancel presses into clicks on the confirm and back buttons.
 * Awake resolves the handle, falling back to the first UIFocusHandle in children, along with the
 * navigator and the Rewired player. If any of the three is missing, Update does nothing.
 */
using Rewired;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Structured focus for the Depart (chapter select) menu:
/// Stage buttons -> Stage panel -> Confirm / Back. Use with UIFocusHandle
/// on StaticMenuHolder so the menu opens with this focus active.
/// </summary>
public class DepartMenuUIFocus : MonoBehaviour
{
    [Header("Focus")]
    [Tooltip("The UIFocusHandle that has focus when this menu is open (e.g. on this object or on StageButtonTray).")]
    [SerializeField] private UIFocusHandle focusHandle;

    [Header("Menu structure")]
    [Tooltip("Container for stage buttons (horizontal scroll). Optional, for reference.")]
    [SerializeField] private Transform stageButtonTray;
    [Tooltip("Panel showing selected stage details. Optional, for reference.")]
    [SerializeField] private GameObject stagePanel;

    [Header("Actions")]
    [Tooltip("Triggered by UISubmit. Should load the selected stage.")]
    [SerializeField] private Button confirmButton;
    [Tooltip("Triggered by UICancel. Should close the Depart menu.")]
    [SerializeField] private Button backButton;

    private RewiredUINavigator _navigator;
    private Player _rewiredPlayer;

    void Awake()
    {
        if (focusHandle == null)
            focusHandle = GetComponentInChildren<UIFocusHandle>();
        _navigator = FindObjectOfType<RewiredUINavigator>();
        _rewiredPlayer = ReInput.players.GetPlayer(0);
    }

    void Update()
    {
        if (focusHandle == null || _navigator == null || _rewiredPlayer == null)
            return;
        if (_navigator.GetCurrentFocusHandle() != focusHandle)
            return;

        // A press counts only if its button is assigned, interactable and active in the hierarchy.
        // The two checks are independent, so submit and cancel pressed in the same frame invoke
        // both listeners.
        if (_rewiredPlayer.GetButtonDown("UISubmit") && confirmButton != null && 
            confirmButton.interactable && confirmButton.gameObject.activeInHierarchy)
            confirmButton.onClick.Invoke();
        if (_rewiredPlayer.GetButtonDown("UICancel") && backButton != null && 
            backButton.interactable && backButton.gameObject.activeInHierarchy)
            backButton.onClick.Invoke();
    }
}
