/*
 * Singleton that sets the integer Animator parameter "Part" on this object's Animator and on any
 * extra animators assigned in the inspector. The first instance to wake becomes Instance, and any
 * later one destroys its whole GameObject.
 */
using UnityEngine;

public class Live2DController : MonoBehaviour
{
    private Animator animator;

    [Tooltip("Optional: extra animators to drive (e.g. on other objects). Host's own Animator is always controlled.")]
    [SerializeField] private Animator[] additionalAnimators;

    public static Live2DController Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            animator = GetComponent<Animator>();
        }
        else
        {
            Debug.LogWarning("Multiple instances of Live2DController detected. Destroying the new one.");
            Destroy(gameObject);
        }
    }

    public void SetAnimationStage(int part)
    {
        if (animator != null)
            animator.SetInteger("Part", part);

        // Null entries in the extra list are skipped, so unassigned slots are ignored.
        if (additionalAnimators == null) return;
        for (int i = 0; i < additionalAnimators.Length; i++)
        {
            if (additionalAnimators[i] != null)
                additionalAnimators[i].SetInteger("Part", part);
        }
    }
}
