/*
 * While this object is enabled, its focus handle holds exclusive modal focus on the navigator
 * found at enable time; disabling clears that claim and releases any focus the handle still holds.
 */
using UnityEngine;

/// <summary>
/// Claims exclusive UI focus for the lifetime of this object (active subtree).
/// Attach to modal panels, defeat overlays, etc. Requires a <see cref="RewiredUINavigator"/> in a loaded scene.
/// </summary>
public class ModalUIFocusAuthority : MonoBehaviour
{
    [Tooltip("Defaults to a UIFocusHandle on this object or in children.")]
    [SerializeField] private UIFocusHandle focusHandle;

    private RewiredUINavigator cachedNavigator;

    private void Awake()
    {
        if (focusHandle == null)
        {
            focusHandle = GetComponent<UIFocusHandle>();
            // Inactive children are searched too, so a handle under a hidden child is still found.
            if (focusHandle == null) focusHandle = GetComponentInChildren<UIFocusHandle>(true);
        }
    }

    private void OnEnable()
    {
        if (focusHandle == null)
        {
            Debug.LogWarning($"[ModalUIFocusAuthority] {name}: no UIFocusHandle assigned or found.");
            return;
        }

        // Looked up on each enable and cached, so OnDisable clears focus on the same navigator.
        cachedNavigator = FindObjectOfType<RewiredUINavigator>();
        if (cachedNavigator == null)
        {
            Debug.LogWarning($"[ModalUIFocusAuthority] {name}: no RewiredUINavigator in loaded scenes.");
            return;
        }

        cachedNavigator.SetExclusiveModalFocus(focusHandle);
    }

    private void OnDisable()
    {
        // Searches again when nothing was cached, for example when no navigator existed at enable
        // time.
        var nav = cachedNavigator != null ? cachedNavigator : FindObjectOfType<RewiredUINavigator>();
        if (focusHandle != null)
        {
            nav?.ClearExclusiveModalFocus(focusHandle);
            if (focusHandle.HasFocus())
            {
                focusHandle.ReleaseFocus();
            }
        }

        cachedNavigator = null;
    }
}
