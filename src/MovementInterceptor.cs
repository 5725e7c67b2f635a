/*
 * Logs each change to this object's position and the Animator's root motion data, as a debugging
 * aid. Update and LateUpdate compare the position with the last recorded one. Each log stores the
 * new position, so a given change is reported once.
 */
using UnityEngine;
using System.Diagnostics;

public class MovementInterceptor : MonoBehaviour
{
    private UnityEngine.Vector3 lastPosition;
    private Animator animator;

    void Awake()
    {
        lastPosition = transform.position;
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (transform.position != lastPosition)
        {
            LogPositionChange("Update");
        }
    }

    void LateUpdate()
    {
        // Root motion applied in OnAnimatorMove does not update lastPosition, so those moves are
        // reported here or in the next Update.
        if (transform.position != lastPosition)
        {
            LogPositionChange("LateUpdate");
        }
    }

    /// <summary>
    /// Assumes an Animator is present, because animator is used without a check. Having this
    /// callback also takes over root motion from the Animator, so the root motion is applied at
    /// its end.
    /// </summary>
    void OnAnimatorMove()
    {
        UnityEngine.Vector3 rootPosition = animator.rootPosition;
        UnityEngine.Quaternion rootRotation = animator.rootRotation;

        // Debug is fully qualified because System.Diagnostics, imported for StackTrace, also
        // declares a Debug class.
        UnityEngine.Debug.Log($"OnAnimatorMove called. Current Position: {transform.position}");
        UnityEngine.Debug.Log($"Animator Root Position: {rootPosition}");
        UnityEngine.Debug.Log($"Animator Delta Position: {animator.deltaPosition}");
        UnityEngine.Debug.Log($"Animator Root Rotation: {rootRotation.eulerAngles}");
        UnityEngine.Debug.Log($"Animator Delta Rotation: {animator.deltaRotation.eulerAngles}");
        UnityEngine.Debug.Log($"Stack Trace: {new StackTrace(true)}");

        if (animator.applyRootMotion) animator.ApplyBuiltinRootMotion();
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Logs on every collider hit even when the position has not changed, and resets the
        // baseline to the current position.
        LogPositionChange("OnControllerColliderHit");
    }

    private void LogPositionChange(string method)
    {
        UnityEngine.Debug.Log($"Position changed in {method}. Old: {lastPosition}, New: {transform.position}");
        lastPosition = transform.position;
    }
}
