/*
 * Links buttons into one explicit navigation chain in list order, skipping any that are null,
 * inactive in the hierarchy or not interactable. Up and left go to the previous usable button, and
 * down and right go to the next, wrapping at both ends. When automatic setup is on, the chain is
 * rebuilt on enable and whenever Update sees a button's active or interactable state change.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ExplicitOrderButtonNavigation : MonoBehaviour
{
    [Tooltip("Assign buttons in the desired navigation order.")]
    public List<Button> buttons = new List<Button>();

    [Tooltip("Should navigation loop from last to first?")]
    public bool loopNavigation = true;

    [Tooltip("If true, this script will automatically setup navigation. If false, you can manually set navigation and this script won't override it.")]
    public bool autoSetupNavigation = true;

    private List<bool> lastActiveStates = new List<bool>();
    private List<bool> lastInteractableStates = new List<bool>();

    void OnEnable()
    {
        if (autoSetupNavigation)
            RefreshNavigation();
    }

    /// <summary>
    /// Call this to refresh navigation if you add/remove or enable/disable buttons at runtime.
    /// </summary>
    public void RefreshNavigation()
    {
        List<Button> activeButtons = new List<Button>();
        foreach (var btn in buttons)
        {
            if (btn != null && btn.gameObject.activeInHierarchy && btn.interactable)
                activeButtons.Add(btn);
        }

        int count = activeButtons.Count;
        for (int i = 0; i < count; i++)
        {
            Navigation nav = new Navigation();
            nav.mode = Navigation.Mode.Explicit;

            // Adding count before the modulo keeps the index non-negative, so with 3 buttons, i =
            // 0 gives prev 2 and next 1. A lone button points to itself in every direction.
            int prev = (i - 1 + count) % count;
            int next = (i + 1) % count;

            // Set explicit navigation for up/left and down/right
            nav.selectOnUp = activeButtons[prev];
            nav.selectOnLeft = activeButtons[prev];
            nav.selectOnDown = activeButtons[next];
            nav.selectOnRight = activeButtons[next];

            activeButtons[i].navigation = nav;
        }
    }

    void Update()
    {
        if (!autoSetupNavigation)
            return;

        // Check for button state changes and refresh if needed
        if (AnyButtonStateChanged())
        {
            RefreshNavigation();
        }
    }

    private bool AnyButtonStateChanged()
    {
        bool changed = false;
        if (lastActiveStates.Count != buttons.Count)
        {
            // A change in list length resets both caches to all false and forces a refresh, so
            // added or removed entries are picked up.
            lastActiveStates = new List<bool>(new bool[buttons.Count]);
            lastInteractableStates = new List<bool>(new bool[buttons.Count]);
            changed = true;
        }

        for (int i = 0; i < buttons.Count; i++)
        {
            bool active = buttons[i] != null && buttons[i].gameObject.activeInHierarchy;
            bool interactable = buttons[i] != null && buttons[i].interactable;
            // Each mismatch is written back to the cache, so one state change triggers only one
            // rebuild.
            if (lastActiveStates[i] != active || lastInteractableStates[i] != interactable)
            {
                changed = true;
                lastActiveStates[i] = active;
                lastInteractableStates[i] = interactable;
            }
        }

        return changed;
    }
}
