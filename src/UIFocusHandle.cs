using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Rewired;
using UnityEngine.Events;

/// <summary>
/// Advanced UI focus management system that handles scoped navigation within UI hierarchies.
/// Attach to parent containers to create focus "islands" that capture and manage navigation focus.
/// </summary>
public class UIFocusHandle : MonoBehaviour
{
    [Header("Focus Settings")]
    [Tooltip("Higher value = higher priority. When multiple focus handles are active, the one with highest priority receives all controller input. Use e.g. 100 for dialogue-attached settings menu.")]
    [SerializeField] private int focusPriority = 0;

    [Header("Navigation Scope")]
    [SerializeField] private Transform navigationRoot;
    [SerializeField] private bool includeInactiveChildren = false;

    [SerializeField] private bool autoCaptureOnEnable = true;
    [SerializeField] private bool autoReleaseOnDisable = true;

    [Tooltip("Re-apply selection at end of frame so focus is not stolen by other UI (e.g. Naninovel dialogue). Recommended when opening from gamepad during dialogue.")]
    [SerializeField] private bool deferSelectionToEndOfFrame = true;

    [Header("Shortcut Mappings")]
    [SerializeField] private ShortcutMapping[] shortcutMappings = new ShortcutMapping[0];

    [Header("Shortcut Timing")]
    [SerializeField] private float shortcutActivationDelay = 0.2f;
    private float focusRestoreDelay = 0.1f; // Small delay to ensure smooth focus transitions

    // Internal state
    [Tooltip("Delay before shortcuts become active to prevent input bleed from menu opening")]
    private RewiredUINavigator navigator;
    private EventSystem eventSystem;
    private bool hasFocus = false;
    private GameObject previousSelection = null;
    private UIFocusHandle parentFocusHandle = null;
    private GameObject fallbackFocusTarget = null;
    private Dictionary<int, float> previousAxisValues = new Dictionary<int, float>(); // Track previous axis states
    private bool isMonitoringShortcuts = false;
    private Coroutine shortcutMonitorCoroutine = null;
    private float focusCaptureTime = 0f; // When this handle captured focus
    private const float axisThreshold = 0.5f; // Threshold for considering an axis "active"

    /// <summary>
    /// Shortcut mapping configuration for binding Rewired actions to buttons
    /// </summary>
    [System.Serializable]
    public class ShortcutMapping
    {
        [Tooltip("The name of the Rewired action to map")]
        public string actionName;

        [Tooltip("The button to bind the action to (can be anywhere in the scene)")]
        public Button targetButton;

        [Tooltip("Optional custom action to execute instead of the default button click")]
        public bool useCustomAction = false;

        [Tooltip("Custom action to execute (only used if useCustomAction is true)")]
        public UnityEvent customAction;
    }

    #region Unity Lifecycle

    private void Awake()
    {
        // Cache references
        RebindNavigator(FindObjectOfType<RewiredUINavigator>());

        eventSystem = EventSystem.current;

        // Find parent focus handle
        FindParentFocusHandle();

        // Set navigation root to this GameObject if not specified
        if (navigationRoot == null)
        {
            navigationRoot = transform;
        }

        if (eventSystem == null)
        {
            Debug.LogError($"[UIFocusHandle] No EventSystem found in scene for {gameObject.name}");
            // Parent handle and navigation root are already set; the EventSystem is looked up
            // again in OnEnable.
        }
    }

    private void OnEnable()
    {
        // Ensure EventSystem is cached in case Awake wasn't called (e.g., if GameObject was inactive)
        if (eventSystem == null)
        {
            eventSystem = EventSystem.current;
        }

        // Retry navigator lookup if not found in Awake (e.g., if this handle is on a prefab that was clicked)
        if (navigator == null)
        {
            RebindNavigator(FindObjectOfType<RewiredUINavigator>());
        }

        if (autoCaptureOnEnable)
        {
            // If an active child focus handle exists, delegate to the deepest one instead
            // of capturing focus at this handle.
            if (!TryCaptureOrDelegateFocus())
            {
                CaptureFocus();
            }
        }
    }

