using UnityEngine;

/// <summary>
/// One way to configure barrier spawn positions. Local rotation and position for each instance.
/// Use one BarrierSlotConfig per instance in the list (list size = number of instances).
/// </summary>
[System.Serializable]
public class BarrierSlotConfig
{
    [Tooltip("Rotation offset in degrees (e.g. Z-axis in 2D), added to the formation's rotation.")]
    public float rotationOffsetDegrees = 0f;
    [Tooltip("Position offset in the formation's local space (e.g. X = right, Y = up, Z = forward).")]
    public Vector3 positionOffset = new Vector3(0f, 0f, 1f);
}
