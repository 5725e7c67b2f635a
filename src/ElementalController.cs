/*
 * Keeps up to `amount` bouncing elementals alive, launched toward random nearby enemies. Each
 * frame it prunes destroyed entries from its list. When the cooldown has expired, the list is
 * below `amount` and IsEnemyInRange reports a target, Attack spawns the prefab scaled by the
 * attack-size multiplier, passes it a direction and the unscaled prefab scale, and resets the
 * cooldown. Disabling or destroying the controller destroys every elemental it spawned.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ElementalController : WeaponController
{
    /// <summary>
    /// Holds only this controller's spawns; destroyed entries compare equal to null under Unity's
    /// object equality, which the RemoveAll in Update relies on.
    /// </summary>
    private List<GameObject> spawnedElementals = new List<GameObject>();

    protected override void Start()
    {
        base.Start();

        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    protected override void Update()
    {
        base.Update();

        // Remove null entries from the list
        spawnedElementals.RemoveAll(elemental => elemental == null);

        if (currentCooldown <= 0f && spawnedElementals.Count < amount && IsEnemyInRange())
        {
            Attack();
        }
    }

    protected override void Attack()
    {
        // Repeats the count check so a direct call cannot exceed `amount`.
        if (spawnedElementals.Count >= amount)
            return;

        GameObject targetEnemy = GetRandomEnemyInRange(weaponData.Range);
        // With no enemy inside weaponData.Range nothing spawns and the cooldown is not reset, so
        // Update retries next frame.
        if (targetEnemy != null)
        {
            // Spawn a new Elemental projectile at the spawn point
            GameObject elemental = Instantiate(weaponData.Prefab, transform.position, Quaternion.identity);

            // Get the original scale
            Vector3 originalScale = weaponData.Prefab.transform.localScale;

            // Multiply the original scale by the AoE multiplier
            float scaleMultiplier = BaseStats.instance.CurrentAttackSize;
            elemental.transform.localScale = originalScale * scaleMultiplier;

            Vector2 direction = (targetEnemy.transform.position - elemental.transform.position).normalized;
            elemental.GetComponent<ElementalBehaviour>().DirectionChecker(direction);
            // The unscaled prefab scale is passed so the elemental's periodic resize multiplies
            // from the base size rather than from the already scaled one.
            elemental.GetComponent<ElementalBehaviour>().SetOriginalScale(originalScale);

            spawnedElementals.Add(elemental);

            ResetCooldown();
        }
    }

    private GameObject GetRandomEnemyInRange(float range)
    {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");

        List<GameObject> enemiesInRange = new List<GameObject>();

        foreach (GameObject enemy in airEnemies.Concat(groundEnemies))
        {
            // Vector2.Distance drops z, so range is measured in the XY plane.
            if (Vector2.Distance(transform.position, enemy.transform.position) <= range)
            {
                enemiesInRange.Add(enemy);
            }
        }

        if (enemiesInRange.Count > 0)
        {
            // The integer overload excludes its upper bound, so every index 0..Count-1 is
            // possible.
            int randomIndex = Random.Range(0, enemiesInRange.Count);
            return enemiesInRange[randomIndex];
        }

        return null;
    }

    private void OnDestroy()
    {
        // Only destroy the Elementals when the controller is destroyed
        DestroyAllElementals();
    }

    private void OnDisable()
    {
        // Destroy all Elementals when the game object is disabled
        DestroyAllElementals();
    }

    private void DestroyAllElementals()
    {
        foreach (GameObject elemental in spawnedElementals)
        {
            if (elemental != null)
            {
                Destroy(elemental);
            }
        }
        // Clearing makes a second call, such as OnDisable followed by OnDestroy, do nothing.
        spawnedElementals.Clear();
    }
}
