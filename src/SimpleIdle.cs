/*
 * Holds the boss still for idleDuration seconds: StartPattern resets the timer and turns the
 * animator's Move flag off, and the timer advances only as UpdatePattern is called.
 */
using UnityEngine;

public class SimpleIdle : BossPattern
{
    [Header("Simple Idle Settings")]
    [SerializeField] private float idleDuration = 3f;
    [Tooltip("Should the boss keep tracking the player's position while idle?")]
    [SerializeField] private bool facePlayer = false;

    [Header("Animation")]
    [SerializeField] private Animator animator;

    private float elapsedTime = 0f;

    public override void StartPattern()
    {
        elapsedTime = 0f;
        // animator has no null check here, so it must be assigned in the inspector.
        animator.SetBool("Move", false);
        
        Debug.Log("🧍‍♂️ Starting Simple Idle pattern");
    }

    public override void UpdatePattern()
    {
        // Increment timer
        elapsedTime += Time.deltaTime;
        
        if (facePlayer && formationTransform != null)
        {
            Vector2 directionToPlayer = (formationTransform.position - transform.position).normalized;
        }
    }

    public override void EndPattern()
    {
        Debug.Log("🔄 Ending Simple Idle pattern");
    }

    public override bool IsPatternComplete()
    {
        // Pattern completes after the specified idle duration
        return elapsedTime >= idleDuration;
    }
}
