/*
 * Chooses which of two weapon controllers may fire, from whether this object's grandparent
 * transform is named "Position1". The front controller fires there, and the back controller fires
 * everywhere else. Both stay enabled, and firing is gated by the CanFire delegates that Start
 * assigns. The state is re-checked when the rotator switches, when the unit revives and on a
 * repeating timer, and the event handlers are removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class WeaponMode : MonoBehaviour
{
    public PositionRotator positionRotator;
    public WeaponController frontWeaponController;
    public WeaponController backWeaponController;
    private UnitsStats unitsStats;
    private bool frontWeaponEnabled;
    private bool backWeaponEnabled;
    
    // Periodic check to ensure weapons stay in the correct state
    private Coroutine stateCheckCoroutine;
    /// <summary>
    /// This is in seconds. The default checks once per second.
    /// </summary>
    public float stateCheckInterval = 1.0f;
    
    private void Start()
    {
        // The scene singleton replaces any reference set in the inspector.
        positionRotator = PositionRotator.Instance;
        if (positionRotator != null)
        {
            // The handler is removed in OnDestroy, so the rotator keeps no handler for a destroyed
            // component.
            positionRotator.OnSwitch += HandlePositionSwitch;
        }
        else
        {
            Debug.LogError($"[WeaponMode] PositionRotator.Instance is null!");
        }

        unitsStats = GetComponentInParent<UnitsStats>();
        if (unitsStats != null)
        {
            unitsStats.OnRevive += HandlePositionSwitch;
        }
        else
        {
            Debug.LogWarning($"[WeaponMode] UnitsStats component not found in parent objects");
        }
        
        // Log weapon controller references
        if (frontWeaponController == null)
        {
            Debug.LogWarning($"[WeaponMode] frontWeaponController is not assigned");
        }
        
        if (backWeaponController == null)
        {
            Debug.LogWarning($"[WeaponMode] backWeaponController is not assigned");
        }

        // Set up front and back weapon controllers
        if (frontWeaponController != null)
        {
            frontWeaponController.enabled = true;
            // The delegate is evaluated when the controller's cooldown has run out, so the gate
            // follows the current hierarchy rather than a cached value.
            frontWeaponController.CanFire = IsInPosition1;
        }
        
        if (backWeaponController != null)
        {
            backWeaponController.enabled = true;
            // This negation means exactly one controller can pass at any moment. A detached object
            // counts as not in Position1, so the back controller fires.
            backWeaponController.CanFire = () => !IsInPosition1();
        }

        // Initial state check
        HandlePositionSwitch();
        
        // Start periodic state check
        stateCheckCoroutine = StartCoroutine(PeriodicStateCheck());
    }

    private void OnDestroy()
    {
        if (positionRotator != null)
        {
            positionRotator.OnSwitch -= HandlePositionSwitch;
        }
        
        if (unitsStats != null)
        {
            unitsStats.OnRevive -= HandlePositionSwitch;
        }
        
        if (stateCheckCoroutine != null)
        {
            StopCoroutine(stateCheckCoroutine);
        }
    }
    
    private IEnumerator PeriodicStateCheck()
    {
        while (true)
        {
            yield return new WaitForSeconds(stateCheckInterval);
            ForceCorrectState();
        }
    }
    
    private bool IsInPosition1()
    {
        // The checks short-circuit, so a missing parent or grandparent returns false instead of
        // throwing. The match is exact and case-sensitive.
        return transform.parent != null && transform.parent.parent != null && transform.parent.parent.name == "Position1";
    }
    
    // Force the weapons to be in the correct state regardless of other events
    private void ForceCorrectState()
    {
        // A detached object logs this error on every periodic check until it is re-parented.
        if (transform.parent == null || transform.parent.parent == null)
        {
            Debug.LogError($"[WeaponMode] Parent or Grandparent transform is null!");
            return;
        }

        bool isInPosition1 = IsInPosition1();
        
        // Ensure correct enable/disable states
        SetWeaponControllerState(frontWeaponController, isInPosition1, "Front");
        SetWeaponControllerState(backWeaponController, !isInPosition1, "Back");
        
        // These flags record the last applied side, and HandlePositionSwitch compares against
        // them.
        frontWeaponEnabled = isInPosition1;
        backWeaponEnabled = !isInPosition1;
    }

    private void HandlePositionSwitch()
    {
        if (transform.parent == null)
        {
            Debug.LogError($"[WeaponMode] Parent transform is null!");
            return;
        }

        if (transform.parent.parent == null)
        {
            Debug.LogError($"[WeaponMode] Grandparent transform is null!");
            return;
        }

        bool isInPosition1 = IsInPosition1();
        bool shouldFrontBeEnabled = isInPosition1;
        bool shouldBackBeEnabled = !isInPosition1;

        // Handle front weapon controller
        if (shouldFrontBeEnabled != frontWeaponEnabled)
        {
            SetWeaponControllerState(frontWeaponController, shouldFrontBeEnabled, "Front");
            frontWeaponEnabled = shouldFrontBeEnabled;
        }

        // Handle back weapon controller
        if (shouldBackBeEnabled != backWeaponEnabled)
        {
            SetWeaponControllerState(backWeaponController, shouldBackBeEnabled, "Back");
            backWeaponEnabled = shouldBackBeEnabled;
        }
        
        // Always verify state after any position change
        ForceCorrectState();
    }
    
    // Keeps the controller enabled; firing is gated by its CanFire check
    private void SetWeaponControllerState(WeaponController controller, bool desiredState, string controllerName)
    {
        if (controller == null)
        {
            Debug.LogError($"[WeaponMode] {controllerName} weapon controller is null!");
            return;
        }
        
        controller.enabled = true;
    }
    
    /// <summary>
    /// Lets other code re-apply the state at once instead of waiting for the next periodic check.
    /// </summary>
    public void TriggerStateCheck()
    {
        ForceCorrectState();
    }
}
