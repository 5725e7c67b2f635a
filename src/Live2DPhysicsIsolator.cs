/*
 * Restarts the Cubism physics controller on this object once the Cubism model is active. It
 * disables the controller and enables it again at the end of the frame. This runs once at start
 * and again on each ForcePhysicsReset call. With debugMode on, it logs the reset, or a warning
 * when no physics controller is present.
 */
using System.Collections;
using UnityEngine;
using Live2D.Cubism.Core;
using Live2D.Cubism.Framework.Physics;

public class Live2DPhysicsIsolator : MonoBehaviour
{
    private CubismPhysicsController physicsController;
    private CubismModel model;

    [SerializeField] private bool debugMode = true;

    private void Awake()
    {
        physicsController = GetComponent<CubismPhysicsController>();
        model = GetComponent<CubismModel>();
    }

    private void Start()
    {
        StartCoroutine(ReinitializePhysicsRoutine());
    }

    /// <summary>
    /// If the model component is missing, the WaitUntil condition never becomes true and the
    /// coroutine stays suspended.
    /// </summary>
    private IEnumerator ReinitializePhysicsRoutine()
    {
        // Wait for the model and physics controller to stabilize
        yield return new WaitUntil(() => model != null && model.isActiveAndEnabled);

        if (physicsController != null)
        {
            // Temporarily disable and re-enable to force reinitialization
            physicsController.enabled = false;
            yield return new WaitForEndOfFrame();
            physicsController.enabled = true;

            if (debugMode)
                Debug.Log("Physics reinitialized for " + gameObject.name);
        }
        else if (debugMode)
        {
            Debug.LogWarning("No physics controller found!");
        }
    }

    // Manually trigger reinitialization
    public void ForcePhysicsReset()
    {
        if (debugMode)
            Debug.Log("Manual physics reset triggered");
        StartCoroutine(ReinitializePhysicsRoutine());
    }
}
