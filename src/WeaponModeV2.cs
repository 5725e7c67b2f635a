/*
 * Splits firing between a front and a back WeaponController according to whether this object sits
 * under the PositionRotator's position1. Both controllers are always kept enabled, and their
 * CanFire delegates call IsInPosition1 each time, so the front weapon fires only inside Position1
 * and the back weapon only outside it. State is reconciled through HandlePositionSwitch on the
 * rotator's OnSwitch event and on the parent UnitsStats' OnRevive. It also runs two frames after
 * Start, 0.1 s after Start and two frames after a later re-enable, and ForceCorrectState repeats
 * it every stateCheckInterval seconds. Subscriptions made in Start are removed in OnDestroy.
 */
using UnityEngine;

public class WeaponModeV2 : MonoBehaviour
{
    /// <summary>
    /// Any value assigned in the Inspector is replaced in Start by PositionRotator.Instance, and
    /// later by the delayed poll if the instance was missing.
    /// </summary>
    public PositionRotator positionRotator;
    public WeaponController frontWeaponController;
    public WeaponController backWeaponController;
    
    // Debug and state checking variables
    public float stateCheckInterval = 1f; // Check state every second
    /// <summary>
    /// Found by searching up from this object; it is used only for the OnRevive subscription.
    /// </summary>
    private UnitsStats unitsStats; // Reference to the UnitsStats component
    /// <summary>
    /// This and backWeaponEnabled record the last state that was worked out. They are read for
    /// mismatch checks and logs, but the controllers never take their state from them.
    /// </summary>
    private bool frontWeaponEnabled;
    private bool backWeaponEnabled;
    /// <summary>
    /// Kept so OnDestroy can stop the endless periodic loop.
    /// </summary>
    private Coroutine stateCheckCoroutine;
    /// <summary>
    /// Kept so OnDestroy can stop the poll if it is still waiting for the rotator.
    /// </summary>
    private Coroutine delayedInitCoroutine;
    
    [Header("Debug Options")]
    public bool enableDebugLogs = false;
    
    private void Start()
    {
        Debug.Log($"[WeaponModeV2] Start() called on {gameObject.name}. enableDebugLogs: {enableDebugLogs}");
        
        // Try to get PositionRotator instance
        positionRotator = PositionRotator.Instance;
        // If the singleton is not registered yet, subscribing to OnSwitch is put off until the
        // poll finds it.
        if (positionRotator == null)
        {
            Debug.LogWarning("[WeaponModeV2] PositionRotator.Instance is null at Start, attempting delayed initialization...");
            delayedInitCoroutine = StartCoroutine(DelayedInitialization());
        }
        else
        {
            Debug.Log("[WeaponModeV2] PositionRotator found immediately, initializing...");
            InitializePositionRotator();
        }
        
        // Get the UnitsStats component from the parent objects
        unitsStats = GetComponentInParent<UnitsStats>();
        
        // GetComponentInParent also checks this object itself, and a missing UnitsStats only costs
        // the revive re-check.
        if (unitsStats != null)
        {
            // Subscribe to the OnRevive event
            unitsStats.OnRevive += HandlePositionSwitch;
        }
        else if (enableDebugLogs)
        {
            Debug.LogWarning("[WeaponModeV2] UnitsStats component not found in parent objects");
        }

        // Validate weapon controllers
        Debug.Log($"[WeaponModeV2] Checking weapon controllers - Front: {(frontWeaponController == null ? "NULL" : frontWeaponController.name)}, Back: {(backWeaponController == null ? "NULL" : backWeaponController.name)}");
        
        if (frontWeaponController == null)
        {
            Debug.LogWarning("[WeaponModeV2] frontWeaponController is not assigned");
        }
        if (backWeaponController == null)
        {
            Debug.LogWarning("[WeaponModeV2] backWeaponController is not assigned");
        }
        
        // Setup weapon controllers
        if(frontWeaponController != null && backWeaponController != null)
        {
            // Both controllers stay enabled for good, because the delegates below decide which one
            // may fire.
            frontWeaponController.enabled = true;
            backWeaponController.enabled = true;
            
            // Configure CanFire delegate for front weapon
            frontWeaponController.CanFire = () => IsInPosition1();

            // Configure CanFire delegate for back weapon
            backWeaponController.CanFire = () => !IsInPosition1();

            // Initialize states
            frontWeaponEnabled = true;
            // Both flags start as true, so the first reconciliation always finds the back flag
            // (inside Position1) or the front flag (outside) out of step.
            backWeaponEnabled = true;
        }

        // Initial delayed state check
        StartCoroutine(DelayedInitialStateCheck());

        // Start periodic state checking
        stateCheckCoroutine = StartCoroutine(PeriodicStateCheck());
        
        Debug.Log($"[WeaponModeV2] Start() completed, will also try direct call in next frame");
        // Invoke finds its target by method name string, so renaming DirectStateCheck would stop
        // this call silently.
        Invoke("DirectStateCheck", 0.1f);
    }
    
