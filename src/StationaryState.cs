/*
 * Default wolf state: it idles, looks for enemies each frame and, when any are found, hands a
 * randomly chosen one to StalkState. With no enemies it keeps the wolf near its leader using the
 * same minDistance and maxDistance band as StandbyState, but runs its own movement coroutines that
 * steer around blocked directions through CanMove and FindAlternativeDirection. The moveCoroutine
 * field is shared by UpdateState, ExitState and the two coroutines, which null it themselves when
 * they finish so a new move can start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StationaryState : IWolfState
{
    private Coroutine moveCoroutine;

    public void EnterState(WolfBehaviour wolf)
    {
        // Clearing the reference after stopping all coroutines matters because a stopped coroutine
        // never reaches its own line that nulls moveCoroutine, and a stale reference would block
        // every later move.
        wolf.StopAllCoroutines();
        moveCoroutine = null;
        
        // Reset to idle animation-----------------------------------
        if (wolf.animator != null)
        {
            wolf.animator.SetBool("Idle", true);
            wolf.animator.SetBool("Move", false);
            wolf.animator.SetBool("Attack", false);
        }
    }

    public void UpdateState(WolfBehaviour wolf)
    {
        // Cooldown prevents leaving stationary state
        if (wolf.GetCurrentStateName() == "CooldownState")
        {
            return;
        }
        
        // Check for enemies and engage with randomization
        var enemies = wolf.DetectEnemiesForStationary();
        if (enemies.Count > 0 )
        {
            // Apply synchronization prevention
            float timeSinceLastStateChange = Time.time - wolf.GetLastStateChangeTime();
            // The random wait of up to 0.1 seconds after the last state change gives wolves that
            // changed state together different moments to engage; a fresh random value is drawn
            // every frame.
            float minTimeBeforeEngaging = Random.Range(0f, 0.1f); // Randomized sync prevention
            if (timeSinceLastStateChange < minTimeBeforeEngaging)
            {
                return; // Too soon to engage, prevent synchronization
            }
            
            // Pick a random target
            int randomIndex = Random.Range(0, enemies.Count);
            Transform target = enemies[randomIndex];
            
            wolf.ChangeState(new StalkState(target));
            return;
        }
        
        // No enemies in range - handle follow behavior
        if (wolf.FollowLeaderObject == null) return;
        
        // Regular follow behavior
        float distanceToLeader = Vector3.Distance(wolf.transform.position, wolf.FollowLeaderObject.position);    
        
        // Use same distance checks as StandbyState
        if (distanceToLeader < wolf.minDistance && moveCoroutine == null)
        {
            moveCoroutine = wolf.StartCoroutine(MoveAwayUntilOptimal(wolf));
        }
        else if (distanceToLeader > wolf.maxDistance && moveCoroutine == null)
        {
            moveCoroutine = wolf.StartCoroutine(MoveTowardsUntilOptimal(wolf));
        }
        else if (distanceToLeader >= wolf.optimalDistance - wolf.tolerance && 
                 distanceToLeader <= wolf.optimalDistance + wolf.tolerance && 
                 moveCoroutine != null)
        {
            // Stops a move as soon as the band is reached between frames, ahead of the coroutine's
            // own loop check.
            wolf.StopCoroutine(moveCoroutine);
            moveCoroutine = null;
            if (wolf.animator != null)
            {
                wolf.animator.SetBool("Move", false);
            }
        }
    }

    public void ExitState(WolfBehaviour wolf)
    {
        if (moveCoroutine != null)
        {
            wolf.StopCoroutine(moveCoroutine);
            moveCoroutine = null;
        }     
        // Clear idle animation when leaving state
        if (wolf.animator != null)
        {
            wolf.animator.SetBool("Idle", false);
        }
    }
    
    private IEnumerator MoveAwayUntilOptimal(WolfBehaviour wolf)
    {
        if (wolf.animator != null)
        {
            wolf.animator.SetBool("Move", true);
        }
        
        // Loops until the wolf is at least optimalDistance - tolerance away; when both the direct
        // and alternative directions are blocked it stays put that frame and tries again on the
        // next.
        while (Vector3.Distance(wolf.transform.position, wolf.FollowLeaderObject.position) < wolf.optimalDistance - wolf.tolerance)
        {
            Vector3 directionAwayFromLeader = (wolf.transform.position - wolf.FollowLeaderObject.position).normalized;
            Vector2 direction2D = new Vector2(directionAwayFromLeader.x, directionAwayFromLeader.y);
            
            if (wolf.CanMove(direction2D))
            {
                // Time.deltaTime makes the step independent of frame rate: speed 5 at 60 frames
                // per second moves about 0.083 units a frame.
                wolf.transform.position += directionAwayFromLeader * wolf.GetScaledMoveSpeed() * Time.deltaTime;
            }
            else
            {
                Vector2 alternativeDirection = wolf.FindAlternativeDirection(direction2D);
                if (alternativeDirection != Vector2.zero)
                {
                    // The alternative direction is 2D, so it is lifted to a Vector3 with zero z
                    // before moving.
                    wolf.transform.position += new Vector3(alternativeDirection.x, alternativeDirection.y, 0f) * wolf.GetScaledMoveSpeed() * Time.deltaTime;
                }
            }
            
            yield return null;
        }
        
        if (wolf.animator != null)
        {
            wolf.animator.SetBool("Move", false);
        }
        moveCoroutine = null; // Clear reference since coroutine completed
    }
    
    private IEnumerator MoveTowardsUntilOptimal(WolfBehaviour wolf)
    {
        if (wolf.animator != null)
        {
            wolf.animator.SetBool("Move", true);
        }
        
        // Mirror of MoveAwayUntilOptimal: loops until the wolf is within optimalDistance +
        // tolerance of the leader.
        while (Vector3.Distance(wolf.transform.position, wolf.FollowLeaderObject.position) > wolf.optimalDistance + wolf.tolerance)
        {
            Vector3 directionTowardsLeader = (wolf.FollowLeaderObject.position - wolf.transform.position).normalized;
            Vector2 direction2D = new Vector2(directionTowardsLeader.x, directionTowardsLeader.y);
            
            if (wolf.CanMove(direction2D))
            {
                wolf.transform.position += directionTowardsLeader * wolf.GetScaledMoveSpeed() * Time.deltaTime;
            }
            else
            {
                Vector2 alternativeDirection = wolf.FindAlternativeDirection(direction2D);
                if (alternativeDirection != Vector2.zero)
                {
                    wolf.transform.position += new Vector3(alternativeDirection.x, alternativeDirection.y, 0f) * wolf.GetScaledMoveSpeed() * Time.deltaTime;
                }
            }
            
            yield return null;
        }
        
        if (wolf.animator != null)
        {
            wolf.animator.SetBool("Move", false);
        }
        moveCoroutine = null; // Clear reference since coroutine completed
    }
}
