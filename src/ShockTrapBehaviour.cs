/*
 * A thrown trap that spins and slides along its direction while its speed decays to zero. For
 * armingTime seconds its animator and collider are off, so it cannot react. On its first contact
 * with an enemy it spawns the trigger prefab, scaled by attack size, and destroys itself. Start
 * disables the components and starts the countdown that turns them back on, while Update moves the
 * trap independently of arming.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShockTrapBehaviour : MeleeWeaponBehaviour
{
    public GameObject shockTrapTriggerPrefab;
    private Animator animator;
    private Collider2D trapCollider;
    /// <summary>
    /// Speed lost per second, further multiplied by the projectile speed stat.
    /// </summary>
    public float decelerationRate = 10f; 
    public float armingTime = 2f;
    /// <summary>
    /// Guards against OnTriggerStay2D firing again for other overlapping enemies before Destroy
    /// takes effect at the end of the frame.
    /// </summary>
    private bool triggered;
    

    protected override void Start()
    {
        base.Start();
        animator = GetComponent<Animator>();
        trapCollider = GetComponent<Collider2D>();

        if (animator != null)
        {
            animator.enabled = false;
        }

        if (trapCollider != null)
        {
            trapCollider.enabled = false;
        }

        // With the collider off, no trigger callbacks reach OnTriggerStay2D until the countdown
        // finishes.
        StartCoroutine(ActivationCountdown(armingTime));
    }
    
    private void Update()
    {
        if (currentSpeed > 0)
        {
            // Example: speed 10, rate 10 and stat 1 bring the trap to rest after one second; Max
            // stops it going negative.
            currentSpeed -= decelerationRate * BaseStats.instance.CurrentProjectileSpeed * Time.deltaTime;
            currentSpeed = Mathf.Max(currentSpeed, 0);
        }
        
        // The spin is 100 degrees per second per unit of speed, so it stops once the trap comes to
        // rest.
        transform.Rotate(new Vector3(0, 0, currentSpeed * 100) * Time.deltaTime);
        transform.position += direction * currentSpeed * BaseStats.instance.CurrentProjectileSpeed * Time.deltaTime;
    }
    
    IEnumerator ActivationCountdown(float duration)
    {
        yield return new WaitForSeconds(duration);

        if (animator != null )
        {
            animator.enabled = true;
        }

        if (trapCollider != null)
        {
            trapCollider.enabled = true;
        }
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        //runs when the colider is triggered
        if (!triggered && (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy")))
        {
            triggered = true;
            
            GameObject triggerTrap = Instantiate(shockTrapTriggerPrefab, transform.position, Quaternion.identity); 
            float multiplier = BaseStats.instance.CurrentAttackSize;
            // Scaling starts from the prefab's scale, not the trap's, so the trap's own size
            // multiplier is not applied twice.
            Vector3 originalScale = shockTrapTriggerPrefab.transform.localScale;
            triggerTrap.transform.localScale = originalScale * multiplier;
            Destroy(gameObject); 
        }
    }

}