    private void DirectStateCheck()
    {
        Debug.Log($"[WeaponModeV2] DirectStateCheck called. GameObject active: {gameObject.activeInHierarchy}, enabled: {enabled}");
        // The check is skipped if the object is inactive in the hierarchy or this component has
        // been disabled.
        if (gameObject.activeInHierarchy && enabled)
        {
            HandlePositionSwitch();
        }
        else
        {
            Debug.LogWarning("[WeaponModeV2] DirectStateCheck: GameObject not active or enabled, skipping");
        }
    }
    private void OnEnable()
    {
        Debug.Log($"[WeaponModeV2] OnEnable called on {gameObject.name}");
        
        // Unity runs the first OnEnable before Start, when positionRotator is set only if assigned
        // in the Inspector, so usually only later re-enables schedule this check.
        if (positionRotator != null && frontWeaponController != null && backWeaponController != null)
        {
            StartCoroutine(DelayedStateCheckOnEnable());
        }
    }
    
    private System.Collections.IEnumerator DelayedStateCheckOnEnable()
    {
        // Wait a frame to let the hierarchy settle
        yield return null;
        // Two frames pass before the check, giving parenting changes made around the enable time
        // to take effect.
        yield return null; // Extra frame for safety
        
        Debug.Log($"[WeaponModeV2] Performing state check after OnEnable");
        HandlePositionSwitch();
    }
    
    private void OnDisable()
    {
        Debug.Log($"[WeaponModeV2] OnDisable called on {gameObject.name}");
    }
    
    private System.Collections.IEnumerator DelayedInitialization()
    {
        // Wait for up to 2 seconds for PositionRotator to be ready
        float timeout = 2f;
        float elapsed = 0f;
        
        while (positionRotator == null && elapsed < timeout)
        {
            yield return new WaitForSeconds(0.1f);
            elapsed += 0.1f;
            // The singleton is read again on each pass, which is what lets the loop end early.
            positionRotator = PositionRotator.Instance;
        }
        
        if (positionRotator != null)
        {
            if (enableDebugLogs)
            {
                Debug.Log("[WeaponModeV2] PositionRotator found after delayed initialization");
            }
            // This only subscribes to OnSwitch and does not check the position itself; the current
            // position is picked up by the periodic check or the next event.
            InitializePositionRotator();
        }
        else
        {
            Debug.LogError("[WeaponModeV2] PositionRotator.Instance is still null after delayed initialization!");
        }
    }
    
    private void InitializePositionRotator()
    {
        if (positionRotator != null)
        {
            // Start and the delayed path are mutually exclusive, so this runs at most once and
            // OnDestroy needs only a single unsubscribe.
            positionRotator.OnSwitch += HandlePositionSwitch;
            if (enableDebugLogs)
            {
                Debug.Log("[WeaponModeV2] PositionRotator initialized successfully");
            }
        }
    }
    
