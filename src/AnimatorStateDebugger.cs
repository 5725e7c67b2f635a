/*
 * Holds a public Animator reference and has no behaviour of its own.
 */
using UnityEngine;

public class AnimatorStateDebugger : MonoBehaviour
{
    public Animator animator;
}
