/*
 * Holds the boss in place for idleDuration seconds. At start it finds an Animator on this object
 * or a parent if none is assigned and sets its Move bool to false, then the coroutine counts frame
 * time until the duration has passed.
 */
using System.Collections;
using UnityEngine;

public class ABPSimpleIdle : AdvancedBossPattern
{
    [Header("Simple Idle Settings")]
    [SerializeField] private float idleDuration = 3f;

    [Header("Animation")]
    [SerializeField] private Animator animator;

    [Tooltip("Should the boss keep tracking the player's position while idle?")]
    [SerializeField] private bool facePlayer = false;

    protected override void OnPatternStart()
    {
        if (enableDebugLogs)
        {
            Debug.Log($"🧍‍♂️ Starting Simple Idle pattern (duration: {idleDuration}s)");
        }
        
        // Get animator if not assigned
        if (animator == null)
        {
            animator = GetComponent<Animator>();
            if (animator == null)
            {
                animator = GetComponentInParent<Animator>();
            }
        }
        
        // Set Move to false at start
        if (animator != null)
        {
            animator.SetBool("Move", false);
        }
    }

    protected override IEnumerator ExecutePatternCoroutine()
    {
        float elapsedTime = 0f;

        while (elapsedTime < idleDuration)
        {
            // Time is added before the next check, so the coroutine returns on the first frame
            // where the summed delta time reaches idleDuration; a duration of zero or less yields
            // no frames at all.
            elapsedTime += Time.deltaTime;

            // If we're in facePlayer mode, continuously track the player
            if (facePlayer)
            {
                // While facePlayer is on, the player is looked up by tag on every frame, and a
                // missing player is simply skipped.
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                if (player != null)
                {
                    Vector3 directionToPlayer = (player.transform.position - transform.position).normalized;
                }
            }

            yield return null;
        }

        if (enableDebugLogs)
        {
            Debug.Log("🔄 Simple Idle pattern completed");
        }
    }

    protected override void OnPatternEnd()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🔄 Ending Simple Idle pattern");
        }
    }

    protected override void OnPatternInterrupt()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🔄 Simple Idle pattern interrupted");
        }
    }
}