    private System.Collections.IEnumerator DelayedInitialStateCheck()
    {
        Debug.Log($"[WeaponModeV2] DelayedInitialStateCheck started. GameObject active: {gameObject.activeInHierarchy}, enabled: {enabled}");
        
        // Wait a frame to ensure proper initialization
        yield return null;
        
        Debug.Log($"[WeaponModeV2] DelayedInitialStateCheck after first yield. GameObject active: {gameObject.activeInHierarchy}");
        
        // Wait another frame for safety
        yield return null;
        
        Debug.Log($"[WeaponModeV2] DelayedInitialStateCheck after second yield. GameObject active: {gameObject.activeInHierarchy}");
        
        // Perform initial state check
        if (gameObject.activeInHierarchy)
        {
            // A failure here is logged with its stack trace under this class's prefix instead of
            // escaping the coroutine.
            try
            {
                Debug.Log("[WeaponModeV2] DelayedInitialStateCheck calling HandlePositionSwitch");
                HandlePositionSwitch();
                Debug.Log("[WeaponModeV2] DelayedInitialStateCheck HandlePositionSwitch completed");
            }
            catch (System.Exception e)
            {
                Debug.LogError($"[WeaponModeV2] Exception in HandlePositionSwitch: {e.Message}\n{e.StackTrace}");
            }
        }
        else
        {
            Debug.LogWarning("[WeaponModeV2] GameObject is not active in hierarchy, skipping HandlePositionSwitch");
        }
    }
    
    private void OnDestroy()
    {
        if (positionRotator != null)
        {
            // The singleton would otherwise keep calling HandlePositionSwitch on this destroyed
            // component.
            positionRotator.OnSwitch -= HandlePositionSwitch;
        }

        // Unsubscribe from the UnitsStats event
        if (unitsStats != null)
        {
            unitsStats.OnRevive -= HandlePositionSwitch;
        }
        
        // Stop coroutines
        if (stateCheckCoroutine != null)
        {
            StopCoroutine(stateCheckCoroutine);
        }
        
        if (delayedInitCoroutine != null)
        {
            StopCoroutine(delayedInitCoroutine);
        }
    }
    
    // Periodic state checking coroutine
    private System.Collections.IEnumerator PeriodicStateCheck()
    {
        Debug.Log("[WeaponModeV2] PeriodicStateCheck coroutine started");
        
        // This loop never ends on its own and is stopped only in OnDestroy or by Unity when the
        // behaviour goes away. stateCheckInterval is read on each pass, so a change takes effect
        // from the next wait.
        while (true)
        {
            yield return new WaitForSeconds(stateCheckInterval);
            
            if (enableDebugLogs)
            {
                Debug.Log("[WeaponModeV2] PeriodicStateCheck tick");
            }
            
            ForceCorrectState();
        }
    }
    
