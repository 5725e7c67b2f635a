using UnityEngine;

/// <summary>
/// Eases the drone back to the local position it had at Start whenever something moves it.
/// </summary>
public class ArmyDrone : MonoBehaviour
{
    private Vector3 initialLocalPosition;

    private void Start()
    {
        initialLocalPosition = transform.localPosition;
    }

    private void Update()
    {
        if (transform.localPosition != initialLocalPosition)
        {
            MoveBackToOriginalPosition();
        }
    }

    private void MoveBackToOriginalPosition()
    {
        // Each frame closes about 10 times deltaTime of the gap, so it approaches the target
        // quickly but reaches it only through float rounding.
        transform.localPosition = Vector3.Lerp(transform.localPosition, initialLocalPosition, Time.deltaTime * 10f);
    }
}
