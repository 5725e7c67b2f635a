using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grenade that arcs to its target, leaves an impact effect, throws rocks, and then hops on while
/// currentAmount lasts.
/// </summary>
public class GrenadeBehaviourE : ProjectileWeaponBehaviour
{
    public float timeToImpact = 2f;
    public float arcHeight = 3f;
    public GameObject grenadeImpactPrefab;

    // New variables for spawning grenade rocks
    public GameObject grenadeRockPrefab;
    public int rocksToSpawn = 3;
    public float rockSpreadRadius = 5f;

    /// <summary>
    /// Holds only the first target. Later hops pass their own target to the coroutine instead.
    /// </summary>
    private Vector3 targetPosition;

    protected override void Start()
    {
        // Don't call base.Start() - the projectile movement starts in Initialize with the target position
    }

    public void Initialize(Vector3 target)
    {
        targetPosition = target;
        StartCoroutine(MoveProjectileToTarget(targetPosition));

        Debug.Log($"Grenade initialized. Start: {transform.position}, Target: {targetPosition}");
    }

    /// <summary>
    /// Every landing creates one impact effect and one set of rocks.
    /// </summary>
    private IEnumerator MoveProjectileToTarget(Vector3 target)
    {
        float elapsedTime = 0;
        Vector3 startPosition = transform.position;

        while (elapsedTime < timeToImpact)
        {
            if (this == null || gameObject == null)
            {
                // Create an impact effect at the current position
                CreateImpactEffect(transform.position);
                yield break;
            }

            float t = elapsedTime / timeToImpact;
            Vector3 position = Vector3.Lerp(startPosition, target, t);

            // Create an arc
            float x = (t * 2) - 1;
            // Same parabola as GrenadeBehaviour: the grenade is arcHeight higher at mid-flight and
            // at ground level at both ends.
            position.y += arcHeight * (-Mathf.Pow(x, 2) + 1);

            transform.position = position;
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Create an impact effect at the target
        CreateImpactEffect(target);

        OnImpact(target);
    }

    private void CreateImpactEffect(Vector3 impactPosition)
    {
        // Instantiate the impact prefab
        GameObject impactObject = Instantiate(grenadeImpactPrefab, impactPosition, Quaternion.identity);

        // Adjust the impact scale based on BaseStats.CurrentAttackSize
        float attackSize = BaseStats.instance.CurrentAttackSize;
        Vector3 originalScale = grenadeImpactPrefab.transform.localScale;
        impactObject.transform.localScale = originalScale * attackSize;

        Debug.Log($"Impact effect created at {impactPosition}");
    }

    private void OnImpact(Vector3 impactPosition)
    {
        // Spawn grenade rocks around the impact site
        SpawnGrenadeRocks(impactPosition);

        // Play the weapon sound if available
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f, true);
        }

        // Decrement bullet count and check if we should continue spawning
        currentAmount--;
        // Each impact costs one from currentAmount. The last one destroys the grenade.
        if (currentAmount > 0)
        {
            // Calculate a random offset within a unit circle
            Vector3 randomDirection = Random.insideUnitCircle.normalized;
            float offsetRadius = Random.Range(1f, 3f);
            // The random direction goes into X and Z, so the Y part of the circle is lost. In this
            // 2D view, the next target moves only sideways by up to 3 units.
            Vector3 newTargetPosition = impactPosition + new Vector3(randomDirection.x, 0, randomDirection.y) * offsetRadius;

            // Send the grenade on to the new target
            StartCoroutine(MoveProjectileToTarget(newTargetPosition));

            Debug.Log($"Spawning additional grenade. Target: {newTargetPosition}");
        }
        else
        {
            Debug.Log("All grenades expended. Destroying grenade object.");
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Rocks all start at the impact point. A prefab without GrenadeRockBehaviour spawns a rock
    /// that never moves.
    /// </summary>
    private void SpawnGrenadeRocks(Vector3 spawnPosition)
    {
        for (int i = 0; i < rocksToSpawn; i++)
        {
            // Generate a random target position within the spread radius
            Vector3 randomTarget = GetRandomTargetPosition(spawnPosition);

            // Instantiate the rock prefab and get its GrenadeRockBehaviour
            GameObject rockObject = Instantiate(grenadeRockPrefab, spawnPosition, Quaternion.identity);
            GrenadeRockBehaviour rockBehaviour = rockObject.GetComponent<GrenadeRockBehaviour>();

            if (rockBehaviour != null)
            {
                rockBehaviour.Initialize(spawnPosition, randomTarget);
                Debug.Log($"Spawned rock {i + 1}/{rocksToSpawn}. Target: {randomTarget}");
            }
            else
            {
                Debug.LogError($"GrenadeRockBehaviour component not found on the prefab!");
            }
        }
    }


    /// <summary>
    /// X spread comes from a circle of radius rockSpreadRadius. Y is drawn on its own from plus or
    /// minus that radius. With 5, the target lies within a 10 by 10 square around the centre.
    /// </summary>
    private Vector3 GetRandomTargetPosition(Vector3 center)
    {
        // Calculate a random x offset within the rockSpreadRadius
        Vector2 randomCircle = Random.insideUnitCircle * rockSpreadRadius;

        // Random vertical spread (y-axis)
        float verticalSpread = Random.Range(-rockSpreadRadius, rockSpreadRadius);

        // Return the new position
        return new Vector3(center.x + randomCircle.x, center.y + verticalSpread, center.z);
    }


}
