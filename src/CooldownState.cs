/*
 * Holds the wolf idle for a scaled attack cooldown, then hands it to StationaryState. EnterState
 * records the start time and reads the duration once from the wolf, and both UpdateState and
 * GetRemainingCooldown measure elapsed time against those two fields.
 */
using UnityEngine;

public class CooldownState : IWolfState
{
    private float cooldownStartTime;
    private float cooldownDuration;

    public void EnterState(WolfBehaviour wolf)
    {
        // Stopping coroutines here ends any movement or pounce still running from the previous
        // state.
        wolf.StopAllCoroutines();
        
        // Reset animations
        if (wolf.animator != null)
        {
            wolf.animator.SetBool("Move", false);
            wolf.animator.SetBool("Attack", false);
            wolf.animator.SetBool("Idle", true);
        }
        
        // Start cooldown timer
        cooldownStartTime = Time.time;
        cooldownDuration = wolf.GetScaledAttackCooldown();
        
        Debug.Log($"CooldownState entered at {cooldownStartTime} - Duration: {cooldownDuration} seconds (scaled from base: {wolf.attackCooldown})");
    }

    public void UpdateState(WolfBehaviour wolf)
    {
        // Check if cooldown has actually completed using real cooldown time
        float elapsedTime = Time.time - cooldownStartTime;
        // For example, entering at time 10 with a 2-second duration switches state on the first
        // update at or after time 12.
        if (elapsedTime >= cooldownDuration)
        {
            Debug.Log($"CooldownState completed - Elapsed: {elapsedTime:F2} / {cooldownDuration:F2}");
            wolf.ChangeState(new StationaryState());
        }
    }
    
    public float GetRemainingCooldown()
    {
        float elapsedTime = Time.time - cooldownStartTime;
        // Clamped at zero so callers never get a negative remainder after the cooldown has passed.
        return Mathf.Max(0f, cooldownDuration - elapsedTime);
    }
    
    public float GetCooldownDuration()
    {
        return cooldownDuration;
    }

    public void ExitState(WolfBehaviour wolf)
    {
        // Clear idle animation before leaving cooldown
        if (wolf.animator != null)
        {
            wolf.animator.SetBool("Idle", false);
        }
    }
}
