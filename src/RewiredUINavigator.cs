using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;
using System.Collections.Generic;


/// <summary>
/// Runs after default-order scripts each frame, so menus that open, close or change focus priority
/// in their own Update are already settled before this navigator reads focus and moves the
/// selection.
/// </summary>
[DefaultExecutionOrder(100)] // Ensure RewiredUINavigator runs after most other scripts
public class RewiredUINavigator : MonoBehaviour
{
    public static RewiredUINavigator Instance { get; private set; }

    /// <summary>
    /// <see cref="Time.unscaledTime"/> when mouse movement or a mouse button/scroll was last seen on this navigator.
    /// </summary>
    public float LastMouseActivityUnscaledTime { get; private set; } = -999f;
    #region Inspector Fields
    [Header("Rewired Settings")]
    [SerializeField] private int playerId = 0;
    [SerializeField] private string horizontalActionName = "UIHorizontal";
    [SerializeField] private string verticalActionName = "UIVertical";
    [SerializeField] private string submitActionName = "UISubmit";
    [SerializeField] private string cancelActionName = "UICancel";
    [SerializeField] private bool maintainSelectionOnMouseMove = false;

    [Header("Navigation Settings")]
    [SerializeField] private float inputThreshold = 0.5f;
    [SerializeField] private float repeatDelay = 0.5f;
    [SerializeField] private float repeatRate = 0.1f;

    [Header("Slider Control")]
    [SerializeField] private float sliderSensitivity = 1.0f;
    [SerializeField] private bool enableSliderControl = true;
    [SerializeField] private float sliderInputThreshold = 0.1f;
    [SerializeField] private bool useSliderStepValue = true;
    [SerializeField] private float sliderNavigationThreshold = 0.8f; // Horizontal input threshold to exit slider mode

    [Header("Slider Step Values")]
    [SerializeField] private int integerSliderStepSize = 1;  // Step size for integer sliders (min-max integers)
    [SerializeField] private float floatSliderStepPercent = 5f; // Percentage for float sliders (1-100 percent)

    [Header("Auto-Selection")]
    [SerializeField] private bool autoSelectFirstElement = true;
    [Header("EventSystem Fallback")]
    [SerializeField] private bool createEventSystemIfMissing = false;

    [Header("Global navigation (no UIFocusHandle active)")]
    [Tooltip("Use when the navigator (e.g. on UICam) does not parent all UI. Add scene / edit-time roots only; Naninovel printers created at runtime should use RegisterRuntimeGlobalSelectableRoot or NaninovelRuntimeSelectableRootBinder. Selectables under all listed roots are merged when no UIFocusHandle owns focus. If empty, Legacy Global Selectable Root (single) is used.")]
    [SerializeField] private Transform[] globalSelectableRoots;
    [Tooltip("Used only when Global Selectable Roots is empty. Single ancestor for all navigable UI, or leave empty to use only selectables under this GameObject.")]
    [SerializeField] private Transform globalSelectableRoot;

    private readonly List<Transform> runtimeGlobalSelectableRoots = new List<Transform>();

    [Header("Input Source Detection")]
    [SerializeField] private bool detectInputSource = true;
    [SerializeField] private float mouseInputTimeout = 0.5f; // Time to wait before switching back to gamepad after mouse input
    [SerializeField] private float gamepadInputTimeout = 0.1f; // Time to wait before switching to mouse after gamepad input

    [Header("Debug Display")]
    [SerializeField] private bool showFocusDebugInfo = false;
    [SerializeField] private Vector2 debugInfoPosition = new Vector2(10, 10);
    [SerializeField] private int debugInfoFontSize = 14;


    #endregion


    #region Private Fields
    private Player rewiredPlayer;
    private EventSystem eventSystem;
    private GameObject lastSelectedElement;
    private Vector2 lastInputVector;
    private float lastInputTime;
    private bool isInitialized = false;

    // Focus management system
    private UIFocusHandle currentFocusHandle;
    private List<UIFocusHandle> allFocusHandles = new List<UIFocusHandle>();
    private Stack<UIFocusHandle> focusHistory = new Stack<UIFocusHandle>();
    // When non-null, treated as highest priority for input and EventSystem scope.
    private UIFocusHandle exclusiveModalFocusHandle;


    // Input state tracking
    private bool wasHorizontalPressed = false;
    private bool wasVerticalPressed = false;
    private bool wasSubmitPressed = false;
    private bool wasCancelPressed = false;
    #endregion


    #region Input Source Detection
    public enum InputSource
    {
        None,
        Mouse,
        Gamepad
    }

    private InputSource currentInputSource = InputSource.None;
    private float lastMouseInputTime = 0f;
    private float lastGamepadInputTime = 0f;
    private bool mouseInputDetected = false;
    private bool gamepadInputDetected = false;
    #endregion


    #region Navigation State Variables
    private float horizontalRepeatTimer;
    private float verticalRepeatTimer;
    private bool horizontalRepeating;
    private bool verticalRepeating;
    private float sliderStepTimer;
    private bool sliderStepHeld;
    private Vector2 lastMousePosition = Vector2.zero;

