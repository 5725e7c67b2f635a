/*
 * Keeps a parented object's world rotation fixed on the chosen axes while its parent turns. Start
 * captures the target rotation, either the custom Euler angles or the world rotation at that
 * moment. Each LateUpdate then writes the target's angle into every frozen axis and keeps the
 * current angle on free ones. The public setters change the target or the frozen axes at runtime.
 */
using UnityEngine;

public class FixedRotation : MonoBehaviour
{
    [Header("Rotation Settings")]
    [SerializeField] private bool freezeX = true;
    [SerializeField] private bool freezeY = true;
    [SerializeField] private bool freezeZ = true;
    [Header("Custom Rotation")]
    [SerializeField] private bool useCustomRotation;
    [SerializeField] private Vector3 customRotation;

    private Quaternion startRotation;
    private Transform parentTransform;

    void Start()
    {
        // Store the initial world rotation
        startRotation = useCustomRotation ? Quaternion.Euler(customRotation) : transform.rotation;
        // Only the parent found at Start is checked, so with no parent LateUpdate does nothing.
        parentTransform = transform.parent;

        if (parentTransform == null)
        {
            Debug.LogWarning("FixedRotation script might not be needed - no parent found", this);
        }
    }

    void LateUpdate()
    {
        if (parentTransform == null)
        {
            return;
        }

        // Get current world rotation
        Vector3 currentRotation = transform.rotation.eulerAngles;
        Vector3 targetRotation = startRotation.eulerAngles;

        // Apply frozen axes
        float finalX = freezeX ? targetRotation.x : currentRotation.x;
        float finalY = freezeY ? targetRotation.y : currentRotation.y;
        float finalZ = freezeZ ? targetRotation.z : currentRotation.z;

        // Apply the new world rotation
        transform.rotation = Quaternion.Euler(finalX, finalY, finalZ);
    }

    // Methods for custom rotation settings
    public void SetCustomRotation(Vector3 newRotation)
    {
        customRotation = newRotation;
        if (useCustomRotation)
        {
            startRotation = Quaternion.Euler(customRotation);
        }
    }

    public void ToggleCustomRotation(bool enable)
    {
        useCustomRotation = enable;
        // Turning the custom rotation off takes the current world rotation as the new target, not
        // the one from Start.
        startRotation = enable ? Quaternion.Euler(customRotation) : transform.rotation;
    }

    public void SetAxisFreeze(bool freezeXAxis, bool freezeYAxis, bool freezeZAxis)
    {
        freezeX = freezeXAxis;
        freezeY = freezeYAxis;
        freezeZ = freezeZAxis;
    }
}