    private void OnDisable()
    {
        if (autoReleaseOnDisable)
        {
            // Only releases when this handle actually has focus, via the guard in
            // RestoreFocusToPrevious.
            RestoreFocusToPrevious();
        }
    }

    #endregion

    #region Public API

    /// <summary>
    /// Manually capture navigation focus for this UI container
    /// </summary>
    public void CaptureFocus()
    {
        // Cache references if they're null (robustness check)
        if (navigator == null)
        {
            RebindNavigator(FindObjectOfType<RewiredUINavigator>());
        }
        if (eventSystem == null)
        {
            eventSystem = EventSystem.current;
        }
        
        if (navigator == null || eventSystem == null)
        {
            return;
        }

        // Repeat captures are ignored, so previousSelection is not overwritten with an element of
        // this handle's own scope.
        if (hasFocus)
        {
            Debug.Log($"[UIFocusHandle] DEBUG: {gameObject.name} already has focus, skipping capture");
            return;
        }

        // Check if we can capture focus (parent relationship check)
        if (!CanCaptureFocus())
        {
            Debug.Log($"[UIFocusHandle] Cannot capture focus - hierarchy check failed for {gameObject.name}");
            return;
        }

        // Cache current selection and capture state
        previousSelection = eventSystem.currentSelectedGameObject;
        hasFocus = true;
        // Starts the shortcut delay countdown; must be set before monitoring begins so the first
        // frames fall in the delay window.
        focusCaptureTime = Time.unscaledTime; // Record when we captured focus

        // Bind shortcut actions
        BindAllShortcutActions();

        // Find and select the first logical element
        GameObject firstElement = FindFirstSelectableElement();

        if (firstElement != null)
        {
            eventSystem.SetSelectedGameObject(firstElement);
            Debug.Log($"[UIFocusHandle] {gameObject.name} captured focus and selected: {firstElement.name}");
        }
        else
        {
            Debug.LogWarning($"[UIFocusHandle] {gameObject.name} captured focus but no selectable element found");
        }

        // Notify the navigator about this focus handle
        if (navigator != null)
        {
            navigator.SetCurrentFocusHandle(this);
        }

        // Re-apply selection at end of frame so other UI (e.g. Naninovel dialogue) doesn't steal focus
        if (deferSelectionToEndOfFrame && firstElement != null)
        {
            StartCoroutine(ReapplySelectionAtEndOfFrame(firstElement));
        }

        Debug.Log($"[UIFocusHandle] {gameObject.name} captured navigation focus");
    }

    /// <summary>
    /// Runs after every camera and GUI pass of the frame, so any selection made by other UI earlier
    /// in the frame is already in place and can be overridden.
    /// </summary>
    private IEnumerator ReapplySelectionAtEndOfFrame(GameObject targetElement)
    {
        yield return new WaitForEndOfFrame();
        // The handle may have been destroyed, released or lost its EventSystem while waiting; in
        // any of those cases the stale target must not be selected.
        if (this == null || !hasFocus || eventSystem == null)
            yield break;
        var current = eventSystem.currentSelectedGameObject;
        // Only restores when selection is empty or has left this handle's scope; a selection still
        // inside the scope is left alone.
        if (current == null || !IsWithinNavigationScope(current))
        {
            if (targetElement != null && targetElement.activeInHierarchy)
            {
                eventSystem.SetSelectedGameObject(targetElement);
                Debug.Log($"[UIFocusHandle] {gameObject.name} re-applied selection to {targetElement.name} at end of frame");
            }
        }
    }

    private bool CanCaptureFocus()
    {
        // If no parent focus handle, can always capture
        if (parentFocusHandle == null)
        {
            return true;
        }

        // If parent doesn't have focus, can capture (allows independent operation)
        if (!parentFocusHandle.hasFocus)
        {
            return true;
        }

        // If this UIFocusHandle is the deepest (most nested) active focus handle, ALWAYS allow capture
        // so the most nested focus handle is always selected (e.g. dialogue-attached settings when both have focus).
        return IsDeepestActiveChild();
    }