    public enum NavigationDirection { Up, Down, Left, Right }
    #endregion
    #region Unity Messages
    private void Awake()
    {

        if (Instance == null)
        {
            Instance = this;
        }
        

        // Delay initialization to ensure Rewired is ready
        StartCoroutine(DelayedInitialization());

        // Initialize mouse position tracking
        lastMousePosition = Input.mousePosition;

    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// Waiting one frame and then until end of frame gives other objects' Awake and Start calls a
    /// chance to run before Rewired is queried.
    /// </summary>
    private System.Collections.IEnumerator DelayedInitialization()
    {
        // Wait multiple frames to ensure all persistent objects are stable
        yield return null; // Wait 1 frame
        yield return new WaitForEndOfFrame(); // Wait for end of frame

        InitializeRewired();

        // Register all existing focus handles after initialization
        if (isInitialized)
        {
            StartCoroutine(RegisterExistingFocusHandles());
        }
    }

    private void Update()
    {
        // Debug logging for initialization status
        if (!isInitialized || rewiredPlayer == null)
        {
            if (Time.frameCount % 300 == 0) // Every 5 seconds at 60fps
            {
                Debug.LogWarning($"[RewiredUINavigator] Still not initialized after {Time.time:F1}s - isInitialized: {isInitialized}, rewiredPlayer: {(rewiredPlayer != null ? "Valid" : "Null")}, ReInput.isReady: {Rewired.ReInput.isReady}");
            }
            return;
        }

        if (eventSystem == null)
        {
            TryInitializeEventSystem();
            // If still no EventSystem, we can't proceed
            if (eventSystem == null) 
                return;
        }

        // Order matters here. Priority focus is resolved first so the modal step that follows can
        // override it, and both happen before input is read so navigation this frame targets the
        // correct scope.
        EnforceTopPriorityFocus();
        ApplyExclusiveModalFocus();

        DetectInputSource();
        HandleInput();
        HandleAutoSelection();
    }

    /// <summary>Re-applies selection if it drifted out of the exclusive modal scope (between Update passes).</summary>
    private void LateUpdate()
    {
        if (exclusiveModalFocusHandle == null || !exclusiveModalFocusHandle.gameObject.activeInHierarchy)
            return;
        if (eventSystem == null)
            return;
        EnsureExclusiveSelectionWithinScope();
    }

    /// <summary>
    /// When no modal is active, keep the handle with the highest <see cref="UIFocusHandle.GetFocusPriority"/> as current
    /// so transitions and event order cannot leave a lower-priority screen in control.
    /// </summary>
    private void EnforceTopPriorityFocus()
    {
        // An active exclusive modal overrides priority ordering. ApplyExclusiveModalFocus, which
        // runs right after this, is what forces focus onto the modal.
        if (exclusiveModalFocusHandle != null && exclusiveModalFocusHandle.gameObject.activeInHierarchy)
            return;

        // On equal priorities the first registered handle wins, because the comparison below is
        // strict.
        UIFocusHandle best = GetHighestPriorityActiveFocusHandle();
        if (best == null)
            return;

        if (currentFocusHandle == best)
            return;

        SetCurrentFocusHandle(best);
    }

    private void ApplyExclusiveModalFocus()
    {
        // A modal whose GameObject was deactivated without calling ClearExclusiveModalFocus is
        // dropped here, so a hidden dialog cannot keep holding navigation.
        if (exclusiveModalFocusHandle != null && !exclusiveModalFocusHandle.gameObject.activeInHierarchy)
            exclusiveModalFocusHandle = null;

        if (exclusiveModalFocusHandle == null)
            return;

        if (currentFocusHandle != exclusiveModalFocusHandle)
            SetCurrentFocusHandle(exclusiveModalFocusHandle);

        EnsureExclusiveSelectionWithinScope();
    }

    private void EnsureExclusiveSelectionWithinScope()
    {
        if (exclusiveModalFocusHandle == null || eventSystem == null)
            return;
        GameObject current = eventSystem.currentSelectedGameObject;
        // An existing selection inside the modal is left alone. Only a missing or out-of-scope
        // selection gets replaced with the modal's first selectable.
        if (current != null && exclusiveModalFocusHandle.IsWithinNavigationScope(current))
            return;
        GameObject fallback = exclusiveModalFocusHandle.FindFirstSelectableElement();
        if (fallback != null)
            eventSystem.SetSelectedGameObject(fallback);
    }

    private UIFocusHandle GetHighestPriorityActiveFocusHandle()
    {
        UIFocusHandle best = null;
        int bestPriority = int.MinValue;
        for (int i = 0; i < allFocusHandles.Count; i++)
        {
            UIFocusHandle h = allFocusHandles[i];
            if (h == null || !h.gameObject.activeInHierarchy)
                continue;
            int p = h.GetFocusPriority();
            if (p > bestPriority)
            {
                bestPriority = p;
                best = h;
            }
        }
        return best;
    }

    private void OnGUI()
    {
        if (showFocusDebugInfo)
        {
            DrawFocusDebugInfo();
        }
    }
    #endregion


    #region Initialization
    private void InitializeRewired()
    {
        if (!Rewired.ReInput.isReady)
        {
            Debug.LogWarning("[RewiredUINavigator] Rewired is not ready yet. Will retry initialization.");
            StartCoroutine(WaitForRewiredAndInitialize());
            return;
        }

        // Check for CursorSwitcher persistence
        var cursorSwitcher = FindObjectOfType<CursorSwitcher>();
        if (cursorSwitcher != null)
        {
            Debug.Log($"[RewiredUINavigator] Found persistent CursorSwitcher in scene: {cursorSwitcher.gameObject.scene.name}");
            Debug.Log($"[RewiredUINavigator] CursorSwitcher current device: {cursorSwitcher.CurrentDevice}");
        }
        else
        {
            Debug.LogWarning("[RewiredUINavigator] No CursorSwitcher found - this may indicate initialization order issues");
        }

        rewiredPlayer = ReInput.players.GetPlayer(playerId);
        if (rewiredPlayer == null)
        {
            Debug.LogError($"[RewiredUINavigator] Failed to get Rewired player with ID {playerId}. Make sure Rewired is properly initialized.");
            return;
        }

        // Verify that all required actions exist
        try
        {
            // Test access to actions to verify they exist
            var horizontalValue = rewiredPlayer.GetAxis(horizontalActionName);
            var verticalValue = rewiredPlayer.GetAxis(verticalActionName);
            var submitValue = rewiredPlayer.GetButton(submitActionName);
            var cancelValue = rewiredPlayer.GetButton(cancelActionName);
            
            Debug.Log($"[RewiredUINavigator] Actions verified - UIHorizontal: {horizontalActionName}, UIVertical: {verticalActionName}, UISubmit: {submitActionName}, UICancel: {cancelActionName}");
        }
        catch (System.Exception e)
        {
            Debug.LogWarning($"[RewiredUINavigator] One or more UI actions could not be accessed: {e.Message}");
            Debug.LogWarning($"[RewiredUINavigator] Make sure your Rewired Input Manager has these actions configured: {horizontalActionName}, {verticalActionName}, {submitActionName}, {cancelActionName}");
        }

        // Mark as initialized and log success
        isInitialized = true;
        Debug.Log($"[RewiredUINavigator] Successfully initialized with player ID {playerId}");
    }

    private System.Collections.IEnumerator WaitForRewiredAndInitialize()
    {
        // Wait for Rewired to be ready with a timeout
        float timeout = 10f; // 10 second timeout - increased for persistent object scenarios
        float startTime = Time.time;

        Debug.Log("[RewiredUINavigator] Waiting for Rewired to be ready...");

        // Polls every 0.1 seconds for up to 10 seconds. After a timeout it gives up and never
        // initializes, so Update keeps logging the warning.
        while (!Rewired.ReInput.isReady && (Time.time - startTime) < timeout)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if (!Rewired.ReInput.isReady)
        {
            Debug.LogError($"[RewiredUINavigator] Timeout waiting for Rewired to initialize after {timeout} seconds. Input will not work!");
            yield break;
        }

        Debug.Log("[RewiredUINavigator] Rewired is ready, waiting for persistent objects to settle...");
        // Rewired is ready here, so the recursive InitializeRewired call below takes the ready
        // path and does not start another wait.
        yield return new WaitForSeconds(0.2f); // Give persistent objects time to initialize

        Debug.Log("[RewiredUINavigator] Initializing after persistent object settling period...");
        InitializeRewired();
    }

    private void InitializeEventSystem()
    {
        eventSystem = EventSystem.current;
        if (eventSystem == null)
        {
            Debug.LogError("[RewiredUINavigator] No EventSystem found in the scene. Make sure you have an EventSystem component.");
            return;
        }

        // Disable default UI navigation to prevent conflicts
        eventSystem.sendNavigationEvents = false;

        Debug.Log("[RewiredUINavigator] EventSystem initialized and Unity navigation disabled");
    }

    private void TryInitializeEventSystem()
    {
        // First, try to find existing EventSystem
        eventSystem = EventSystem.current;
        if (eventSystem == null)
        {
            eventSystem = FindObjectOfType<EventSystem>();

            // If still no EventSystem and createEventSystemIfMissing is enabled, create one
            if (eventSystem == null)
            {
                if (createEventSystemIfMissing)
                {
                    CreateFallbackEventSystem();
                }
                else
                {
                    // Don't spam errors, just wait for EventSystem to be created
                    return;
                }
            }
        }

        // Disable default UI navigation to prevent conflicts
        eventSystem.sendNavigationEvents = false;
        Debug.Log("[RewiredUINavigator] EventSystem found and initialized (lazy initialization)");
    }

    private void CreateFallbackEventSystem()
    {
        GameObject eventSystemObj = new GameObject("EventSystem (Fallback)");
        eventSystem = eventSystemObj.AddComponent<EventSystem>();

        // Add StandaloneInputModule for basic UI input handling
        eventSystemObj.AddComponent<StandaloneInputModule>();

        // Make it persistent if this navigator is persistent
        if (gameObject.scene.name == "DontDestroyOnLoad")
        {
            DontDestroyOnLoad(eventSystemObj);
        }

        Debug.Log("[RewiredUINavigator] Created fallback EventSystem");
    }
    #endregion

    #region Input Handling
    private void HandleInput()
    {
        // Check if we should process gamepad input based on input source detection
        if (!ShouldProcessGamepadInput())
        {
            // Reset input state to prevent phantom button presses when gamepad input is re-enabled
            wasHorizontalPressed = false;
            wasVerticalPressed = false;
            wasSubmitPressed = false;
            wasCancelPressed = false;
            return;
        }

        float horizontalInput = rewiredPlayer.GetAxis(horizontalActionName);
        float verticalInput = rewiredPlayer.GetAxis(verticalActionName);
        bool submitPressed = rewiredPlayer.GetButtonDown(submitActionName);
        bool cancelPressed = rewiredPlayer.GetButtonDown(cancelActionName);

        // Check if current selection is a slider and handle slider control
        bool sliderControlHandled = false;
        // When a slider is selected, its own axis adjusts the value instead of moving the
        // selection. Navigation only runs if HandleSliderControl returns false.
        if (enableSliderControl && IsSliderSelected())
        {
            sliderControlHandled = HandleSliderControl(horizontalInput, verticalInput);
        }

        // Handle movement input (if not controlling slider)
        if (!sliderControlHandled)
        {
            HandleHorizontalNavigation(horizontalInput);
            HandleVerticalNavigation(verticalInput);
        }

        // Handle submit input
        HandleSubmit(submitPressed);

        // Handle cancel input
        HandleCancel(cancelPressed);

        // Update input state
        wasHorizontalPressed = Mathf.Abs(horizontalInput) > inputThreshold;
        wasVerticalPressed = Mathf.Abs(verticalInput) > inputThreshold;
        wasSubmitPressed = submitPressed;
        wasCancelPressed = cancelPressed;
    }

    private void HandleHorizontalNavigation(float horizontalInput)
    {
        if (Mathf.Abs(horizontalInput) > inputThreshold)
        {
            // Handle repeating navigation
            if (!wasHorizontalPressed || (horizontalRepeating && Time.time >= horizontalRepeatTimer))
            {
                var direction = horizontalInput > 0 ? NavigationDirection.Right : NavigationDirection.Left;
                NavigateToElement(direction);

                // Set repeat timer appropriately
                if (!wasHorizontalPressed)
                {
                    // First press: use repeat delay, then repeat while held
                    horizontalRepeatTimer = Time.time + repeatDelay;
                    horizontalRepeating = true;
                }
                else
                {
                    // Subsequent repeats: use repeat rate
                    horizontalRepeatTimer = Time.time + repeatRate;
                    horizontalRepeating = true;
                }
            }
        }
        else
        {
            // Releasing the stick ends repeating, so the next deflection starts again with the
            // first-press delay.
            horizontalRepeating = false;
        }
    }

    private void HandleVerticalNavigation(float verticalInput)
    {
        if (Mathf.Abs(verticalInput) > inputThreshold)
        {
            // Handle repeating navigation
            if (!wasVerticalPressed || (verticalRepeating && Time.time >= verticalRepeatTimer))
            {
                // Positive vertical axis means up. This follows the axis value, not the screen y
                // direction.
                var direction = verticalInput > 0 ? NavigationDirection.Up : NavigationDirection.Down;
                NavigateToElement(direction);

                // Set repeat timer appropriately
                if (!wasVerticalPressed)
                {
                    // First press: use repeat delay, then repeat while held
                    verticalRepeatTimer = Time.time + repeatDelay;
                    verticalRepeating = true;
                }
                else
                {
                    // Subsequent repeats: use repeat rate
                    verticalRepeatTimer = Time.time + repeatRate;
                    verticalRepeating = true;
                }
            }
        }
        else
        {
            verticalRepeating = false;
        }
    }

    private void HandleSubmit(bool submitPressed)
    {
        if (submitPressed)
        {
            var currentSelected = eventSystem.currentSelectedGameObject;
            if (currentSelected != null)
            {
                // Simulate click on the selected element
                SubmitElement(currentSelected);
            }
            else
            {
                // No selection, try to select first available element
                var firstElement = FindFirstSelectableElement();
                if (firstElement != null)
                {
                    eventSystem.SetSelectedGameObject(firstElement);
                }
            }
        }
    }

    private void HandleCancel(bool cancelPressed)
    {
        if (cancelPressed)
        {
            var currentSelected = eventSystem.currentSelectedGameObject;

            // If we have a selected element, check if it's a slider - if so, first try to exit slider mode
            if (currentSelected != null)
            {
                var slider = currentSelected.GetComponent<Slider>();
                if (slider != null && slider.IsInteractable())
                {
                    // If this is a slider and we're in slider mode, try to find a cancel button
                    var cancelButton = FindCancelableElement();
                    // FindCancelableElement can return any button, or the first selectable, when
                    // no element has a cancel-like name. In that case that element gets the cancel
                    // action.
                    if (cancelButton != null && cancelButton != currentSelected)
                    {
                        // There's a cancel button, use it instead of exiting slider mode
                        CancelElement(cancelButton);
                        return;
                    }
                }

                // Execute cancel on the selected element (or its parent)
                CancelElement(currentSelected);
            }
            else
            {
                // No selection, try to find and execute cancel on any available element
                var cancelableElement = FindCancelableElement();
                if (cancelableElement != null)
                {
                    CancelElement(cancelableElement);
                }
            }
        }
    }
    #endregion

    #region Slider Control
    private bool IsSliderSelected()
    {
        GameObject currentSelected = eventSystem?.currentSelectedGameObject;
        if (currentSelected == null)
            return false;

        Slider slider = currentSelected.GetComponent<Slider>();
        return slider != null && slider.IsInteractable();
    }

    private bool HandleSliderControl(float horizontalInput, float verticalInput)
    {
        GameObject currentSelected = eventSystem?.currentSelectedGameObject;
        if (currentSelected == null)
            return false;

        Slider slider = currentSelected.GetComponent<Slider>();
        if (slider == null || !slider.IsInteractable())
            return false;

        // For horizontal sliders, use horizontal input
        // For vertical sliders, use vertical input
        // For sliders with different directions, we'll use the primary axis
        float primaryInput = 0f;
        float secondaryInput = 0f;

        // Horizontal sliders read the horizontal axis and vertical sliders the vertical axis. The
        // other axis is the cross axis.
        if (slider.direction == Slider.Direction.LeftToRight || slider.direction == Slider.Direction.RightToLeft)
        {
            primaryInput = horizontalInput;
            secondaryInput = verticalInput;
        }
        else // BottomToTop or TopToBottom
        {
            primaryInput = verticalInput;
            secondaryInput = horizontalInput;
        }

        if (Mathf.Abs(primaryInput) <= 0.8f)
            sliderStepHeld = false;

        // Check if we should exit slider mode due to sustained cross-axis input
        if (Mathf.Abs(secondaryInput) > sliderNavigationThreshold)
        {
            // Allow navigation to continue by not handling this input
            return false;
        }

        // Handle slider value changes
        if (Mathf.Abs(primaryInput) > sliderInputThreshold)
        {
            float newValue = slider.value;

            // Check for discrete steps (D-pad/analog threshold)
            if (Mathf.Abs(primaryInput) > 0.8f) // Threshold for discrete steps
            {
                // While held, steps follow the repeat delay and then the repeat rate
                if (sliderStepHeld && Time.unscaledTime < sliderStepTimer)
                    return true;
                sliderStepTimer = Time.unscaledTime + (sliderStepHeld ? repeatRate : repeatDelay);
                sliderStepHeld = true;

                // Discrete step increment based on slider type and settings
                if (useSliderStepValue && slider.wholeNumbers)
                {
                    // Integer sliders (min-max integers): use individual integer steps
                    newValue += primaryInput > 0 ? integerSliderStepSize : -integerSliderStepSize;
                }
                else if (useSliderStepValue)
                {
                    // Float sliders (1-100 percent format): use percentage-based increments
                    float stepSize = (slider.maxValue - slider.minValue) * (floatSliderStepPercent / 100f);
                    newValue += primaryInput > 0 ? stepSize : -stepSize;
                }
                else
                {
                    // Default percentage increment 
                    float stepSize = (slider.maxValue - slider.minValue) * 0.02f;
                    newValue += primaryInput > 0 ? stepSize : -stepSize;
                }
            }
            else
            {
                // Analog/continuous increment
                float valueRange = slider.maxValue - slider.minValue;
                // Continuous movement scales with frame time and ignores timeScale. Example: at
                // input 0.5, sensitivity 1 and range 100, it moves 50 units per second.
                float movement = primaryInput * sliderSensitivity * valueRange * Time.unscaledDeltaTime;
                newValue += movement;
            }

            // Clamp to slider bounds
            newValue = Mathf.Clamp(newValue, slider.minValue, slider.maxValue);

            // Apply the new value
            slider.value = newValue;

            // Trigger the onValueChanged event
            slider.onValueChanged?.Invoke(newValue);

            return true; // Indicate that slider control was handled
        }

        return false; // No slider control handled
    }
    #endregion

    #region Navigation Logic
    private void NavigateToElement(NavigationDirection direction)
    {
        GameObject currentSelected = eventSystem.currentSelectedGameObject;

        if (currentSelected == null)
        {
            // No selection, try to select first element
            GameObject firstElement = FindFirstSelectableElement();
            if (firstElement != null)
            {
                // The first directional press with nothing selected only places the selection and
                // does not move in that direction.
                eventSystem.SetSelectedGameObject(firstElement);
            }
            return;
        }

        Selectable currentSelectable = currentSelected.GetComponent<Selectable>();
        if (currentSelectable == null)
            return;

        // First, try explicit Unity navigation settings
        Selectable targetSelectable = null;

        switch (direction)
        {
            case NavigationDirection.Up:
                targetSelectable = currentSelectable.navigation.selectOnUp;
                break;
            case NavigationDirection.Down:
                targetSelectable = currentSelectable.navigation.selectOnDown;
                break;
            case NavigationDirection.Left:
                targetSelectable = currentSelectable.navigation.selectOnLeft;
                break;
            case NavigationDirection.Right:
                targetSelectable = currentSelectable.navigation.selectOnRight;
                break;
        }

        // If no explicit navigation target is set, do not attempt spatial calculation
        if (targetSelectable == null)
        {
            // Use logical navigation flow if no explicit target is set
            targetSelectable = FindNextLogicalElement(currentSelected, direction);
        }

        if (targetSelectable != null && targetSelectable.IsInteractable() && targetSelectable.gameObject.activeInHierarchy)
        {
            // A reachable target whose navigation mode is None is treated as a stop to pass over,
            // not a landing spot. Fallback or skipping decides where the selection ends up.
            if (targetSelectable.navigation.mode == Navigation.Mode.None)
            {
                // Target has Navigation.Mode.None - try fallback first, then skipping
                Selectable skipTarget = TryResolveFallbackOrSkip(currentSelectable, targetSelectable.gameObject, direction);
                // Staying put is not counted as a move. When skipping loops back to the current
                // element, the selection is left unchanged.
                if (skipTarget != null && skipTarget.gameObject != currentSelected)
                {
                    eventSystem.SetSelectedGameObject(skipTarget.gameObject);
                    lastSelectedElement = skipTarget.gameObject;
                }
                // If no valid target found even with skipping, navigation fails silently (as intended)
                return;
            }
            else
            {
                // Normal navigation to a selectable with proper mode
                eventSystem.SetSelectedGameObject(targetSelectable.gameObject);
                lastSelectedElement = targetSelectable.gameObject;
            }
        }
        else if (targetSelectable != null)
        {
            // Target exists but is not interactable/active - try fallback then skipping
            Selectable skipTarget = TryResolveFallbackOrSkip(currentSelectable, targetSelectable.gameObject, direction);
            if (skipTarget != null && skipTarget.gameObject != currentSelected)
            {
                eventSystem.SetSelectedGameObject(skipTarget.gameObject);
                lastSelectedElement = skipTarget.gameObject;
            }
        }
    }

    /// <summary>
    /// Tries to resolve navigation using fallback components, then skipping if needed
    /// </summary>
    private Selectable TryResolveFallbackOrSkip(Selectable currentSelectable, GameObject unavailableTarget, NavigationDirection direction)
    {
        // First, check if current selectable has a fallback configured
        ButtonNavigationFallback fallback = currentSelectable.GetComponent<ButtonNavigationFallback>();
        if (fallback != null)
        {
            Selectable fallbackTarget = fallback.GetFallback(direction);
            if (fallbackTarget != null && fallbackTarget.IsInteractable() &&
                fallbackTarget.gameObject.activeInHierarchy &&
                fallbackTarget.navigation.mode != Navigation.Mode.None)
            {
                // Found a valid fallback!
                return fallbackTarget;
            }
        }

        // No fallback found, try skipping mechanism
        return FindNextSelectableAfterSkipping(unavailableTarget, direction);
    }

    /// <summary>
    /// Finds the next logical element in navigation order when explicit nav settings don't exist
    /// </summary>
    private Selectable FindNextLogicalElement(GameObject currentElement, NavigationDirection direction)
    {
        // Inside a focus handle, navigation stays within that handle's scope. The global
        // wrap-around list below is used only when no handle owns focus.
        if (currentFocusHandle != null)
        {
            // Use focus handle to find next element within scope
            GameObject nextElement = currentFocusHandle.FindNextLogicalElement(currentElement, direction);
            return nextElement != null ? nextElement.GetComponent<Selectable>() : null;
        }

        // For global navigation, use simple sequential navigation
        var allSelectables = GetSelectablesForGlobalNavigation();
        // With one or no selectables there is nowhere to move, so this returns null instead of
        // wrapping back onto the current element.
        if (allSelectables.Length <= 1)
            return null;

        // Find current element index
        int currentIndex = -1;
        for (int i = 0; i < allSelectables.Length; i++)
        {
            if (allSelectables[i].gameObject == currentElement)
            {
                currentIndex = i;
                break;
            }
        }

        // An element outside every global root is not in the list, so logical navigation from it
        // does nothing.
        if (currentIndex == -1)
            return null;

        // Determine next index based on direction (simple sequential navigation)
        int nextIndex = currentIndex;

        switch (direction)
        {
            case NavigationDirection.Up:
            case NavigationDirection.Left:
                // Adding Length before the modulo keeps the index from going negative. Example:
                // index 0 moving up in 5 items gives 4.
                nextIndex = (currentIndex - 1 + allSelectables.Length) % allSelectables.Length;
                break;
            case NavigationDirection.Down:
            case NavigationDirection.Right:
                nextIndex = (currentIndex + 1) % allSelectables.Length;
                break;
        }

        // Find next interactable element (circular search)
        for (int i = 0; i < allSelectables.Length; i++)
        {
            Selectable candidate = allSelectables[nextIndex];
            if (candidate.IsInteractable() && candidate.gameObject.activeInHierarchy)
                return candidate;

            // Move to next element in the specified direction
            switch (direction)
            {
                case NavigationDirection.Up:
                case NavigationDirection.Left:
                    nextIndex = (nextIndex - 1 + allSelectables.Length) % allSelectables.Length;
                    break;
                case NavigationDirection.Down:
                case NavigationDirection.Right:
                    nextIndex = (nextIndex + 1) % allSelectables.Length;
                    break;
            }
        }

        return null;
    }

    /// <summary>
    /// Finds the next available selectable by skipping over unavailable elements in the specified direction
    /// </summary>
    private Selectable FindNextSelectableAfterSkipping(GameObject skippedElement, NavigationDirection direction)
    {
        // A chain of unavailable or None-mode elements is followed for at most 10 hops. A cycle or
        // a longer chain stops here and returns null.
        int maxSkipAttempts = 10; // Prevent infinite loops
        int skipAttempts = 0;
        GameObject currentSkipElement = skippedElement;

        while (skipAttempts < maxSkipAttempts)
        {
            Selectable skippedSelectable = currentSkipElement.GetComponent<Selectable>();
            if (skippedSelectable == null)
                break;

            // First, check if the skipped element has navigation settings for the same direction
            Selectable nextTarget = null;

            switch (direction)
            {
                case NavigationDirection.Up:
                    nextTarget = skippedSelectable.navigation.selectOnUp;
                    break;
                case NavigationDirection.Down:
                    nextTarget = skippedSelectable.navigation.selectOnDown;
                    break;
                case NavigationDirection.Left:
                    nextTarget = skippedSelectable.navigation.selectOnLeft;
                    break;
                case NavigationDirection.Right:
                    nextTarget = skippedSelectable.navigation.selectOnRight;
                    break;
            }

            // If no explicit navigation, use logical flow from the skipped element
            if (nextTarget == null)
            {
                // Logical flow is taken from the skipped element's position, so the search
                // continues past it and does not restart from the original selection.
                GameObject logicalNextGameObject = FindNextLogicalElement(currentSkipElement, direction)?.gameObject;
                if (logicalNextGameObject != null)
                {
                    nextTarget = logicalNextGameObject.GetComponent<Selectable>();
                }
            }

            if (nextTarget == null)
                break; // No more navigation options

            // Check if this target is available
            if (nextTarget.IsInteractable() && nextTarget.gameObject.activeInHierarchy)
            {
                // Check if this target also has Navigation.Mode.None - if so, continue skipping
                if (nextTarget.navigation.mode != Navigation.Mode.None)
                {
                    return nextTarget; // Found an available target with valid navigation mode
                }
                else
                {
                    // This target also has Navigation.Mode.None, continue skipping
                    currentSkipElement = nextTarget.gameObject;
                    skipAttempts++;
                    continue;
                }
            }
            else
            {
                // Continue skipping from this unavailable target
                currentSkipElement = nextTarget.gameObject;
                skipAttempts++;
            }
        }

        return null; // No available target found after skipping
    }
    #endregion

    #region Element Interaction
    private void SubmitElement(GameObject element)
    {
        // Try to find and execute submit action

        // Check for a pointer click handler first
        var pointerHandler = element.GetComponent<IPointerClickHandler>();
        // A component implementing IPointerClickHandler gets a synthetic left click. Button
        // implements that interface, so buttons take this path and the onClick branch below is
        // reached only by other objects.
        if (pointerHandler != null)
        {
            var eventData = new PointerEventData(eventSystem);
            eventData.button = PointerEventData.InputButton.Left;
            pointerHandler.OnPointerClick(eventData);
            return;
        }

        // Check for Button component
        var button = element.GetComponent<Button>();
        if (button != null && button.IsInteractable())
        {
            button.onClick.Invoke();
            return;
        }

        // Check for Toggle component
        var toggle = element.GetComponent<Toggle>();
        if (toggle != null && toggle.IsInteractable())
        {
            // Sets isOn directly, which fires the toggle's onValueChanged listeners the same way a
            // click would.
            toggle.isOn = !toggle.isOn;
            return;
        }


        // Check for InputField
        var inputField = element.GetComponent<InputField>();
        if (inputField != null && inputField.IsInteractable())
        {
            inputField.Select();
            return;
        }


        Debug.Log($"[RewiredUINavigator] No submit handler found for element: {element.name}");
    }

    private void CancelElement(GameObject element)
    {
        // Try to find and execute cancel action

        // Check for specific cancel-like buttons
        var button = element.GetComponent<Button>();
        if (button != null && button.IsInteractable())
        {
            // Only buttons whose names contain back, cancel, close or exit are clicked on cancel.
            // Matching is case-insensitive because of ToLower. Any other button falls through to
            // the later checks.
            string buttonName = button.name.ToLower();
            if (buttonName.Contains("back") || buttonName.Contains("cancel") ||
                buttonName.Contains("close") || buttonName.Contains("exit"))
            {
                button.onClick.Invoke();
                return;
            }
        }

        // Check for InputField (deselect/unfocus)
        var inputField = element.GetComponent<InputField>();
        if (inputField != null && inputField.isFocused)
        {
            inputField.DeactivateInputField();
            return;
        }

        // Check for Toggle (set to off)
        var toggle = element.GetComponent<Toggle>();
        if (toggle != null && toggle.isOn)
        {
            toggle.isOn = false;
            return;
        }

        // Check for Dropdown (close/hide)
        var dropdown = element.GetComponent<Dropdown>();
        if (dropdown != null)
        {
            dropdown.Hide();
            return;
        }

        // Check for ScrollRect (scroll to top)
        var scrollRect = element.GetComponent<ScrollRect>();
        if (scrollRect != null)
        {
            // A normalized position of (0, 1) means left edge and top.
            scrollRect.normalizedPosition = new Vector2(0, 1); // Scroll to top
            return;
        }

        // Check for custom components with cancel functionality
        var pointerHandler = element.GetComponent<IPointerClickHandler>();
        if (pointerHandler != null)
        {
            // Simulate right-click for cancel
            var eventData = new PointerEventData(eventSystem);
            // Cancel is delivered to custom click handlers as a right click, so they tell it apart
            // from submit by the button field.
            eventData.button = PointerEventData.InputButton.Right;
            pointerHandler.OnPointerClick(eventData);
            return;
        }

        Debug.Log($"[RewiredUINavigator] No cancel handler found for element: {element.name}");
    }
    #endregion

    #region Selection Management
    private Selectable[] GetSelectablesForGlobalNavigation()
    {
        const int initialListCapacity = 4;
        var roots = new List<Transform>(initialListCapacity);
        if (globalSelectableRoots != null)
        {
            for (int i = 0; i < globalSelectableRoots.Length; i++)
            {
                if (globalSelectableRoots[i] != null)
                    roots.Add(globalSelectableRoots[i]);
            }
        }

        // The single legacy root is used only when the array yields no non-null entries. Runtime
        // roots are added in either case, with duplicates skipped.
        if (roots.Count == 0 && globalSelectableRoot != null)
            roots.Add(globalSelectableRoot);

        for (int i = 0; i < runtimeGlobalSelectableRoots.Count; i++)
        {
            Transform t = runtimeGlobalSelectableRoots[i];
            if (t != null && !roots.Contains(t))
                roots.Add(t);
        }

        if (roots.Count == 0)
        {
            // With no roots configured at all, only selectables under this GameObject are
            // navigable. That includes inactive ones, which the callers filter out.
            return GetComponentsInChildren<Selectable>(true);
        }

        // An element under two nested roots appears only once. Order is root order, then hierarchy
        // order, and this order is what sequential navigation walks.
        var seen = new HashSet<Selectable>();
        var merged = new List<Selectable>(64);
        for (int r = 0; r < roots.Count; r++)
        {
            Selectable[] part = roots[r].GetComponentsInChildren<Selectable>(true);
            for (int i = 0; i < part.Length; i++)
            {
                Selectable s = part[i];
                if (s == null)
                    continue;
                if (!seen.Add(s))
                    continue;
                merged.Add(s);
            }
        }

        return merged.ToArray();
    }

    /// <summary>
    /// Adds a root whose descendants are included in global (non-modal) navigation, e.g. Naninovel UI created after this navigator spawns.
    /// Safe to call repeatedly.
    /// </summary>
    public void RegisterRuntimeGlobalSelectableRoot(Transform root)
    {
        if (root == null)
            return;
        // Each root is stored at most once, so repeated registration does not duplicate entries or
        // cause double counting.
        if (runtimeGlobalSelectableRoots.Contains(root))
            return;
        runtimeGlobalSelectableRoots.Add(root);
    }

    public void UnregisterRuntimeGlobalSelectableRoot(Transform root)
    {
        if (root == null)
            return;
        runtimeGlobalSelectableRoots.Remove(root);
    }

    private void HandleAutoSelection()
    {
        // Only auto-select if we have no current selection and gamepad input is active
        if (autoSelectFirstElement && eventSystem.currentSelectedGameObject == null &&
            currentInputSource == InputSource.Gamepad)
        {
            var firstElement = FindFirstSelectableElement();
            if (firstElement != null)
            {
                eventSystem.SetSelectedGameObject(firstElement);
                lastSelectedElement = firstElement;
            }
        }

        // Handle mouse vs gamepad switching (disabled while a modal holds exclusive focus — mouse movement must not clear selection)
        bool hasActiveModal = exclusiveModalFocusHandle != null && exclusiveModalFocusHandle.gameObject.activeInHierarchy;
        // Clearing the selection when the mouse moves is skipped under a modal or when
        // maintainSelectionOnMouseMove is set. Auto-select still runs in the else branch.
        if (!hasActiveModal && !maintainSelectionOnMouseMove)
        {
            // This compares the mouse position against lastInputVector, which only this block
            // writes, so the first frame after startup always counts as movement and clears any
            // selection that was set before it.
            if (Input.mousePosition != (Vector3)lastInputVector)
            {
                LastMouseActivityUnscaledTime = Time.unscaledTime;
                // Mouse moved, disable keyboard/gamepad selection highlighting
                if (eventSystem.currentSelectedGameObject != null)
                {
                    // Removing the highlight when the mouse moves stops a gamepad-selected element
                    // from looking selected under a pointer somewhere else.
                    eventSystem.SetSelectedGameObject(null);
                }
                lastInputVector = Input.mousePosition;
            }

            // Allow gamepad input to take control again
            if (currentInputSource == InputSource.Gamepad && eventSystem.currentSelectedGameObject == null)
            {
                // Optionally auto-select first element when switching to gamepad
                var firstElement = FindFirstSelectableElement();
                if (firstElement != null && autoSelectFirstElement)
                {
                    eventSystem.SetSelectedGameObject(firstElement);
                    lastSelectedElement = firstElement;
                }
            }
        }
        else if (currentInputSource == InputSource.Gamepad && eventSystem.currentSelectedGameObject == null &&
               autoSelectFirstElement)
        {
            // Optionally auto-select first element when switching to gamepad
            var firstElement = FindFirstSelectableElement();
            if (firstElement != null)
            {
                eventSystem.SetSelectedGameObject(firstElement);
                lastSelectedElement = firstElement;
            }
        }
    }

    private GameObject FindFirstSelectableElement()
    {
        // Inside a focus handle the handle decides the first element, even if a global root would
        // list a different one first.
        if (currentFocusHandle != null)
        {
            // Use focus handle to find first selectable within scope
            return currentFocusHandle.FindFirstSelectableElement();
        }

        // Global navigation - search through root-filtered selectables
        var allSelectables = GetSelectablesForGlobalNavigation();
        foreach (Selectable selectable in allSelectables)
        {
            if (selectable.IsInteractable() && selectable.gameObject.activeInHierarchy)
                return selectable.gameObject;
        }

        return null;
    }

    private GameObject FindCancelableElement()
    {
        // Look for elements that might handle cancel action
        var allSelectables = GetSelectablesForGlobalNavigation();

        // Priority 1: Look for elements with "back", "cancel", etc. in the name
        foreach (Selectable selectable in allSelectables)
        {
            if (selectable.IsInteractable() && selectable.gameObject.activeInHierarchy)
            {
                string name = selectable.gameObject.name.ToLower();
                if (name.Contains("back") || name.Contains("cancel") ||
                    name.Contains("close") || name.Contains("exit"))
                {
                    return selectable.gameObject;
                }
            }
        }

        // Priority 2: Look for buttons (most likely to have cancel functionality)
        foreach (Selectable selectable in allSelectables)
        {
            if (selectable.IsInteractable() && selectable.gameObject.activeInHierarchy)
            {
                var button = selectable as Button;
                if (button != null)
                {
                    return selectable.gameObject;
                }
            }
        }

        // Priority 3: Return first available element as fallback
        return FindFirstSelectableElement();
    }
    #endregion

    #region Public API
    private void SetupUI()
    {
        if (autoSelectFirstElement)
        {
            // Try to auto-select first element
            var firstElement = FindFirstSelectableElement();
            if (firstElement != null)
            {
                eventSystem.SetSelectedGameObject(firstElement);
                lastSelectedElement = firstElement;
            }
        }
    }

    private void CleanupUI()
    {
        if (eventSystem != null)
        {
            eventSystem.SetSelectedGameObject(null);
        }
        lastSelectedElement = null;
    }
    #endregion

    #region Input Source Detection Methods
    private void DetectInputSource()
    {
        if (!detectInputSource)
            return;

        // Detect mouse input
        bool mouseMoved = Vector2.Distance(Input.mousePosition, lastMousePosition) > 1f;
        bool mouseButtonPressed = Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2);
        bool mouseScrolled = Mathf.Abs(Input.mouseScrollDelta.y) > 0.01f || Mathf.Abs(Input.mouseScrollDelta.x) > 0.01f;

        if (mouseMoved || mouseButtonPressed || mouseScrolled)
        {
            lastMouseInputTime = Time.time;
            LastMouseActivityUnscaledTime = Time.unscaledTime;
            mouseInputDetected = true;
            currentInputSource = InputSource.Mouse;
            
            // Immediately disable keyboard/gamepad selection highlighting when switching to mouse
            if (eventSystem.currentSelectedGameObject != null)
            {
                eventSystem.SetSelectedGameObject(null);
            }
        }

        // Detect gamepad input (check for any button press or axis movement)
        float horizontalInput = rewiredPlayer.GetAxis(horizontalActionName);
        float verticalInput = rewiredPlayer.GetAxis(verticalActionName);
        bool submitPressed = rewiredPlayer.GetButtonDown(submitActionName);
        bool cancelPressed = rewiredPlayer.GetButtonDown(cancelActionName);

        if (Mathf.Abs(horizontalInput) > inputThreshold ||
            Mathf.Abs(verticalInput) > inputThreshold ||
            submitPressed || cancelPressed)
        {
            lastGamepadInputTime = Time.time;
            gamepadInputDetected = true;
            currentInputSource = InputSource.Gamepad;
        }

        // Update mouse position for next frame
        lastMousePosition = Input.mousePosition;

        // Update current input source based on timeouts
        float timeSinceMouseInput = Time.time - lastMouseInputTime;
        float timeSinceGamepadInput = Time.time - lastGamepadInputTime;

        // Priority logic: mouse takes priority if recent, otherwise gamepad
        if (timeSinceMouseInput < mouseInputTimeout && mouseInputDetected)
        {
            currentInputSource = InputSource.Mouse;
        }
        else if (timeSinceGamepadInput < gamepadInputTimeout && gamepadInputDetected)
        {
            currentInputSource = InputSource.Gamepad;
        }
        else if (timeSinceMouseInput >= mouseInputTimeout && timeSinceGamepadInput >= gamepadInputTimeout)
        {
            currentInputSource = InputSource.None;
        }
    }

