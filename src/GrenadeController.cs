/*
 * Fires grenades at an enemy chosen at random within weapon range. Attack gathers air- and
 * ground-tagged enemies, keeps those within range and picks one at random. It then spawns the
 * weapon prefab at this transform and hands the target's current position to whichever grenade
 * component the prefab carries. If no enemy is in range, nothing is spawned. The first attack
 * skips the parent attack step, and later ones run it.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class GrenadeController : WeaponController
{
    private bool isFirstAttack = true;

    protected override void Start()
    {
        base.Start(); // Call the parent Start method

        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    protected override void Attack()
    {
        // Call the base Attack logic first for sound and cooldown reset
        if (!isFirstAttack)
        {
            base.Attack();
        }
        else
        {
            // The flag is only ever cleared, so every call after the first runs the parent attack.
            isFirstAttack = false; // Set flag to false after the first attack
        }

        Debug.Log("💣 GrenadeController initiating attack");

        // Find a random enemy within range
        GameObject targetEnemy = GetRandomEnemyInRange(weaponData.Range);
        // The target is fixed at the enemy's position at this moment; the grenade is not told
        // about later enemy movement.
        if (targetEnemy != null)
        {
            Debug.Log($"🎯 Target found: {targetEnemy.name} at position {targetEnemy.transform.position}");

            // Spawn the grenade at the weapon's position
            GameObject grenade = Instantiate(weaponData.Prefab, transform.position, Quaternion.identity);
            Debug.Log($"🧨 Grenade spawned at {grenade.transform.position}");

            // Set the grenade's initial direction/target
            GrenadeBehaviour grenadeBehaviour = grenade.GetComponent<GrenadeBehaviour>();
            // GrenadeBehaviour is tried first, so if the prefab carries both components, only that
            // one is initialized.
            if (grenadeBehaviour != null)
            {
                grenadeBehaviour.Initialize(targetEnemy.transform.position); // Pass the target position
                Debug.Log($"✅ GrenadeBehaviour initialized with target position: {targetEnemy.transform.position}");
            }
            else
            {
                // Try GrenadeBehaviourE if the standard behavior wasn't found
                GrenadeBehaviourE grenadeBehaviourE = grenade.GetComponent<GrenadeBehaviourE>();
                if (grenadeBehaviourE != null)
                {
                    grenadeBehaviourE.Initialize(targetEnemy.transform.position);
                    Debug.Log($"✅ GrenadeBehaviourE initialized with target position: {targetEnemy.transform.position}");
                }
                else
                {
                    // The spawned object stays in the scene, and no flight is started for it.
                    Debug.LogError("❌ Neither GrenadeBehaviour nor GrenadeBehaviourE component found on spawned prefab!");
                }
            }
        }
        else
        {
            Debug.Log("⚠️ No valid target found within range");
        }
    }

    GameObject GetRandomEnemyInRange(float range)
    {
        Debug.Log($"🔍 Searching for enemies within range: {range}");

        // Enemies are looked up by tag on every call, so only active objects with exactly these
        // tags are candidates.
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");

        Debug.Log($"Found {airEnemies.Length} air enemies and {groundEnemies.Length} ground enemies");

        var allEnemies = airEnemies.Concat(groundEnemies);
        List<GameObject> nearbyEnemies = new List<GameObject>();

        foreach (GameObject enemy in allEnemies)
        {
            // Vector2.Distance drops z, so range is measured in the x-y plane only.
            float distanceToEnemy = Vector2.Distance(transform.position, enemy.transform.position);
            // The check is inclusive: an enemy at exactly the range distance qualifies.
            if (distanceToEnemy <= range)
            {
                nearbyEnemies.Add(enemy);
                Debug.Log($"👁️ Valid target found: {enemy.name} at distance {distanceToEnemy}");
            }
        }

        Debug.Log($"Total valid targets: {nearbyEnemies.Count}");

        // Select a random enemy from the valid targets
        if (nearbyEnemies.Count > 0)
        {
            // The integer overload excludes its upper bound, so with 3 targets the index is 0, 1
            // or 2.
            int randomIndex = Random.Range(0, nearbyEnemies.Count);
            GameObject selectedTarget = nearbyEnemies[randomIndex];
            Debug.Log($"🎲 Randomly selected target: {selectedTarget.name}");
            return selectedTarget;
        }

        Debug.Log("❌ No valid targets found within range");
        // Attack handles null by logging and spawning nothing.
        return null;
    }
}