    // More reliable position checking method
    private bool IsInPosition1()
    {
        // Method 1: Direct check against PositionRotator's position1
        if (positionRotator != null && positionRotator.position1 != null)
        {
            // The checks run in order, and the first to pass returns true. This one passes if this
            // object, or any ancestor within the 20 levels that IsDescendantOf walks, is
            // position1's transform. Because IsDescendantOf starts at the object itself, being
            // position1 counts as being inside it.
            if (IsDescendantOf(transform, positionRotator.position1.transform))
            {
                if (enableDebugLogs)
                {
                    Debug.Log("[WeaponModeV2] Method 1: Found in Position1 via direct transform check");
                }
                return true;
            }
        }
        
        // Method 2: Check if grandparent is named "Position1"
        if (transform.parent != null && transform.parent.parent != null)
        {
            // The name comparison is exact and case-sensitive; it lets the grandparent match by
            // name even when no rotator is found.
            if (transform.parent.parent.name == "Position1")
            {
                if (enableDebugLogs)
                {
                    Debug.Log("[WeaponModeV2] Method 2: Found in Position1 via grandparent name check");
                }
                return true;
            }
        }
        
        // Method 3: Walk up the hierarchy to find Position1
        Transform current = transform.parent;
        // The walk starts at the parent, so depth 0 is the parent and depth 1 the grandparent; at
        // most 10 ancestors are checked, by name or by identity with position1.
        int maxDepth = 10;
        int depth = 0;
        while (current != null && depth < maxDepth)
        {
            if (current.name == "Position1")
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"[WeaponModeV2] Method 3: Found in Position1 via hierarchy traversal at depth {depth}");
                }
                return true;
            }
            
            if (positionRotator != null && positionRotator.position1 != null && current == positionRotator.position1.transform)
            {
                if (enableDebugLogs)
                {
                    Debug.Log($"[WeaponModeV2] Method 3b: Found in Position1 via hierarchy traversal (direct match)");
                }
                return true;
            }
            
            current = current.parent;
            depth++;
        }
        
        // Method 4: Check if we're a child of the position1 transform (alternative approach)
        if (positionRotator != null && positionRotator.position1 != null)
        {
            Transform position1Transform = positionRotator.position1.transform;
            Transform currentTransform = transform;
            
            // Check if any ancestor is the position1 transform
            while (currentTransform != null && currentTransform != position1Transform)
            {
                currentTransform = currentTransform.parent;
            }
            
            // At the root, current is null and position1Transform is not, so this test fails and
            // the code falls through.
            if (currentTransform == position1Transform)
            {
                if (enableDebugLogs)
                {
                    Debug.Log("[WeaponModeV2] Method 4: Found in Position1 via ancestor check");
                }
                return true;
            }
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"[WeaponModeV2] All methods indicate NOT in Position1");
        }
        
        // The result is also false when there is no rotator or position1 and no ancestor within
        // reach is named Position1, in which case only the back weapon may fire.
        return false;
    }
    
    // Helper method to check if child is a descendant of parent
    private bool IsDescendantOf(Transform child, Transform parent)
    {
        // A null argument returns false rather than throwing.
        if (child == null || parent == null)
            return false;
            
        Transform current = child;
        // Counting the child itself, 20 transforms are compared, so a parent further up is not
        // found.
        int maxDepth = 20; // Prevent infinite loops
        int depth = 0;

        while (current != null && depth < maxDepth)
        {
            if (current == parent)
                return true;

            current = current.parent;
            depth++;
        }

        return false;
    }
    
    /// <summary>
    /// Flags that differ from the current position are passed to SetWeaponControllerState, which
    /// only keeps the controller enabled. ValidateControllerStates then re-enables both controllers
    /// and overwrites the flags. Afterwards the flags always match IsInPosition1, and both
    /// controllers are enabled.
    /// </summary>
    private void ForceCorrectState()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"[WeaponModeV2] Forcing correct state");
        }
        
        if (frontWeaponController == null || backWeaponController == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("[WeaponModeV2] Weapon controllers are null, skipping state check");
            }
            return;
        }

        // This result is taken before ValidateControllerStates evaluates the position again, so
        // the hierarchy is walked twice on each tick.
        bool isInPosition1 = IsInPosition1();

        // Check for state discrepancies
        if (isInPosition1 != frontWeaponEnabled)
        {
            SetWeaponControllerState(frontWeaponController, isInPosition1, "Front");
            frontWeaponEnabled = isInPosition1;
        }

        // Example: inside Position1 with both flags still true from Start, only this branch runs,
        // and it sets backWeaponEnabled to false.
        if ((!isInPosition1) != backWeaponEnabled)
        {
            SetWeaponControllerState(backWeaponController, !isInPosition1, "Back");
            backWeaponEnabled = !isInPosition1;
        }
        
        // Validate controller states
        ValidateControllerStates();
        
        if (enableDebugLogs)
        {
            Debug.Log($"[WeaponModeV2] Forced state - Front: {frontWeaponEnabled}, Back: {backWeaponEnabled}");
        }
    }
    
    /// <summary>
    /// Both controllers end enabled, and the flags are recomputed from a fresh position check. Even
    /// without any earlier step, the tracked state still agrees with the hierarchy.
    /// </summary>
    private void ValidateControllerStates()
    {
        if (frontWeaponController == null || backWeaponController == null)
        {
            return;
        }
        
        // Keep both controllers enabled; firing is gated by their CanFire delegates.
        frontWeaponController.enabled = true;
        backWeaponController.enabled = true;
        
        bool isInPositionNow = IsInPosition1();
        frontWeaponEnabled = isInPositionNow;
        backWeaponEnabled = !isInPositionNow;
    }
    
    /// <summary>
    /// This is the entry point for OnSwitch, OnRevive and the delayed and direct checks. It does
    /// the same reconciliation as ForceCorrectState, but always logs on entry and warns, instead of
    /// skipping quietly, when a controller is missing.
    /// </summary>
    private void HandlePositionSwitch()
    {
        Debug.Log($"[WeaponModeV2] HandlePositionSwitch called for object: {transform.name} (enableDebugLogs: {enableDebugLogs})");
        
        // Check for null controllers
        if (frontWeaponController == null || backWeaponController == null)
        {
            Debug.LogWarning($"[WeaponModeV2] Weapon controllers are null! Front: {(frontWeaponController == null ? "NULL" : "OK")}, Back: {(backWeaponController == null ? "NULL" : "OK")}. Cannot handle position switch.");
            return;
        }

        // Enhanced position detection
        bool isInPosition1 = IsInPosition1();
        
        if (enableDebugLogs)
        {
            Debug.Log($"[WeaponModeV2] Is in Position1: {isInPosition1}");
        }

        // Determine desired states
        bool frontShouldBeEnabled = isInPosition1;
        // The back weapon's desired state is always the opposite of the front's, which mirrors the
        // two CanFire delegates set up in Start.
        bool backShouldBeEnabled = !isInPosition1;
        
        // Update tracking variables and controller states with enhanced switching
        if (frontShouldBeEnabled != frontWeaponEnabled)
        {
            SetWeaponControllerState(frontWeaponController, frontShouldBeEnabled, "Front");
            frontWeaponEnabled = frontShouldBeEnabled;
        }
        
        if (backShouldBeEnabled != backWeaponEnabled)
        {
            SetWeaponControllerState(backWeaponController, backShouldBeEnabled, "Back");
            backWeaponEnabled = backShouldBeEnabled;
        }
        
        // Additional validation
        ValidateControllerStates();

        if (enableDebugLogs)
        {
            Debug.Log($"[WeaponModeV2] Final state - Front weapon controller enabled: {frontWeaponEnabled}, Back weapon controller enabled: {backWeaponEnabled}");
        }
    }
    
    /// <summary>
    /// Whatever desiredState is, the controller ends enabled; controllerName only labels the null
    /// error.
    /// </summary>
    private void SetWeaponControllerState(WeaponController controller, bool desiredState, string controllerName)
    {
        if (controller == null)
        {
            Debug.LogError($"[WeaponModeV2] {controllerName} weapon controller is null!");
            return;
        }

        // Ensure the MonoBehaviour remains enabled; let the controller handle
        // gating based on its own CanFire delegate during Update().
        controller.enabled = true;
    }
    
    // Additional utility methods for debugging
    public void TriggerStateCheck()
    {
        // Runs the periodic reconciliation on demand, with no wait and no active-state check.
        ForceCorrectState();
    }
    
    /// <summary>
    /// Logs the hierarchy, the rotator and the tracked and actual controller states. When
    /// enableDebugLogs is on, the IsInPosition1 call also logs which check matched.
    /// </summary>
    public void DebugPositionStatus()
    {
        Debug.Log($"[WeaponModeV2] === Position Status Debug ===");
        Debug.Log($"Transform: {transform.name}");
        Debug.Log($"Parent: {(transform.parent != null ? transform.parent.name : "null")}");
        Debug.Log($"Grandparent: {(transform.parent != null && transform.parent.parent != null ? transform.parent.parent.name : "null")}");
        // This line reads the live singleton and the next reads the cached field, so they can
        // differ before the delayed poll has filled the field.
        Debug.Log($"PositionRotator Instance: {(PositionRotator.Instance != null ? "Available" : "Null")}");
        Debug.Log($"PositionRotator.position1: {(positionRotator != null && positionRotator.position1 != null ? positionRotator.position1.name : "Null")}");
        Debug.Log($"IsInPosition1 (result): {IsInPosition1()}");
        Debug.Log($"Front Weapon Enabled: {frontWeaponEnabled}");
        Debug.Log($"Back Weapon Enabled: {backWeaponEnabled}");
        Debug.Log($"Front Controller Actual State: {(frontWeaponController != null ? frontWeaponController.enabled.ToString() : "null")}");
        Debug.Log($"Back Controller Actual State: {(backWeaponController != null ? backWeaponController.enabled.ToString() : "null")}");
        Debug.Log($"[WeaponModeV2] === End Debug ===");
    }
}
