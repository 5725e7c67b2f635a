/*
 * Ties a settings menu's active state to the dialogue visibility reported by
 * NaninovelDialogueInputGate. On enable it checks that dialogue currently allows the menu and
 * deactivates itself if not. Otherwise it registers a named input block with the gate and, if a
 * focus handle exists, asks the first RewiredUINavigator found for exclusive modal focus.
 * Disabling undoes both, and Update closes the menu as soon as dialogue stops being visible. Flags
 * make registering and unregistering one-shot, so repeated enable, disable and destroy calls stay
 * balanced.
 */
using UnityEngine;

/// <summary>
/// Attach to a scene-level settings menu (e.g. shared PostProcessingPanel on Canvas).
/// While this object is active, <see cref="NaninovelDialogueInputGate.RegisterBlockRequester"/> blocks dialogue input,
/// and <see cref="RewiredUINavigator.SetExclusiveModalFocus"/> routes Rewired UI to this menu (same as <see cref="ModalUIFocusAuthority"/>).
///
/// For a top-tier stack, give this GameObject a <see cref="UIFocusHandle"/> with a high Focus Priority (e.g. 100).
/// </summary>
public class DialogueSettingsUIFocus : MonoBehaviour
{
    [Header("Dialogue visibility gate")]
    [Tooltip("When the dialogue input gate is not yet initialized, treat dialogue as hidden (safe default).")]
    [SerializeField] private bool hideWhenGateNotReady = true;

    [Header("Block requester id (for Naninovel input gate)")]
    [Tooltip("Unique id used when blocking Naninovel input while this menu is open. Keep default unless you have multiple such menus.")]
    [SerializeField] private string blockRequesterId = "SettingsMenu";

    [Header("Rewired navigator")]
    [Tooltip("When true (default), calls RewiredUINavigator.SetExclusiveModalFocus while this menu is active. Same effect as adding ModalUIFocusAuthority; leave off only if you intentionally stack another exclusive modal.")]
    [SerializeField] private bool registerExclusiveModalFocus = true;

    [Header("Optional: Focus handle for top priority")]
    [Tooltip("Assign the UIFocusHandle on this menu (or leave null to use GetComponent). Set that handle's Focus Priority to a high value (e.g. 100) so it wins over the dialogue UI.")]
    [SerializeField] private UIFocusHandle focusHandle;

    /// <summary>
    /// Set in OnDestroy so Update stops toggling the object during teardown.
    /// </summary>
    private bool _isQuitting;
    /// <summary>
    /// Tracks whether this instance currently holds the block, pairing each register with at most
    /// one unregister.
    /// </summary>
    private bool _blockRegistered;
    /// <summary>
    /// Remembers the navigator that granted focus, so the same one is cleared later even if another
    /// could be found by then.
    /// </summary>
    private RewiredUINavigator _navigator;

    private void Awake()
    {
        if (focusHandle == null)
        {
            focusHandle = GetComponent<UIFocusHandle>();
        }
    }

    private void OnEnable()
    {
        if (!AllowSettingsMenuActive())
        {
            // Deactivating here runs OnDisable at once; nothing is registered yet, so both cleanup
            // calls return early.
            gameObject.SetActive(false);
            return;
        }

        RegisterBlock();
        RegisterExclusiveModalFocusWithNavigator();
    }

    private void OnDisable()
    {
        ClearExclusiveModalFocusWithNavigator();
        UnregisterBlock();
    }

    private void OnDestroy()
    {
        _isQuitting = true;
        // Covers destruction without a prior disable; if OnDisable already ran, the flag makes
        // this call return early.
        UnregisterBlock();
    }

    private void Update()
    {
        if (_isQuitting)
        {
            return;
        }

        if (gameObject.activeSelf && !AllowSettingsMenuActive())
        {
            gameObject.SetActive(false);
        }
    }

    private void RegisterBlock()
    {
        // An empty id means no block is ever registered, so the gate is never told about this
        // menu.
        if (_blockRegistered || string.IsNullOrEmpty(blockRequesterId))
        {
            return;
        }

        NaninovelDialogueInputGate.RegisterBlockRequester(blockRequesterId);
        _blockRegistered = true;
    }

    private void UnregisterBlock()
    {
        if (!_blockRegistered || string.IsNullOrEmpty(blockRequesterId))
        {
            return;
        }

        NaninovelDialogueInputGate.UnregisterBlockRequester(blockRequesterId);
        _blockRegistered = false;
    }

    private void RegisterExclusiveModalFocusWithNavigator()
    {
        if (!registerExclusiveModalFocus || focusHandle == null)
        {
            return;
        }

        _navigator = FindObjectOfType<RewiredUINavigator>();
        if (_navigator == null)
        {
            return;
        }

        _navigator.SetExclusiveModalFocus(focusHandle);
    }

    private void ClearExclusiveModalFocusWithNavigator()
    {
        if (focusHandle != null && _navigator != null)
        {
            _navigator.ClearExclusiveModalFocus(focusHandle);
        }

        _navigator = null;
    }

    private bool AllowSettingsMenuActive()
    {
        NaninovelDialogueInputGate gate = NaninovelDialogueInputGate.Instance;
        if (gate == null)
        {
            // With no gate, the menu is allowed only if hideWhenGateNotReady is off; with the
            // default true it closes.
            return !hideWhenGateNotReady;
        }

        if (hideWhenGateNotReady && !gate.IsInitialized)
        {
            return false;
        }

        // Reached for an initialized gate, or an uninitialized one with the option off; either way
        // the gate's visibility decides.
        return gate.IsDialogueVisible;
    }

    /// <summary>
    /// Reopen a disabled settings root only if dialogue is visible (same rules as OnEnable).
    /// </summary>
    public bool TryOpenSettingsMenu()
    {
        if (!AllowSettingsMenuActive())
        {
            return false;
        }

        // Activating triggers OnEnable, which repeats the same check before registering.
        gameObject.SetActive(true);
        return true;
    }

    /// <summary>
    /// Helper for other scripts: true if dialogue UI is considered visible right now.
    /// </summary>
    public static bool IsDialogueVisibleSafe()
    {
        NaninovelDialogueInputGate gate = NaninovelDialogueInputGate.Instance;
        // Unlike the instance check, this ignores hideWhenGateNotReady and reports false for any
        // missing or uninitialized gate.
        return gate != null && gate.IsInitialized && gate.IsDialogueVisible;
    }
}