    private bool ShouldProcessGamepadInput()
    {
        // While an exclusive modal is mounted, gamepad input is processed even in mouse mode, so a
        // dialog can always be dismissed with the controller regardless of recent mouse activity.
        if (exclusiveModalFocusHandle != null && exclusiveModalFocusHandle.gameObject.activeInHierarchy)
            return true; // Always allow D-pad / face buttons while an exclusive modal is mounted

        // Always process gamepad input if input source detection is disabled
        if (!detectInputSource)
            return true;

        // If we're currently in mouse mode, check if we should switch to gamepad
        if (currentInputSource == InputSource.Mouse)
        {
            // If mouse timeout has passed, allow switching to gamepad
            if (Time.time - lastMouseInputTime >= mouseInputTimeout)
            {
                currentInputSource = InputSource.Gamepad;
                lastGamepadInputTime = Time.time;
                gamepadInputDetected = true;
                return true;
            }

            // While IgnoreGamepadInput holds mouse mode, gamepad input cannot interrupt it
            if (Time.time < lastMouseInputTime)
                return false;

            // Check for fresh gamepad input to interrupt mouse mode
            float horizontalInput = rewiredPlayer.GetAxis(horizontalActionName);
            float verticalInput = rewiredPlayer.GetAxis(verticalActionName);
            bool submitPressed = rewiredPlayer.GetButtonDown(submitActionName);
            bool cancelPressed = rewiredPlayer.GetButtonDown(cancelActionName);

            // If there's fresh gamepad input, immediately switch to gamepad and process it
            if (Mathf.Abs(horizontalInput) > inputThreshold ||
                Mathf.Abs(verticalInput) > inputThreshold ||
                submitPressed || cancelPressed)
            {
                currentInputSource = InputSource.Gamepad;
                lastGamepadInputTime = Time.time;
                gamepadInputDetected = true;
                return true;
            }

            // Don't process gamepad input while mouse is being used
            return false;
        }

        // Process gamepad input if no input source set or if gamepad is active
        return true;
    }
    #endregion

