using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grenade that flies in an arc to a target, explodes, then hops to random nearby points until
/// currentAmount runs out.
/// </summary>
public class GrenadeBehaviour : ProjectileWeaponBehaviour
{
    public float timeToImpact = 2f;
    public float arcHeight = 3f;
    public GameObject grenadeImpactPrefab;

    protected override void Start()
    {
        // Don't call base.Start() - the projectile movement starts in Initialize with the target position
    }

    /// <summary>
    /// This is the only thing that starts the grenade moving. A grenade that is never initialized
    /// stays where it spawned.
    /// </summary>
    public void Initialize(Vector3 targetPosition)
    {
        StartCoroutine(MoveProjectileToTarget(targetPosition));
    }

    private IEnumerator MoveProjectileToTarget(Vector3 targetPosition)
    {
        float elapsedTime = 0;
        Vector3 startPosition = transform.position;

        while (elapsedTime < timeToImpact)
        {
            // Check if this or the GameObject is destroyed
            if (gameObject == null)
            {
                yield break; // Exit if object is destroyed
            }

            // Example with the default 2 second flight: after 1 second, t is 0.5.
            float t = elapsedTime / timeToImpact;
            Vector3 position = Vector3.Lerp(startPosition, targetPosition, t);

            // Create an arc
            float x = (t * 2) - 1;
            // Parabola: x goes from -1 to 1, so the extra height is 0 at both ends and arcHeight
            // at the midpoint.
            position.y += arcHeight * (-Mathf.Pow(x, 2) + 1);

            transform.position = position;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Check again before final impact
        if (gameObject != null)
        {
            transform.position = targetPosition;
            // Each impact lowers currentAmount by one, so the number of explosions equals the
            // starting currentAmount, counting at least one.
            OnImpact(targetPosition);
        }
    }

    private void OnImpact(Vector3 impactPosition)
    {
        // Spawn the impact prefab at the position
        GameObject impactObject = Instantiate(grenadeImpactPrefab, impactPosition, Quaternion.identity);

        // Adjust the impact scale based on BaseStats.CurrentAttackSize
        float attackSize = BaseStats.instance.CurrentAttackSize;
        Vector3 originalScale = grenadeImpactPrefab.transform.localScale;
        impactObject.transform.localScale = originalScale * attackSize;

        // Play the weapon sound if available
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f, true);
        }

        // Decrement bullet count and check if we should continue spawning
        currentAmount--;

        if (currentAmount > 0)
        {
            // Calculate a random offset within a unit circle
            Vector3 randomDirection = (Vector3)Random.insideUnitCircle.normalized; // Get a random direction
            // The next hop lands 1 to 3 units away in a random direction on the XY plane.
            float offsetRadius = Random.Range(1f, 3f); // Random offset distance between 1 and 3
            Vector3 newTargetPosition = impactPosition + randomDirection * offsetRadius;

            // Send the grenade on to the new target
            StartCoroutine(MoveProjectileToTarget(newTargetPosition));
        }
        else
        {
            // Destroy the grenade after the last impact
            Destroy(this.gameObject); // 'this.gameObject' refers to the current instance of GrenadeBehaviour
        }
    }
}
