/*
 * Each late update moves this object to the target's world position plus offset and copies its
 * rotation, with each part switchable.
 */
using UnityEngine;

public class FollowChild : MonoBehaviour
{
    [SerializeField]
    private Transform childToFollow;

    [SerializeField]
    private Vector3 offset;

    [SerializeField]
    private bool followPosition = true;

    [SerializeField]
    private bool followRotation = true;

    private void LateUpdate()
    {
        if (childToFollow == null) return;

        Vector3 childPosition = childToFollow.position;
        Quaternion childRotation = childToFollow.rotation;

        if (followPosition)
        {
            transform.position = childPosition + offset;
        }

        if (followRotation)
        {
            transform.rotation = childRotation;
        }

        // Moving this object also drags a descendant target along, so the target is put back to
        // the pose captured beforehand.
        if (childToFollow.IsChildOf(transform))
        {
            childToFollow.SetPositionAndRotation(childPosition, childRotation);
        }
    }
}