    #region Focus Management Methods
    /// <summary>
    /// Register all existing focus handles in the scene
    /// </summary>
    private System.Collections.IEnumerator RegisterExistingFocusHandles()
    {
        // Wait a frame to ensure all UIFocusHandle components have been initialized
        yield return null;

        // This finds active handles only, because FindObjectsOfType skips inactive objects.
        // Handles that start inactive must call RegisterFocusHandle themselves.
        UIFocusHandle[] handles = FindObjectsOfType<UIFocusHandle>();
        foreach (UIFocusHandle handle in handles)
        {
            RegisterFocusHandle(handle);
        }

        Debug.Log($"[RewiredUINavigator] Registered {handles.Length} existing focus handles");
    }

    /// <summary>
    /// Register a new focus handle
    /// </summary>
    public void RegisterFocusHandle(UIFocusHandle focusHandle)
    {
        // Duplicate and null registrations are ignored, so each handle appears in the list at most
        // once.
        if (focusHandle != null && !allFocusHandles.Contains(focusHandle))
        {
            allFocusHandles.Add(focusHandle);
            Debug.Log($"[RewiredUINavigator] Registered focus handle: {focusHandle.name}");
        }
    }

    /// <summary>
    /// Unregister a focus handle (called when destroyed)
    /// </summary>
    public void UnregisterFocusHandle(UIFocusHandle focusHandle)
    {
        if (focusHandle != null && allFocusHandles.Contains(focusHandle))
        {
            allFocusHandles.Remove(focusHandle);

            // If this was the current focus handle, switch to null (global navigation)
            if (currentFocusHandle == focusHandle)
            {
                currentFocusHandle = null;
            }

            // Clean up focus history to remove references to destroyed handle
            CleanupFocusHistory(focusHandle);

            Debug.Log($"[RewiredUINavigator] Unregistered focus handle: {focusHandle.name}");
        }
    }

