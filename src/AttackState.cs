/*
 * Drives one pounce of a wolf at a fixed target within the WolfBehaviour state machine. Entering
 * starts a Pounce coroutine on the wolf, which moves it in a straight line toward where the target
 * stood at launch and, once the pounce time has passed, hands over to CooldownState. UpdateState
 * switches to cooldown early only if the target is gone or inactive, so distance changes never cut
 * a pounce short. ExitState undoes entry: it stops the wolf's coroutines, disables its collider,
 * resets the attack timer and clears the Attack animation flag.
 */
using System.Collections;
using UnityEngine;

public class AttackState : IWolfState
{
    /// <summary>
    /// Fixed at construction; a null target makes EnterState start no pounce and leaves attacking
    /// false.
    /// </summary>
    private Transform target;
    private bool attacking;
    private bool pounceStarted;
    private float pounceSpeed;
    private float pounceTime;

    public AttackState(Transform target, float pounceSpeed, float pounceTime)
    {
        this.target = target;
        this.pounceSpeed = pounceSpeed;
        this.pounceTime = pounceTime;
    }
    
    public bool IsAttacking
    {
        get { return attacking; }
    }

    /// <summary>
    /// Stops all of the wolf's coroutines first, so a movement coroutine left from the previous
    /// state cannot fight the pounce for the transform. The collider is switched on only for the
    /// pounce and switched off again in ExitState.
    /// </summary>
    public void EnterState(WolfBehaviour wolf)
    {
        wolf.StopAllCoroutines();
        attacking = false;
        pounceStarted = false;
        
        if (target != null)
        {
            attacking = true;
            pounceStarted = true;
            wolf.animator.SetBool("Attack", true);
            wolf.GetComponent<Collider2D>().enabled = true;
            wolf.StartCoroutine(Pounce(wolf));
        }
    }
    
    public Transform GetTarget() 
    {
        return target;
    }

    public void UpdateState(WolfBehaviour wolf)
    {
        // Only transition if target is lost or destroyed, don't interrupt pounce for normal distance changes
        if (target == null || !target.gameObject.activeInHierarchy)
        {
            wolf.StopAllCoroutines();
            attacking = false;
            wolf.ChangeState(new CooldownState());
            return;
        }
    }

    public void ExitState(WolfBehaviour wolf)
    {
        attacking = false;
        pounceStarted = false;
        wolf.StopAllCoroutines();
        wolf.GetComponent<Collider2D>().enabled = false;
        wolf.ResetAttackTimer();
        wolf.animator.SetBool("Attack", false);
    }


    private IEnumerator Pounce(WolfBehaviour wolf)
    {
        float startTime = Time.time;
        Vector3 startPosition = wolf.transform.position;
        // The direction is taken once, so the pounce aims at where the target was at launch and
        // does not track it afterwards.
        Vector3 directionToTarget = (target.position - startPosition).normalized;
        
        // Calculate pounce speed using stored configurable values
        float desiredPounceDistance = pounceSpeed * pounceTime;
        
        // Calculate clamped pounce distance using helper method
        float clampedPounceDistance = wolf.GetClampedDistanceAlongRay(startPosition, directionToTarget, desiredPounceDistance);
        
        Vector3 finalPosition = startPosition + (directionToTarget * clampedPounceDistance);

        // Lerp quickly along the ray
        while (Time.time < startTime + pounceTime)
        {
            if (target == null)
            {
                attacking = false;
                yield break;
            }
            
            float elapsedTime = Time.time - startTime;
            float progress = elapsedTime / pounceTime;
            wolf.transform.position = Vector3.Lerp(startPosition, finalPosition, progress);
            
            yield return null;
        }
        
        // Transition to cooldown after pounce ends only if still in AttackState
        if (wolf.GetCurrentStateName() == "AttackState")
        {
            attacking = false;
            Debug.Log($"Pounce completed - Transitioning to CooldownState. Pounce time: {pounceTime}");
            wolf.ChangeState(new CooldownState());
        }
    }
}
