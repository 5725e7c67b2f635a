/*
 * Restarts named states on the Animator taken from the same GameObject at Start, or returns it to
 * the default state at speed 1; without an Animator, each call only logs an error.
 */
using UnityEngine;

public class CharacterAnimator : MonoBehaviour
{
    public string defaultAnimationState = "Idle";
    private Animator animator;

    void Start()
    {

        animator = GetComponent<Animator>();
        if (!animator)
        {
            Debug.LogError("Animator component missing from this GameObject", this);
        }
    }

    public void PlayAnimation(string animationName)
    {

        if (animator)
        {
            // Layer -1 plays the first state with this name in any layer, and time 0 restarts it
            // from the beginning even if it is already playing.
            animator.Play(animationName, -1, 0f);
        }
        else
        {
            Debug.LogError("Animator component not found", this);
        }
    }

    public void ResetToDefault()
    {

        if (animator)
        {

            animator.Play(defaultAnimationState, -1, 0f);

            animator.speed = 1.0f;
        }
        else
        {
            Debug.LogError("Animator component not found", this);
        }
    }
}
