/*
 * Rock that flies on a parabolic arc from a start point to a target over a randomized time, then
 * plays a sound, spawns an explosion scaled by attack size and destroys itself. Nothing moves
 * until Initialize supplies both points and starts the flight coroutine.
 */
using System.Collections;
using UnityEngine;

public class GrenadeRockBehaviour : ProjectileWeaponBehaviour
{
    [Header("Visuals & Effects")]
    public GameObject explosionPrefab;
    public GameObject rockVisualPrefab; // Assign your rock prefab here

    [Header("Movement Settings")]
    public float baseTimeToImpact = 2f;
    public float timeToImpactVariation = 0.3f;
    public float arcHeight = 3f;

    private Vector3 startPosition;
    private Vector3 targetPosition;

    public void Initialize(Vector3 start, Vector3 target)
    {
        startPosition = start;
        targetPosition = target;

        // Randomize time to impact
        float timeToImpact = GetRandomizedTimeToImpact();

        // Start movement coroutine
        StartCoroutine(MoveRockToTarget(timeToImpact));
    }

    private float GetRandomizedTimeToImpact()
    {
        // Example: base 2 with variation 0.3 gives a flight time between 1.7 and 2.3 seconds.
        return baseTimeToImpact + Random.Range(-timeToImpactVariation, timeToImpactVariation);
    }

    private IEnumerator MoveRockToTarget(float timeToImpact)
    {
        float elapsedTime = 0;

        // Time advances by frame delta, so t stays below 1 inside the loop and the last drawn
        // frame can stop short of the target.
        while (elapsedTime < timeToImpact)
        {
            float t = elapsedTime / timeToImpact;
            Vector3 position = Vector3.Lerp(startPosition, targetPosition, t);

            // Create an arc
            float x = (t * 2) - 1;
            // x runs from -1 to 1, so the lift is 0 at both ends and peaks at arcHeight when t is
            // 0.5.
            position.y += arcHeight * (-Mathf.Pow(x, 2) + 1);

            transform.position = position;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure the rock lands exactly at the target position
        transform.position = targetPosition;

        Explode(targetPosition);
    }

    private void Explode(Vector3 position)
    {
        if (weaponSound != null)
            {
                SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.6f, true);
            }

        GameObject explosion = Instantiate(explosionPrefab, position, Quaternion.identity);

        //adjust the explosion size based on BaseStats.CurrentAttackSize
        float attackSize = BaseStats.instance.CurrentAttackSize;
        // Scale is taken from the prefab, not the spawned instance, so each explosion is sized
        // from the same base.
        Vector3 originalScale = explosionPrefab.transform.localScale;
        explosion.transform.localScale = originalScale * attackSize;

        Destroy(gameObject); // Destroy the rock after explosion
    }
}
