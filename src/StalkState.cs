/*
 * Closes in on a target until it is within the wolf's pounce range, then switches to AttackState
 * with the wolf's scaled pounce speed and time. One movement coroutine reference is kept, so an
 * approach is started once and stopped on exit; a lost or inactive target sends the wolf back to
 * StationaryState.
 */
using UnityEngine;

public class StalkState : IWolfState
{
    private Coroutine moveCoroutine;
    private Transform target;

    public StalkState(Transform target)
    {
        this.target = target;
    }

    public Transform GetTarget()
    {
        return target;
    }

    public void EnterState(WolfBehaviour wolf)
    {
        wolf.StopAllCoroutines();
        if (target != null)
        {
            // The first approach aims for optimalDistance; an approach started later from
            // UpdateState aims for pounceRange instead.
            moveCoroutine = wolf.MoveTowardsTarget(target, wolf.optimalDistance);
        }
    }

    public void UpdateState(WolfBehaviour wolf)
    {
        if (target == null || !target.gameObject.activeInHierarchy)
        {
            wolf.ChangeState(new StationaryState());
            return;
        }
        
        // CRITICAL: Don't do anything if we're attacking or in cooldown - just keep the state
        string currentState = wolf.GetCurrentStateName();
        if (currentState == "AttackState" || currentState == "CooldownState")
        {
            return;
        }

        float distance = Vector3.Distance(wolf.transform.position, target.position);

        if (distance <= wolf.pounceRange)
        {
            wolf.ChangeState(new AttackState(target, wolf.GetScaledPounceSpeed(), wolf.GetScaledPounceTime()));
        }
        else if (distance > wolf.pounceRange && moveCoroutine == null)
        {
            // Started only when no approach is recorded, so repeated frames do not stack approach
            // coroutines.
            moveCoroutine = wolf.MoveTowardsTarget(target, wolf.pounceRange);
        }
    }

    public void ExitState(WolfBehaviour wolf)
    {
        if (moveCoroutine != null)
        {
            wolf.StopCoroutine(moveCoroutine);
            moveCoroutine = null;
        }
    }
}
