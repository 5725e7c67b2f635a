/*
 * Copies the parent's position and rotation every physics step.
 */
using UnityEngine;

public class FollowFormation : MonoBehaviour
{
    private void FixedUpdate()
    {
        transform.position = transform.parent.position;
        transform.rotation = transform.parent.rotation;
    }
}
