using System.Collections;
using UnityEngine;

/// <summary>
/// Enemy that pounces at the player's position when in range, then rests before normal movement
/// resumes.
/// </summary>
public class Dog : EnemyMovement
{
    [Header("Dog Settings")]
    [SerializeField] private float detectionRange = 5f;
    [SerializeField] private float dashSpeed = 15f; // Fast charge speed
    [SerializeField] private float dashDuration = 1.5f; // How long the dash lasts
    [SerializeField] private float restAfterDashDuration = 1f; // Rest before moving again
    [SerializeField] private float dashCooldown = 3f; // Cooldown before next dash
    [SerializeField] private GameObject animatorChildObject; // Assign the child object containing the animator in the inspector

    private bool isDashing = false;
    private bool isResting = false;
    private float dashCooldownTimer = 0f;

    protected override void Start()
    {
        base.Start();
        // Get the Animator component from the assigned child object
        if (animatorChildObject != null)
        {
            Animator childAnimator = animatorChildObject.GetComponent<Animator>();
            if (childAnimator != null)
            {
                // Lets Pounce drive the child's animator instead of the base one.
                animator = childAnimator;
            }
            else
            {
                Debug.LogWarning("Animator not found on child object " + animatorChildObject.name + ". Using base class animator.");
            }
        }
    }

    protected override void Update()
    {
        // Avoid starting to dash/knockback during those states
        if (!isDashing && !isResting && knockbackDuration <= 0f)
        {
            // The cooldown only counts down while walking, not during dash, rest or knockback.
            dashCooldownTimer -= Time.deltaTime;
            float distanceToPlayer = Vector2.Distance(transform.position, player.position);
            if (dashCooldownTimer <= 0f && distanceToPlayer <= detectionRange)
            {
                StartCoroutine(DashTowardsPlayer(player.position));
                // Skips the base Update this frame so it does not move too.
                return;
            }
        }
        // Dash and rest drive the dog themselves, so base movement waits until both end; a
        // knockback received meanwhile still plays out through the base Update.
        if ((isDashing || isResting) && knockbackDuration <= 0f)
            return;
        base.Update();
    }

    /// <summary>
    /// Aims at the player's position at the moment of launch, not a moving target.
    /// </summary>
    private IEnumerator DashTowardsPlayer(Vector3 playerPosition)
    {
        isDashing = true;
        animator?.SetBool("Pounce", true);

        Vector3 dashDirection = (playerPosition - transform.position).normalized;

        float elapsedTime = 0f;
        while (elapsedTime < dashDuration)
        {
            if (this == null)
                yield break;

            // Moves transform directly with no wall clamping, unlike normal movement.
            transform.position += dashDirection * dashSpeed * Time.deltaTime;
            elapsedTime += Time.deltaTime;
            yield return null; // Wait for the next frame
        }

        isDashing = false;
        isResting = true;
        animator?.SetBool("Pounce", false);
        yield return new WaitForSeconds(restAfterDashDuration);
        isResting = false;
        // Full cycle is dash + rest, then dashCooldown of walking before the next pounce.
        dashCooldownTimer = dashCooldown;
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, detectionRange);
    }
}
