/*
 * Turns a storm animation on and off by setting the Animator's Storm bool through the public
 * StartStorm and StopStorm methods.
 */
using UnityEngine;

public class StormController : MonoBehaviour
{
    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogError("❌ No Animator component found!");
        }
    }

    public void StartStorm()
    {
        animator.SetBool("Storm", true);
    }

    public void StopStorm()
    {
        animator.SetBool("Storm", false);
    }
}
