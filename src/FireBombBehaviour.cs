/*
 * A homing bomb. Initialize aims it with a randomly deviated launch direction; Update flies it
 * straight for initialFlightTime, then steers it toward the target while accelerating to maxSpeed.
 * It explodes once a frame's step carries it to or past the target. The explosion is spawned
 * scaled by the global attack-size multiplier, and then the bomb destroys itself.
 */
using UnityEngine;

public class FireBombBehaviour : MonoBehaviour
{
    public float initialSpeed = 10f;
    public float maxSpeed = 15f;         // Cap the speed at 15
    public float acceleration = 5f;      // Increase speed over time
    public float initialFlightTime = 0.5f;
    public float homingStrength = 5f;

    public GameObject explosionPrefab;   // Assign via inspector

    private Vector3 targetPosition;
    private float damage;
    private Vector3 velocity;
    private float currentSpeed;
    private float flightTimer;
    private Vector3 previousPosition;    // For precise target passing

    public void Initialize(Vector3 target, float dmg)
    {
        targetPosition = target;
        damage = dmg;

        // Add random deviation to the initial direction
        Vector3 directionToTarget = (targetPosition - transform.position).normalized;
        // Crossing with the Z axis gives the in-plane perpendicular to the target direction.
        Vector3 sideDirection = Vector3.Cross(directionToTarget, Vector3.forward).normalized;
        // Angles from 90 to 270 degrees have a non-positive cosine, so the launch heads sideways
        // or away from the target: 180 is straight away, 90 or 270 purely sideways.
        float randomAngle = Random.Range(90f, 270f) * Mathf.Deg2Rad;
        Vector3 deviatedDirection = (Mathf.Cos(randomAngle) * directionToTarget + Mathf.Sin(randomAngle) * sideDirection).normalized;

        velocity = deviatedDirection * initialSpeed;

        currentSpeed = initialSpeed;
        flightTimer = 0f;
        previousPosition = transform.position;
    }


    private void Update()
    {
        flightTimer += Time.deltaTime;

        Vector3 directionToTarget = targetPosition - transform.position;

        if (flightTimer < initialFlightTime)
        {
            // Move in initial direction
            transform.position += velocity * Time.deltaTime;
        }
        else
        {
            Vector3 desiredDirection = directionToTarget.normalized;
            // Blends the unit heading toward the target by homingStrength * deltaTime each frame,
            // then applies currentSpeed.
            velocity = Vector3.Lerp(velocity.normalized, desiredDirection, homingStrength * Time.deltaTime) * currentSpeed;

            // E.g. acceleration 5 takes speed from 10 to the 15 cap after one second of homing.
            currentSpeed = Mathf.Min(currentSpeed + acceleration * Time.deltaTime, maxSpeed);

            transform.position += velocity * Time.deltaTime;
        }

        if (HasPassedThroughTarget())
        {
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs
            // after the explosion.
            Explode();
        }

        if (velocity != Vector3.zero)
        {
            transform.right = velocity.normalized;
        }

        // Saved after the move so the next pass-through check compares against this frame's end
        // position.
        previousPosition = transform.position;
    }

    private bool HasPassedThroughTarget()
    {
        Vector3 previousToTarget = targetPosition - previousPosition;
        Vector3 currentToTarget = targetPosition - transform.position;
        // A dot product at or below zero means the vectors from the previous and current positions
        // to the target are at least 90 degrees apart, as when this frame's step reached or
        // crossed the target.
        return (Vector3.Dot(previousToTarget, currentToTarget) <= 0f);
    }

    private void Explode()
    {
        if (explosionPrefab != null)
        {
            GameObject explosion = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
            float scaleMultiplier = BaseStats.instance.CurrentAttackSize;
            Vector3 originalScale = explosionPrefab.transform.localScale;
            explosion.transform.localScale = originalScale * scaleMultiplier;
        }
        else
        {
            Debug.LogWarning("Explosion prefab is not assigned to FireBombBehaviour!");
        }

        Destroy(gameObject);
    }
}