    /// <summary>
    /// Remove destroyed focus handle from focus history
    /// </summary>
    private void CleanupFocusHistory(UIFocusHandle destroyedHandle)
    {
        if (focusHistory.Count == 0)
            return;

        // Rebuild the stack without the destroyed handle
        Stack<UIFocusHandle> cleanHistory = new Stack<UIFocusHandle>();

        // Popping into a second stack reverses the order, and popping back reverses it again.
        // Every remaining handle keeps its original position in the history.
        while (focusHistory.Count > 0)
        {
            UIFocusHandle handle = focusHistory.Pop();
            if (handle != destroyedHandle)
            {
                cleanHistory.Push(handle);
            }
        }

        // Restore the cleaned stack
        while (cleanHistory.Count > 0)
        {
            focusHistory.Push(cleanHistory.Pop());
        }

        Debug.Log($"[RewiredUINavigator] Cleaned up focus history, removed references to {destroyedHandle.name}");
    }

    /// <summary>
    /// Set the current active focus handle
    /// </summary>
    public void SetCurrentFocusHandle(UIFocusHandle focusHandle)
    {
        // Reassigning the same handle does nothing, so the priority enforcement that runs every
        // frame does not push duplicates into the history.
        if (currentFocusHandle == focusHandle)
            return;

        // Push current focus to history if there is one
        if (currentFocusHandle != null)
        {
            // Every switch pushes the outgoing handle. Repeated priority flips grow the stack, and
            // RestorePreviousFocus discards any entries that are inactive.
            focusHistory.Push(currentFocusHandle);
            Debug.Log($"[RewiredUINavigator] Added {currentFocusHandle.name} to focus history");
        }

        // Release focus from current handle
        if (currentFocusHandle != null)
        {
            // The old handle is released before the new one captures focus, so at most one handle
            // holds focus while the switch happens.
            currentFocusHandle.ForceReleaseFocus();
        }

        // Set new focus handle
        currentFocusHandle = focusHandle;

        // Assume focus if the new handle is active and doesn't have focus
        if (focusHandle != null && focusHandle.gameObject.activeInHierarchy && !focusHandle.HasFocus())
        {
            focusHandle.CaptureFocus();
        }

        Debug.Log($"[RewiredUINavigator] Current focus handle set to: {(focusHandle != null ? focusHandle.name : "None")}");
    }

