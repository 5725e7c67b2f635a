/*
 * Starts the animator's current state on one layer at a random normalized time, giving each
 * instance a random phase.
 */
using UnityEngine;

/// <summary>
/// On start, jumps the layer's current state to a random 0–1 normalized time.
/// </summary>
[RequireComponent(typeof(Animator))]
public class AnimatorRandomDefaultStartFrame : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private int layerIndex;

    private void Awake()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
    }

    private void Start()
    {
        if (animator == null || !animator.isActiveAndEnabled)
        {
            return;
        }

        AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(layerIndex);
        // A state of zero length is skipped; otherwise Play restarts the same state at a random
        // fraction between 0 and 1.
        if (state.length <= 0f)
        {
            return;
        }

        animator.Play(state.fullPathHash, layerIndex, UnityEngine.Random.Range(0f, 1f));
    }
}
