using UnityEngine;

public class AnimationResetter : MonoBehaviour
{
    public Animator animator;  // Reference to the Animator component
    /// <summary>
    /// Only used by ResetCurrentAnimationTo; the other reset methods pass their own mode.
    /// </summary>
    public bool useNormalizedTime = true;  // Whether to use normalized time (0.0 to 1.0) or real time in seconds

    // Method to reset the current animation to a specific time
    public void ResetCurrentAnimationTo(float time)
    {
        ResetCurrentAnimation(time, useNormalizedTime);
    }

    public void ResetToStart()
    {
        // Uses the default parameter, so 0 is treated as normalized time no matter what the field
        // says.
        ResetCurrentAnimation(0f);
    }

    public void ResetToHalfway()
    {
        ResetCurrentAnimation(0.5f);
    }

    public void ResetTo1Second()
    {
        ResetCurrentAnimation(1f, false);
    }

    // Core method to reset the current animation
    public void ResetCurrentAnimation(float targetTime, bool useNormalizedTime = true)
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }

        if (animator == null)
        {
            return;
        }

        // Get the current state information
        AnimatorStateInfo currentStateInfo = animator.GetCurrentAnimatorStateInfo(0);

        // Convert target time to normalized time if needed
        float normalizedTime = useNormalizedTime ? targetTime : Mathf.Clamp01(targetTime / currentStateInfo.length);

        // Play the current state from the specified time
        animator.Play(currentStateInfo.fullPathHash, 0, normalizedTime);

        // Force update to apply changes immediately
        animator.Update(0f);
    }
}