    /// <summary>
    /// Release focus from a specific handle and return to previous or global navigation
    /// </summary>
    public void ReleaseFocusHandle(UIFocusHandle focusHandle)
    {
        // Only the current owner can release. A stale release from a handle that already lost
        // focus is ignored.
        if (currentFocusHandle != focusHandle)
            return;

        // Clear current focus and restore previous
        currentFocusHandle = null;
        RestorePreviousFocus();

        Debug.Log($"[RewiredUINavigator] Released focus handle: {focusHandle.name}");
    }

    /// <summary>
    /// Restore focus to previous handle or global navigation
    /// </summary>
    private void RestorePreviousFocus()
    {
        // First, try to restore from the focus history stack
        while (focusHistory.Count > 0)
        {
            UIFocusHandle previousHandle = focusHistory.Pop();

            // Check if the handle still exists and is valid
            if (previousHandle != null && previousHandle.gameObject.activeInHierarchy)
            {
                SetCurrentFocusHandle(previousHandle);
                Debug.Log($"[RewiredUINavigator] Restored focus from history to: {previousHandle.name}");
                return;
            }

            // If handle is destroyed or inactive, continue to next one in stack
            Debug.Log($"[RewiredUINavigator] Skipping invalid/destroyed handle from history: {previousHandle?.name}");
        }

        // If no valid handles in history, check if any registered handle is still active
        foreach (UIFocusHandle handle in allFocusHandles)
        {
            // Only a handle that still reports HasFocus is adopted. Active handles without focus
            // fall through to global navigation.
            if (handle != null && handle.gameObject.activeInHierarchy && handle.HasFocus())
            {
                SetCurrentFocusHandle(handle);
                Debug.Log($"[RewiredUINavigator] Restored focus to active handle: {handle.name}");
                return;
            }
        }

        // No valid focus handles - switch to global navigation for main menu
        Debug.Log($"[RewiredUINavigator] No active focus handle found, switching to global navigation");

        // For global navigation, we don't try to place a closed menu under the cursor.
        // We just clear the selection so global navigation (via FindFirstSelectableElement)
        // finds the next available element.
        if (eventSystem != null)
        {
            eventSystem.SetSelectedGameObject(null);
        }
    }

