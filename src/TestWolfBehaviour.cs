/*
 * Standalone component that makes an object follow a leader found by name, without the wolf state
 * classes. Each Update compares the distance to the leader with a min/max band, starts at most one
 * move coroutine toward or away from it, stops that coroutine once the object is within tolerance
 * of optimalDistance, and then flips the object to face the leader. The move coroutines clear
 * moveCoroutine themselves when they finish, which lets Update start the next one.
 */
using System.Collections;
using UnityEngine;

public class TestWolfBehaviour : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start; a missing Animator is only logged there.
    /// </summary>
    private Animator animator;
    
    // Movement Control Variables
    public float moveSpeed = 5f;
    public float maxDistance = 15f;
    public float minDistance = 1f;
    public float optimalDistance = 5f;
    /// <summary>
    /// Private, unlike the other distances, so it is not exposed for tuning in the Inspector.
    /// </summary>
    private float tolerance = 0.5f;
    
    // Leader Object
    public Transform FollowLeaderObject;
    
    // Coroutine Reference
    private Coroutine moveCoroutine;

    private void Start()
    {
        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogError("No Animator component found on the GameObject.");
        }
        
        // GameObject.Find searches active objects by name; if none matches, FollowLeaderObject
        // keeps any value assigned in the Inspector and an error is logged.
        GameObject leader = GameObject.Find("AlithBaseChar");
        if (leader != null)
        {
            FollowLeaderObject = leader.transform;
            // Returning here skips the error log below.
            return;
        }
        
        Debug.LogError("Leader object not found in the scene!");
    }


    private void Update()
    {
        if (FollowLeaderObject != null)
        {
            float distanceToLeader = Vector3.Distance(transform.position, FollowLeaderObject.position);
            
            if (distanceToLeader > maxDistance && moveCoroutine == null)
            {
                // Leader is too far - walk towards them
                moveCoroutine = StartCoroutine(MoveTowardsTarget(FollowLeaderObject, optimalDistance));
            }
            else if (distanceToLeader < minDistance && moveCoroutine == null)
            {
                // Leader is too close - walk away from them
                moveCoroutine = StartCoroutine(MoveAwayFromTarget(FollowLeaderObject, optimalDistance));
            }
            else if (distanceToLeader >= optimalDistance - tolerance && 
                     distanceToLeader <= optimalDistance + tolerance && moveCoroutine != null)
            {
                // At optimal distance - stop moving
                StopCoroutine(moveCoroutine);
                moveCoroutine = null;
                animator.SetBool("Move", false);
            }
        }
        
        CheckDirectionToFlip();
    }


    private IEnumerator MoveTowardsTarget(Transform target, float stopDistance)
    {
        animator.SetBool("Move", true);
        
        // Stops at stopDistance + tolerance, the upper edge of the band Update checks; with
        // optimalDistance 5 and tolerance 0.5 the approach ends at 5.5 units.
        while (Vector3.Distance(transform.position, target.position) > stopDistance + tolerance)
        {
            Vector3 direction = (target.position - transform.position).normalized;
            transform.position += direction * moveSpeed * Time.deltaTime;
            yield return null;
        }
        
        animator.SetBool("Move", false);
        moveCoroutine = null;
    }
    
    private IEnumerator MoveAwayFromTarget(Transform target, float stopDistance)
    {
        animator.SetBool("Move", true);
        
        // Stops at stopDistance - tolerance, the lower edge of the same band.
        while (Vector3.Distance(transform.position, target.position) < stopDistance - tolerance)
        {
            Vector3 direction = (transform.position - target.position).normalized;
            transform.position += direction * moveSpeed * Time.deltaTime;
            yield return null;
        }
        
        animator.SetBool("Move", false);
        moveCoroutine = null;
    }

    private void CheckDirectionToFlip()
    {
        if (FollowLeaderObject == null) return;

        // Positive x means the object is right of the leader and is mirrored with x scale -1; at
        // equal x the scale is left unchanged. The whole localScale is replaced, so any other
        // scale on this object becomes 1.
        float x = transform.position.x - FollowLeaderObject.position.x;
        
        if (x > 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else if (x < 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }

}