    private bool IsDeepestActiveChild()
    {
        // Find all active UIFocusHandle children
        UIFocusHandle[] allChildren = GetComponentsInChildren<UIFocusHandle>();

        foreach (var child in allChildren)
        {
            // Skip self
            if (child == this) continue;

            // If any other child is active, this is not the deepest
            if (child.gameObject.activeInHierarchy)
            {
                return false;
            }
        }
        return true; // This is the deepest active child
    }

    /// <summary>
    /// Release navigation focus from this UI container
    /// </summary>
    public void ReleaseFocus()
    {
        if (!hasFocus)
        {
            return;
        }

        // Unbind shortcut actions
        UnbindAllShortcutActions();

        hasFocus = false;

        // Notify the navigator that this focus handle released focus
        if (navigator != null)
        {
            navigator.ReleaseFocusHandle(this);
        }

        // Restore previous selection if it exists and is valid
        if (previousSelection != null && previousSelection.activeInHierarchy)
        {
            eventSystem.SetSelectedGameObject(previousSelection);
        }
        else
        {
            // Selection is cleared when the previous one is gone or inactive, so nothing hidden
            // stays selected.
            eventSystem.SetSelectedGameObject(null);
        }

        Debug.Log($"[UIFocusHandle] {gameObject.name} released navigation focus");
    }

    /// <summary>
    /// Check if this UI container currently has navigation focus
    /// </summary>
    public bool HasFocus()
    {
        return hasFocus;
    }

    /// <summary>
    /// Get the focus priority of this handle (higher = higher priority).
    /// Used to ensure the most appropriate focus handle is selected when multiple are active.
    /// </summary>
    public int GetFocusPriority()
    {
        return focusPriority;
    }

    /// <summary>
    /// Force release focus without restoring previous selection
    /// </summary>
    public void ForceReleaseFocus()
    {
        // Unbind shortcut actions
        UnbindAllShortcutActions();

        // Unlike ReleaseFocus, the navigator is not told, and previousSelection is not restored.
        hasFocus = false;
        eventSystem.SetSelectedGameObject(null);
        Debug.Log($"[UIFocusHandle] {gameObject.name} force-released navigation focus");
    }