    /// <summary>
    /// Get the current active focus handle
    /// </summary>
    public UIFocusHandle GetCurrentFocusHandle()
    {
        return currentFocusHandle;
    }

    /// <summary>
    /// Check if a selectable is within current focus scope
    /// </summary>
    public bool IsWithinCurrentFocusScope(GameObject target)
    {
        if (exclusiveModalFocusHandle != null && exclusiveModalFocusHandle.gameObject.activeInHierarchy)
            return exclusiveModalFocusHandle.IsWithinNavigationScope(target);

        if (currentFocusHandle == null)
            return true; // Global navigation includes everything

        return currentFocusHandle.IsWithinNavigationScope(target);
    }

    /// <summary>
    /// Ensures arrow / face-button navigation only uses elements under this root while <paramref name="handle"/> is mounted.
    /// </summary>
    public void SetExclusiveModalFocus(UIFocusHandle handle)
    {
        // This overwrites any previous owner without checking. The newest caller owns exclusivity
        // until it clears it or its GameObject deactivates.
        exclusiveModalFocusHandle = handle;
    }

    /// <summary>
    /// Clears the exclusive modal scope. When <paramref name="expectedOwner"/> is set, only clears if that handle still owns exclusivity (avoids a closing UI stealing focus from a newer exclusive menu).
    /// </summary>
    public void ClearExclusiveModalFocus(UIFocusHandle expectedOwner = null)
    {
        // Without an owner argument, any modal is cleared, including one opened by a different
        // menu.
        if (expectedOwner != null && exclusiveModalFocusHandle != expectedOwner)
            return;
        exclusiveModalFocusHandle = null;
    }

