/*
 * Keeps the wolf in a distance band around its leader without engaging enemies: too far and it
 * moves in, too close and it backs off, and within tolerance of optimalDistance the running move
 * is stopped. Nothing happens while no leader is set.
 */
using UnityEngine;

public class StandbyState : IWolfState
{
    private Coroutine moveCoroutine;
    public void EnterState(WolfBehaviour wolf)
    {
        wolf.StopAllCoroutines();
    }

    public void UpdateState(WolfBehaviour wolf)
    {
        if (wolf.FollowLeaderObject == null) return;
        float distanceToLeader = Vector3.Distance(wolf.transform.position, wolf.FollowLeaderObject.position);    
        // The moveCoroutine == null checks keep at most one move running at a time.
        if (distanceToLeader > wolf.maxDistance && moveCoroutine == null) {
            moveCoroutine = wolf.MoveTowardsTarget(wolf.FollowLeaderObject, wolf.optimalDistance);
        } else if (distanceToLeader < wolf.minDistance && moveCoroutine == null) {
            moveCoroutine = wolf.MoveAwayFromTarget(wolf.FollowLeaderObject, wolf.optimalDistance);
        } else if (distanceToLeader >= wolf.optimalDistance - wolf.tolerance && distanceToLeader <= wolf.optimalDistance + wolf.tolerance && moveCoroutine != null) {
            wolf.StopCoroutine(moveCoroutine);
            moveCoroutine = null;
            wolf.animator.SetBool("Move", false);
        }     
    }

    public void ExitState(WolfBehaviour wolf)
    {
        if (moveCoroutine != null) {
            wolf.StopCoroutine(moveCoroutine);
            moveCoroutine = null;
        }
    }       
}