    /// <summary>
    /// Restore focus to the previous selection (used when UI container is disabled)
    /// </summary>
    private void RestoreFocusToPrevious()
    {
        if (!hasFocus)
        {
            return;
        }

        // Unbind shortcut actions
        UnbindAllShortcutActions();

        hasFocus = false;

        // Notify the navigator that this focus handle released focus
        if (navigator != null)
        {
            navigator.ReleaseFocusHandle(this);
        }

        // Restore previous selection if it exists and is valid
        if (previousSelection != null && previousSelection.activeInHierarchy)
        {
            Debug.Log($"[UIFocusHandle] DEBUG: {gameObject.name} attempting to restore selection to: {previousSelection.name}");
            eventSystem.SetSelectedGameObject(previousSelection);

            // Check if the restoration worked
            var actualSelection = eventSystem.currentSelectedGameObject;
            Debug.Log($"[UIFocusHandle] DEBUG: After restore attempt - EventSystem selection is now: {actualSelection?.name ?? "null"}");

            // SetSelectedGameObject can be refused, e.g. while the EventSystem is already
            // mid-selection, so the result is read back and checked.
            if (actualSelection != previousSelection)
            {
                Debug.LogWarning($"[UIFocusHandle] WARNING: {gameObject.name} - Selection restoration failed! Expected: {previousSelection.name}, Got: {actualSelection?.name ?? "null"}");

                // Try to find a parent focus handle to delegate to
                Transform parent = previousSelection.transform;
                while (parent != null)
                {
                    UIFocusHandle parentHandle = parent.GetComponent<UIFocusHandle>();
                    if (parentHandle != null && parentHandle != this)
                    {
                        Debug.Log($"[UIFocusHandle] DEBUG: Trying to find selectable in parent {parentHandle.name}");
                        GameObject fallback = parentHandle.FindFirstSelectableElement();
                        if (fallback != null)
                        {
                            Debug.Log($"[UIFocusHandle] DEBUG: Using fallback selection: {fallback.name}");
                            eventSystem.SetSelectedGameObject(fallback);
                        }
                        break; // Stop at the first focus handle parent found
                    }
                    parent = parent.parent;
                }
            }
            else
            {
                Debug.Log($"[UIFocusHandle] {gameObject.name} successfully restored selection to: {previousSelection.name}");
            }

            // Check if any parent focus handles should regain focus after child restores focus
            // This handles cases where a simple child doesn't create its own focus handle
            Transform checkParent = previousSelection.transform;
            while (checkParent != null)
            {
                UIFocusHandle parentHandle = checkParent.GetComponent<UIFocusHandle>();
                if (parentHandle != null && parentHandle != this)
                {
                    Debug.Log($"[UIFocusHandle] DEBUG: Found parent focus handle {parentHandle.name}, checking if it should regain focus");
                    if (parentHandle.gameObject.activeInHierarchy && !parentHandle.HasFocus())
                    {
                        Debug.Log($"[UIFocusHandle] DEBUG: Restoring focus to parent handle {parentHandle.name}");
                        parentHandle.CaptureFocus();
                        break; // Stop after finding the first parent that should regain focus
                    }
                    break; // Stop at the first focus handle parent found
                }
                checkParent = checkParent.parent;
            }
        }
        else
        {
            Debug.Log($"[UIFocusHandle] DEBUG: {gameObject.name} - Previous selection invalid (null or inactive), clearing selection");
            eventSystem.SetSelectedGameObject(null);

            Debug.Log($"[UIFocusHandle] {gameObject.name} cleared selection (previous selection invalid)");
        }
    }

    /// <summary>
    /// Check if a specific GameObject is within this UI container's navigation scope
    /// </summary>
    public bool IsWithinNavigationScope(GameObject target)
    {
        if (target == null)
            return false;
        
        // Check if target is a child of the navigation root
        return target.transform.IsChildOf(navigationRoot);
    }

    /// <summary>
    /// Get all selectable UI elements within this container, ordered by sibling index
    /// </summary>
    public Selectable[] GetSelectableElementsInScope()
    {
        if (navigationRoot == null)
            return new Selectable[0];
        
        // Order is hierarchy order as returned by GetComponentsInChildren, which is what the next
        // and first lookups rely on.
        return navigationRoot.GetComponentsInChildren<Selectable>(includeInactiveChildren);
    }

    /// <summary>
    /// Get the first logical selectable element in this container.
    /// Prefers immediate children over nested elements to avoid deep navigation issues.
    /// </summary>
    public GameObject FindFirstSelectableElement()
    {
        Selectable[] selectables = GetSelectableElementsInScope();

        // First, try to find a selectable that is an immediate child of this handle
        foreach (var selectable in selectables)
        {
            if (selectable.IsInteractable() &&
                selectable.gameObject.activeInHierarchy &&
                IsWithinImmediateScope(selectable.gameObject))
            {
                return selectable.gameObject;
            }
        }

        // Fallback: find any interactable selectable
        foreach (var selectable in selectables)
        {
            if (selectable.IsInteractable() && selectable.gameObject.activeInHierarchy)
            {
                return selectable.gameObject;
            }
        }

        return null;
    }

    /// <summary>
    /// Check if a target GameObject is within the immediate scope of this focus handle
    /// (i.e., it's an immediate child or directly managed by this handle)
    /// </summary>
    private bool IsWithinImmediateScope(GameObject target)
    {
        if (target == null)
            return false;

        Transform current = target.transform;

        // Check the target itself and its immediate parent
        for (int i = 0; i < 2 && current != null; i++)
        {
            if (current == navigationRoot)
                return true;

            current = current.parent;
        }

        return false;
    }

