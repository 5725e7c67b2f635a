using UnityEngine;

[RequireComponent(typeof(Animator))]
public class Locomotion : MonoBehaviour
{
    Animator animator;
    Vector3 positionLastFrame;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void Start()
    {
        positionLastFrame = transform.position;
    }

    /// <summary>
    /// Sends the frame's distance multiplied by deltaTime to "MoveSpeed"; this scales with
    /// deltaTime squared, not units per second, so animator thresholds must match that scale.
    /// </summary>
    void Update()
    {
        var position = transform.position;
        var distance = Vector3.Distance(position, positionLastFrame);
        animator.SetFloat("MoveSpeed", distance * Time.deltaTime);
        positionLastFrame = position;
    }
}
