using System.Collections;
using UnityEngine;
using System.Linq;

/// <summary>
/// Fires volleys of `amount` bombs, fireDelay apart, at one enemy position picked at the start of
/// each volley.
/// </summary>
public class FireBombController : WeaponController
{
    [Header("FireBomb Specific")]
    public GameObject fireBombPrefab;      // Assign FireBomb prefab
    public float landingDeviation = 2f;    // Random explosion area

    private bool isBarrageInProgress;
    private Vector3 currentTargetPosition; // Store the target position for the current barrage

    protected override void Start()
    {
        base.Start();
        Debug.Log($"FireBombController initialized. Amount: {amount}, FireDelay: {fireDelay}");
    }

    protected override void Update()
    {
        // Handle cooldown
        if (currentCooldown > 0)
        {
            // Cooldown starts only after the last bomb of a volley, so volley length adds to the
            // time between volleys.
            currentCooldown -= Time.deltaTime;
            return;
        }

        // Only start barrage if enemy is in range
        if (IsEnemyInRange())
        {
            Attack();
        }
    }

    protected override void Attack()
    {
        Debug.Log($"FireBombController Attack method called");

        // If already firing, don't start a new barrage
        if (isBarrageInProgress)
        {
            Debug.Log($"Barrage already in progress, skipping");
            return;
        }

        Debug.Log("Starting FireBarrage coroutine");
        StartCoroutine(FireBarrage());
    }

    private IEnumerator FireBarrage()
    {
        isBarrageInProgress = true;
        Debug.Log($"Beginning barrage. Amount: {amount}");

        // Get target position once at the start of the barrage
        currentTargetPosition = FindTargetPosition();
        Debug.Log($"Selected target position for entire barrage: {currentTargetPosition}");

        // Vector3.zero marks that no enemy exists, so an enemy standing exactly at the origin is
        // never targeted.
        if (currentTargetPosition != Vector3.zero)
        {
            // Fire multiple bombs at the same target
            for (int i = 0; i < amount; i++)
            {
                LaunchFireBomb(currentTargetPosition);  // Pass target to maintain same position
                yield return new WaitForSeconds(fireDelay);
            }
        }
        else
        {
            Debug.Log("No valid target found for this barrage");
        }

        isBarrageInProgress = false;
        ResetCooldown();
        Debug.Log("Barrage completed, cooldown reset");
    }

    private Vector3 FindTargetPosition()
    {
        // Find all enemies within range
        Collider2D[] enemies = Physics2D.OverlapCircleAll(transform.position, weaponRange, enemyLayerMask);
        Debug.Log($"Found {enemies.Length} enemies within range");

        if (enemies.Length > 0)
        {
            // Select a random enemy within range
            Transform randomEnemy = enemies[Random.Range(0, enemies.Length)].transform;
            // Any collider on enemyLayerMask counts, whatever its tag.
            return randomEnemy.position;
        }

        // If no enemies in range, find the closest one
        Debug.Log("No nearby enemies, searching for closest enemy");
        // Falls back to the nearest tagged enemy anywhere in the scene, even one outside
        // weaponRange.
        return FindClosestEnemyPosition();
    }

    private Vector3 FindClosestEnemyPosition()
    {
        // Get all enemies with the AirEnemy or GroundEnemy tag
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("AirEnemy")
            .Concat(GameObject.FindGameObjectsWithTag("GroundEnemy"))
            .ToArray();
        Debug.Log($"Total enemies found: {enemies.Length}");

        // Find the closest enemy based on distance
        GameObject closestEnemy = enemies.OrderBy(enemy =>
            Vector3.Distance(transform.position, enemy.transform.position))
            .FirstOrDefault();

        if (closestEnemy != null)
        {
            Debug.Log($"Closest enemy found: {closestEnemy.name}");
            return closestEnemy.transform.position;
        }

        Debug.Log("No enemies found in the scene");
        return Vector3.zero;
    }

    private void LaunchFireBomb(Vector3 targetPosition)
    {
        if (fireBombPrefab == null)
        {
            Debug.LogError("FireBomb prefab is not assigned!");
            return;
        }

        // Add random deviation to landing position
        Vector3 randomOffset = Random.insideUnitSphere * landingDeviation;
        Vector3 deviatedTarget = targetPosition + randomOffset;
        // insideUnitSphere also offsets z, so z is flattened to keep the bomb on the 2D plane.
        deviatedTarget.z = 0;

        GameObject bomb = Instantiate(fireBombPrefab, transform.position, Quaternion.identity);
        FireBombBehaviour fireBombBehaviour = bomb.GetComponent<FireBombBehaviour>();

        if (fireBombBehaviour != null)
        {
            // Pass the deviated target position to the bomb
            fireBombBehaviour.Initialize(deviatedTarget, weaponData.Damage);
            Debug.Log($"FireBomb launched to {deviatedTarget}");
        }
        else
        {
            Debug.LogError("FireBombBehaviour component not found on fireBombPrefab!");
        }
    }
}