    /// <summary>
    /// Get the next logical selectable element in the specified direction
    /// </summary>
    public GameObject FindNextLogicalElement(GameObject currentElement, RewiredUINavigator.NavigationDirection direction)
    {
        Selectable[] selectables = GetSelectableElementsInScope();

        // With zero or one selectable there is nothing to move to, so null is returned.
        if (selectables.Length <= 1)
            return null;
        
        // Find current element index
        int currentIndex = -1;
        for (int i = 0; i < selectables.Length; i++)
        {
            if (selectables[i].gameObject == currentElement)
            {
                currentIndex = i;
                break;
            }
        }

        // An element outside this scope yields null rather than a guess.
        if (currentIndex == -1)
            return null;

        // Calculate next index based on direction
        int nextIndex = currentIndex;

        switch (direction)
        {
            case RewiredUINavigator.NavigationDirection.Up:
            case RewiredUINavigator.NavigationDirection.Left:
                // Adding Length before the modulo keeps the index non-negative when moving back
                // from index 0.
                nextIndex = (currentIndex - 1 + selectables.Length) % selectables.Length;
                break;

            case RewiredUINavigator.NavigationDirection.Down:
            case RewiredUINavigator.NavigationDirection.Right:
                nextIndex = (currentIndex + 1) % selectables.Length;
                break;
        }

        // Find next interactable and visible element
        for (int i = 0; i < selectables.Length; i++)
        {
            Selectable candidate = selectables[nextIndex];

            if (candidate.IsInteractable() && candidate.gameObject.activeInHierarchy)
            {
                return candidate.gameObject;
            }
            
            // Move to next in circular fashion
            switch (direction)
            {
                case RewiredUINavigator.NavigationDirection.Up:
                case RewiredUINavigator.NavigationDirection.Left:
                    nextIndex = (nextIndex - 1 + selectables.Length) % selectables.Length;
                    break;

                case RewiredUINavigator.NavigationDirection.Down:
                case RewiredUINavigator.NavigationDirection.Right:
                    nextIndex = (nextIndex + 1) % selectables.Length;
                    break;
            }
        }

        return null;
    }
    #endregion
    #region Private Methods
    private void FindParentFocusHandle()
    {
        // Find parent UIFocusHandle by walking up the hierarchy
        Transform parent = transform.parent;
        while (parent != null)
        {
            UIFocusHandle potentialParent = parent.GetComponent<UIFocusHandle>();
            if (potentialParent != null)
            {
                parentFocusHandle = potentialParent;
                Debug.Log($"[UIFocusHandle] {gameObject.name} found parent focus handle: {potentialParent.name}");
                break;
            }
            parent = parent.parent;
        }
    }

    /// <summary>
    /// Check if this handle has a parent focus handle
    /// </summary>
    public bool HasParentFocusHandle()
    {
        return parentFocusHandle != null;
    }

    /// <summary>
    /// Get the parent focus handle (if any)
    /// </summary>
    public UIFocusHandle GetParentFocusHandle()
    {
        return parentFocusHandle;
    }

    /// <summary>
    /// Set the navigation root for this UI container
    /// </summary>
    public void SetNavigationRoot(Transform newRoot)
    {
        navigationRoot = newRoot;
    }
    
    /// <summary>
    /// Get the current navigation root
    /// </summary>
    public Transform GetNavigationRoot()
    {
        return navigationRoot;
    }

    /// <summary>
    /// Check if navigation is allowed from this container to a specific target
    /// </summary>
    public bool CanNavigateTo(GameObject target)
    {
        // Only allow navigation if this container has focus
        if (!hasFocus)
            return false;
        
        // Check if target is within scope
        return IsWithinNavigationScope(target);
    }