    /// <summary>True while a modal holds exclusive D-pad / global navigation scope.</summary>
    public bool HasActiveExclusiveModalFocus()
    {
        return exclusiveModalFocusHandle != null && exclusiveModalFocusHandle.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Manually restore focus to a specific menu (e.g., when UI closes)
    /// </summary>
    public void RestoreFocusToMenu(UIFocusHandle focusHandle)
    {
        if (focusHandle != null && focusHandle.gameObject.activeInHierarchy)
        {
            SetCurrentFocusHandle(focusHandle);
            Debug.Log($"[RewiredUINavigator] Manually restored focus to: {focusHandle.name}");
        }
        else
        {
            Debug.LogWarning($"[RewiredUINavigator] Cannot restore focus to {focusHandle?.name} - not active or null");
        }
    }

    /// <summary>
    /// Get debug information about all focus handles
    /// </summary>
    public string GetFocusHandlesDebugInfo()
    {
        System.Text.StringBuilder info = new System.Text.StringBuilder();
        info.AppendLine("=== Focus Handles Debug Info ===");
        info.AppendLine($"Total Registered: {allFocusHandles.Count}");
        info.AppendLine($"Current Focus: {(currentFocusHandle != null ? currentFocusHandle.name : "None")}");
        info.AppendLine();

        for (int i = 0; i < allFocusHandles.Count; i++)
        {
            UIFocusHandle handle = allFocusHandles[i];
            if (handle != null)
            {
                string activeStatus = handle.gameObject.activeInHierarchy ? "Active" : "Inactive";
                string focusStatus = handle.HasFocus() ? "Has Focus" : "No Focus";
                info.AppendLine($"{i + 1}. {handle.name} - {activeStatus} - {focusStatus}");
            }
            else
            {
                info.AppendLine($"{i + 1}. NULL (Destroyed)");
            }
        }

        return info.ToString();
    }

    /// <summary>
    /// Clear all focus history (useful for reset scenarios)
    /// </summary>
    public void ClearFocusHistory()
    {
        focusHistory.Clear();
        Debug.Log("[RewiredUINavigator] Focus history cleared");
    }

    /// <summary>
    /// Manually select a specific UI element
    /// </summary>
    public void SelectElement(GameObject element)
    {
        if (eventSystem != null && element != null)
        {
            eventSystem.SetSelectedGameObject(element);
            lastSelectedElement = element;
        }
    }

    /// <summary>
    /// Clear current selection
    /// </summary>
    public void ClearSelection()
    {
        if (eventSystem != null)
        {
            eventSystem.SetSelectedGameObject(null);
        }
        lastSelectedElement = null;
    }

    /// <summary>
    /// Get currently selected element
    /// </summary>
    public GameObject GetCurrentSelection()
    {
        return eventSystem?.currentSelectedGameObject;
    }

    /// <summary>
    /// Check if the navigator is properly initialized
    /// </summary>
    public bool IsInitialized()
    {
        return isInitialized && rewiredPlayer != null && eventSystem != null;
    }

    /// <summary>
    /// Manually trigger a cancel action
    /// </summary>
    public void TriggerCancel()
    {
        if (isInitialized)
        {
            HandleCancel(true);
        }
    }

    /// <summary>
    /// Manually switch to a specific input source
    /// </summary>
    public void SwitchToInputSource(InputSource inputSource)
    {
        currentInputSource = inputSource;

        // Update timing to reflect manual switch
        if (inputSource == InputSource.Mouse)
        {
            lastMouseInputTime = Time.time;
            mouseInputDetected = true;
            // Disable keyboard/gamepad selection highlighting when manually switching to mouse
            if (eventSystem != null)
            {
                eventSystem.SetSelectedGameObject(null);
            }
        }
        else if (inputSource == InputSource.Gamepad)
        {
            lastGamepadInputTime = Time.time;
            gamepadInputDetected = true;
        }

        Debug.Log($"[RewiredUINavigator] Manually switched to {inputSource} input source");
    }

    /// <summary>
    /// Get the current input source
    /// </summary>
    public InputSource GetCurrentInputSource()
    {
        return currentInputSource;
    }

    /// <summary>
    /// Temporarily ignore gamepad input (useful for disabling controller interference)
    /// </summary>
    public void IgnoreGamepadInput(float duration)
    {
        currentInputSource = InputSource.Mouse;
        // Setting lastMouseInputTime into the future makes the elapsed time negative, so mouse
        // mode holds for duration plus mouseInputTimeout. Example: duration 2 with timeout 0.5
        // blocks gamepad input for 2 seconds; fresh gamepad input after that ends mouse mode,
        // which otherwise holds for about 2.5 seconds.
        lastMouseInputTime = Time.time + duration; // Extend mouse timeout
        mouseInputDetected = true;
        Debug.Log($"[RewiredUINavigator] Ignoring gamepad input for {duration} seconds");
    }

    /// <summary>
    /// Force re-enable gamepad input
    /// </summary>
    public void ForceGamepadInput()
    {
        currentInputSource = InputSource.Gamepad;
        lastGamepadInputTime = Time.time;
        gamepadInputDetected = true;
        
        // Clear mouse selection to ensure gamepad takes over
        if (eventSystem != null)
        {
            eventSystem.SetSelectedGameObject(null);
        }
        
        Debug.Log("[RewiredUINavigator] Forced switch to gamepad input mode");
    }

    /// <summary>
    /// Check if gamepad input is currently being ignored
    /// </summary>
    public bool IsGamepadInputIgnored()
    {
        if (!detectInputSource)
            return false;

        // Returns true only within mouseInputTimeout of the last mouse activity. A future time set
        // by IgnoreGamepadInput extends that window.
        return currentInputSource == InputSource.Mouse &&
               (Time.time - lastMouseInputTime) < mouseInputTimeout;
    }

    /// <summary>
    /// Reset input source detection (useful for testing or specific scenarios)
    /// </summary>
    public void ResetInputSourceDetection()
    {
        currentInputSource = InputSource.None;
        lastMouseInputTime = 0f;
        lastGamepadInputTime = 0f;
        mouseInputDetected = false;
        gamepadInputDetected = false;
        Debug.Log("[RewiredUINavigator] Input source detection reset");
    }
    #endregion

    #region Slider Control API
    /// <summary>
    /// Manually control a slider with the specified input value
    /// </summary>
    /// <param name="slider">The slider to control</param>
    /// <param name="inputValue">Input value between -1 and 1</param>
    public void ControlSlider(Slider slider, float inputValue)
    {
        if (slider == null || !slider.IsInteractable())
            return;

        // This follows the same step rules as the per-frame slider handling, but uses inputValue
        // in place of the stick axis.
        float newValue = slider.value;

        // Check for discrete steps
        if (Mathf.Abs(inputValue) > 0.8f)
        {
            // Discrete step increment based on slider type and settings
            if (useSliderStepValue && slider.wholeNumbers)
            {
                // Integer sliders (min-max integers): use individual integer steps
                newValue += inputValue > 0 ? integerSliderStepSize : -integerSliderStepSize;
            }
            else if (useSliderStepValue)
            {
                // Float sliders (1-100 percent format): use percentage-based increments
                float stepSize = (slider.maxValue - slider.minValue) * (floatSliderStepPercent / 100f);
                newValue += inputValue > 0 ? stepSize : -stepSize;
            }
            else
            {
                // Default percentage increment 
                float stepSize = (slider.maxValue - slider.minValue) * 0.02f;
                newValue += inputValue > 0 ? stepSize : -stepSize;
            }
        }
        else
        {
            // Analog/continuous increment
            float valueRange = slider.maxValue - slider.minValue;
            // Uses unscaledDeltaTime, so it is meant to be called every frame while the input is
            // held. A single call moves only one frame's worth of value.
            float movement = inputValue * sliderSensitivity * valueRange * Time.unscaledDeltaTime;
            newValue += movement;
        }

        // Clamp to slider bounds
        newValue = Mathf.Clamp(newValue, slider.minValue, slider.maxValue);

        // Apply the new value
        slider.value = newValue;

        // Trigger the onValueChanged event
        slider.onValueChanged?.Invoke(newValue);
    }
    #endregion

    #region Debug Functionality
    /// <summary>
    /// Display focus debug information in the top left corner
    /// </summary>
    private void DrawFocusDebugInfo()
    {
        // A new GUIStyle is built on every OnGUI call, which runs several times per frame while
        // the overlay is shown.
        GUIStyle style = new GUIStyle(GUI.skin.label);
        style.fontSize = debugInfoFontSize;
        style.normal.textColor = Color.white;
        style.richText = true;

        float x = debugInfoPosition.x;
        float y = debugInfoPosition.y;
        float lineHeight = debugInfoFontSize + 2;

        // Background box for better visibility
        GUI.backgroundColor = new Color(0, 0, 0, 0.7f);
        // The background box is a fixed 300 by 120 pixels, so at larger font sizes the text lines
        // can run past it.
        GUI.Box(new Rect(x - 5, y - 5, 300, 120), "");
        GUI.backgroundColor = Color.white;

        // Title
        GUI.Label(new Rect(x, y, 300, lineHeight), "<b>UI Focus Debug Info</b>", style);
        y += lineHeight;

        // Current focus handle
        if (currentFocusHandle != null)
        {
            GUI.color = Color.green;
            GUI.Label(new Rect(x, y, 300, lineHeight), $"<b>Current Focus:</b> {currentFocusHandle.name}", style);
            y += lineHeight;

            GUI.color = Color.white;
            GUI.Label(new Rect(x, y, 300, lineHeight), $"Status: Active", style);
            y += lineHeight;

            GameObject selected = eventSystem?.currentSelectedGameObject;
            if (selected != null)
            {
                GUI.Label(new Rect(x, y, 300, lineHeight), $"Selected: {selected.name}", style);
                y += lineHeight;
            }
        }
        else
        {
            GUI.color = Color.yellow;
            GUI.Label(new Rect(x, y, 300, lineHeight), $"<b>Current Focus:</b> None (Global Navigation)", style);
            y += lineHeight;
        }

        // Registered handles count
        GUI.color = Color.white;
        GUI.Label(new Rect(x, y, 300, lineHeight), $"Registered Handles: {allFocusHandles.Count}", style);
        y += lineHeight;

        // Active handles count
        int activeHandles = 0;
        foreach (var handle in allFocusHandles)
        {
            if (handle != null && handle.gameObject.activeInHierarchy)
                activeHandles++;
        }
        GUI.Label(new Rect(x, y, 300, lineHeight), $"Active Handles: {activeHandles}", style);
        y += lineHeight;

        // Input source
        GUI.color = Color.white;
        GUI.Label(new Rect(x, y, 300, lineHeight), $"Input Source: {currentInputSource}", style);
        y += lineHeight;

        // Mouse/Gamepad state
        if (currentInputSource == InputSource.Mouse)
        {
            GUI.color = Color.blue;
            float timeSinceMouseInput = Time.time - lastMouseInputTime;
            GUI.Label(new Rect(x, y, 300, lineHeight), $"Mouse Active: {timeSinceMouseInput:F1}s ago", style);
            y += lineHeight;
        }
        else if (currentInputSource == InputSource.Gamepad)
        {
            GUI.color = Color.green;
            float timeSinceGamepadInput = Time.time - lastGamepadInputTime;
            GUI.Label(new Rect(x, y, 300, lineHeight), $"Gamepad Active: {timeSinceGamepadInput:F1}s ago", style);
            y += lineHeight;
        }

        // Focus history count
        GUI.color = Color.white;
        GUI.Label(new Rect(x, y, 300, lineHeight), $"Focus History: {focusHistory.Count} items", style);
        y += lineHeight;

        // Show top of focus history if available
        if (focusHistory.Count > 0)
        {
            // Peek shows the handle that RestorePreviousFocus would try first. If that handle is
            // inactive when the restore happens, it is skipped.
            UIFocusHandle previousHandle = focusHistory.Peek();
            if (previousHandle != null)
            {
                GUI.color = Color.cyan;
                GUI.Label(new Rect(x, y, 300, lineHeight), $"Previous: {previousHandle.name}", style);
            }
        }

        GUI.color = Color.white; // Reset color
    }
    #endregion
}
