using UnityEngine;

/// <summary>
/// Wraps the Animator so callers never need to check whether one exists.
/// </summary>
public class EnemyAnimator : MonoBehaviour
{
    private Animator animator;

    private const string MoveParam = "Move";
    private const string KillParam = "Kill";
    private const string PrepareParam = "Prepare";
    private const string AttackParam = "Attack";

    private void Awake()
    {
        CacheAnimator();
    }


    private void CacheAnimator()
    {
        // Lazy lookup lets SetMove and SetKill work even if they are called before Awake runs.
        if (animator != null) return;

        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogError("No Animator component found on " + gameObject.name + "! Please add an Animator component.", this);
        }
    }

    // Called by enemies
    public void SetMove(bool isMoving)
    {
        CacheAnimator();
        // With no Animator the calls do nothing instead of throwing.
        if (animator == null) return;
        animator.SetBool(MoveParam, isMoving);
    }

    public void SetKill(bool isKilling)
    {
        CacheAnimator();
        if (animator == null) return;
        animator.SetBool(KillParam, isKilling);
    }
}