    /// <summary>
    /// Clear the focus history in the navigator
    /// </summary>
    public void ClearFocusHistory()
    {
        if (navigator != null)
        {
            navigator.ClearFocusHistory();
        }
    }

    /// <summary>
    /// Delegate focus to the deepest active child handle, if there is one
    /// </summary>
    private bool TryCaptureOrDelegateFocus()
    {
        // Find the deepest active child focus handle
        UIFocusHandle deepestChild = FindDeepestActiveChild();

        // FindDeepestActiveChild already skips self, so the self check here is only an extra
        // guard.
        if (deepestChild != null && deepestChild != this)
        {
            Debug.Log($"[UIFocusHandle] {gameObject.name} delegating focus to deepest child: {deepestChild.name}");
            deepestChild.CaptureFocus();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Find the deepest (most nested) active child focus handle
    /// </summary>
    private UIFocusHandle FindDeepestActiveChild()
    {
        // Get all UIFocusHandle components in children
        UIFocusHandle[] allChildren = GetComponentsInChildren<UIFocusHandle>();
        UIFocusHandle deepestChild = null;
        int maxDepth = -1;

        foreach (var child in allChildren)
        {
            // Skip self
            if (child == this) continue;

            // Check if child is active
            if (child.gameObject.activeInHierarchy)
            {
                int childDepth = GetDepthInHierarchy(child.transform);
                // Strict comparison keeps the first handle found at the maximum depth on ties.
                if (childDepth > maxDepth)
                {
                    maxDepth = childDepth;
                    deepestChild = child;
                }
            }
        }

        return deepestChild;
    }

    /// <summary>
    /// Get the depth of a transform relative to this handle's navigation root
    /// </summary>
    private int GetDepthInHierarchy(Transform target)
    {
        if (target == null || navigationRoot == null)
            return 0;

        int depth = 0;
        Transform current = target;

        // If target is not under navigationRoot, this counts up to the scene root instead.
        while (current != null && current != navigationRoot)
        {
            depth++;
            current = current.parent;
        }

        return depth;
    }

    /// <summary>
    /// Reset the shortcut delay timer, restarting the delay countdown
    /// </summary>
    public void ResetShortcutDelay()
    {
        focusCaptureTime = Time.unscaledTime;
        Debug.Log($"[UIFocusHandle] {gameObject.name} shortcut delay reset");
    }

    /// <summary>
    /// Skip the shortcut delay entirely, making shortcuts active immediately
    /// Useful when you want immediate shortcut access after a delay period
    /// </summary>
    public void SkipShortcutDelay()
    {
        // Backdates the capture time by exactly the delay, so the check "elapsed >= delay" is
        // already true. Example: now 10.0s, delay 0.2s gives capture 9.8s.
        focusCaptureTime = Time.unscaledTime - shortcutActivationDelay;
        Debug.Log($"[UIFocusHandle] {gameObject.name} shortcut delay skipped, shortcuts now active");
    }

    /// <summary>
    /// Check if shortcuts are currently active (delay period has passed)
    /// </summary>
    public bool AreShortcutsActive()
    {
        if (!hasFocus)
            return false;

        // Uses unscaled time, so the delay still elapses when Time.timeScale is 0, such as in a
        // paused menu.
        return (Time.unscaledTime - focusCaptureTime) >= shortcutActivationDelay;
    }

    /// <summary>
    /// Bind this UI to the given navigator (e.g. when opening from a trigger, rebind to that trigger's navigator).
    /// </summary>
    public void RebindNavigator(RewiredUINavigator newNavigator)
    {
        // Registration is kept one-to-one: the old navigator is unregistered before the new one
        // registers.
        if (navigator == newNavigator)
            return;
        if (navigator != null)
            navigator.UnregisterFocusHandle(this);
        navigator = newNavigator;
        if (navigator != null)
            navigator.RegisterFocusHandle(this);
    }

    #endregion

    #region Shortcut Binding Methods

    /// <summary>
    /// Parse action name to extract the base action name and axis direction if applicable.
    /// Handles both button actions ("Cancel") and axis actions ("Vertical +", "Vertical -")
    /// </summary>
    private (bool isAxisAction, string baseActionName, int requiredDirection) ParseActionName(string actionName)
    {
        if (string.IsNullOrEmpty(actionName))
            return (false, actionName, 0);

        // Check if this is an axis action with direction (e.g., "Vertical +" or "Vertical -")
        if (actionName.EndsWith(" +"))
        {
            string baseName = actionName.Substring(0, actionName.Length - 2).Trim();
            return (true, baseName, 1); // +1 means positive direction
        }
        else if (actionName.EndsWith(" -"))
        {
            string baseName = actionName.Substring(0, actionName.Length - 2).Trim();
            return (true, baseName, -1); // -1 means negative direction
        }
        else
        {
            return (false, actionName, 0); // Button action, no direction
        }
    }

    /// <summary>
    /// Check if an axis has crossed the threshold in the required direction
    /// </summary>
    private (bool triggered, float currentValue) CheckAxisInput(Rewired.Player player, string baseAxisName, int requiredDirection, float previousValue)
    {
        try
        {
            float currentValue = player.GetAxis(baseAxisName);

            // Check if the axis crossed the threshold in the required direction
            bool thresholdCrossed = false;
            if (requiredDirection > 0) // Positive direction (+)
            {
                thresholdCrossed = currentValue >= axisThreshold;
            }
            else if (requiredDirection < 0) // Negative direction (-)
            {
                thresholdCrossed = currentValue <= -axisThreshold;
            }

            // Trigger only if we crossed the threshold (and weren't already past it)
            bool wasTriggered = false;
            if (requiredDirection > 0) // Positive direction (+)
            {
                wasTriggered = previousValue >= axisThreshold;
            }
            else if (requiredDirection < 0) // Negative direction (-)
            {
                wasTriggered = previousValue <= -axisThreshold;
            }

            // Edge-triggered: fires once when the axis first passes the threshold. Example with
            // threshold 0.5 and "+": previous 0.3, current 0.7 fires; previous 0.7, current 0.9
            // does not.
            bool shouldTrigger = thresholdCrossed && !wasTriggered;
            return (shouldTrigger, currentValue);
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning($"[UIFocusHandle] Error checking axis '{baseAxisName}': {ex.Message}");
            // Returning the previous value keeps the stored edge state unchanged, so a failing
            // axis lookup neither fires nor re-arms the shortcut.
            return (false, previousValue);
        }
    }

    /// <summary>
    /// Start monitoring shortcut inputs for all mappings
    /// </summary>
    private void BindAllShortcutActions()
    {
        // Start monitoring for shortcut inputs
        if (!isMonitoringShortcuts)
        {
            shortcutMonitorCoroutine = StartCoroutine(MonitorShortcutInputs());
        }
    }

    /// <summary>
    /// Unbind all shortcut actions to prevent repeated button activation
    /// </summary>
    private void UnbindAllShortcutActions()
    {
        // Stop monitoring shortcut inputs
        isMonitoringShortcuts = false;
        if (shortcutMonitorCoroutine != null)
        {
            StopCoroutine(shortcutMonitorCoroutine);
            shortcutMonitorCoroutine = null;
        }
        
        // Clear previous axis values to reset state
        previousAxisValues.Clear();
    }

    /// <summary>
    /// Monitor shortcut inputs when this focus handle has focus
    /// </summary>
    private IEnumerator MonitorShortcutInputs()
    {
        // Set inside the coroutine, so a second BindAllShortcutActions call in the same frame
        // before the first iteration could start a duplicate loop.
        isMonitoringShortcuts = true;

        // Shortcuts always read Rewired player 0.
        Player player = ReInput.players.GetPlayer(0);
        if (player == null)
        {
            Debug.LogError("[UIFocusHandle] No Rewired player found for shortcut monitoring");
            isMonitoringShortcuts = false;
            yield break;
        }
        
        int frameCount = 0;
        // Ends when released or unbound; UnbindAllShortcutActions clears the flag and stops this
        // coroutine directly.
        while (isMonitoringShortcuts && hasFocus)
        {
            frameCount++;
            // Calculate time since focus was captured
            float timeSinceCapture = Time.unscaledTime - focusCaptureTime;

            // Check if activation delay has passed
            if (timeSinceCapture >= shortcutActivationDelay)
            {
                // Activation delay has passed, normal shortcut processing
                if (shortcutMappings != null)
                {
                    for (int i = 0; i < shortcutMappings.Length; i++)
                    {
                        ShortcutMapping mapping = shortcutMappings[i];
                        if (mapping != null && !string.IsNullOrEmpty(mapping.actionName))
                        {
                            bool shouldActivate = false;

                            // Parse action name to detect axis actions and direction
                            var (isAxisAction, baseActionName, requiredDirection) = ParseActionName(mapping.actionName);

                            if (isAxisAction)
                            {
                                // Handle axis action (e.g., "Vertical +", "Vertical -")
                                if (!previousAxisValues.ContainsKey(i))
                                {
                                    previousAxisValues[i] = 0f;
                                }

                                float previousValue = previousAxisValues[i];
                                var (triggered, currentValue) = CheckAxisInput(player, baseActionName, requiredDirection, previousValue);
                                previousAxisValues[i] = currentValue; // Update for next frame
                                shouldActivate = triggered;

                                if (shouldActivate)
                                {
                                    Debug.Log($"[UIFocusHandle] Axis action '{mapping.actionName}' (base: '{baseActionName}', dir: {requiredDirection}) detected after {timeSinceCapture:F2}s delay");
                                }
                            }
                            else
                            {
                                // Handle regular button action
                                shouldActivate = player.GetButtonDown(mapping.actionName);

                                if (shouldActivate)
                                {
                                    Debug.Log($"[UIFocusHandle] Button action '{mapping.actionName}' detected after {timeSinceCapture:F2}s delay");
                                }
                            }

                            // The target button must be active and interactable even when a custom
                            // action is used instead of a click.
                            if (shouldActivate && mapping.targetButton != null && mapping.targetButton.gameObject.activeInHierarchy && mapping.targetButton.interactable)
                            {
                                if (mapping.useCustomAction && mapping.customAction != null)
                                {
                                    // Execute custom action
                                    mapping.customAction.Invoke();
                                }
                                else
                                {
                                    // Execute default button action (simulate click)
                                    mapping.targetButton.onClick?.Invoke();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Still in delay period - update axis states but don't trigger actions
                if (shortcutMappings != null)
                {
                    for (int i = 0; i < shortcutMappings.Length; i++)
                    {
                        ShortcutMapping mapping = shortcutMappings[i];
                        if (mapping != null && !string.IsNullOrEmpty(mapping.actionName))
                        {
                            // Parse action name to detect axis actions
                            var (isAxisAction, baseActionName, requiredDirection) = ParseActionName(mapping.actionName);

                            if (isAxisAction)
                            {
                                // Update axis state even during delay period to prevent state confusion
                                if (!previousAxisValues.ContainsKey(i))
                                {
                                    previousAxisValues[i] = 0f;
                                }
                                try
                                {
                                    float currentValue = player.GetAxis(baseActionName);
                                    previousAxisValues[i] = currentValue; // Update for next frame
                                }
                                catch
                                {
                                    // Ignore errors during delay
                                }
                            }
                            else
                            {
                                // Simple button action - just consume the input to prevent bleed
                                bool buttonPressed = player.GetButtonDown(mapping.actionName);
                                if (buttonPressed)
                                {
                                    Debug.Log($"[UIFocusHandle] Consuming '{mapping.actionName}' input during delay period ({timeSinceCapture:F2}s < {shortcutActivationDelay}s)");
                                }
                            }
                        }
                    }
                }
            }

            yield return null; // Wait for next frame
        }
    }

    #endregion
}
