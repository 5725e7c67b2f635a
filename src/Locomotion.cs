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
    /// Sends the frame's distance divided by deltaTime to "MoveSpeed", the speed in units per
    /// second; a paused frame (deltaTime 0) sends 0.
    /// </summary>
    void Update()
    {
        var position = transform.position;
        var distance = Vector3.Distance(position, positionLastFrame);
        animator.SetFloat("MoveSpeed", Time.deltaTime > 0f ? distance / Time.deltaTime : 0f);
        positionLastFrame = position;
    }
}
