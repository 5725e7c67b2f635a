/*
 * Keeps at most one wolf from this controller. On any Update where no wolf exists, Attack
 * instantiates one at the controller, scaled by the attack size stat. The controller also serves
 * wolves a shared list of enemies found by tag, refreshed at most every half second. The wolf is
 * destroyed whenever the controller is disabled or destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class WolfController : WeaponController
{
    private GameObject spawnedWolf;
    
    private List<GameObject> cachedEnemies = new List<GameObject>();
    private float lastEnemyCacheTime = 0f;
    private float enemyCacheTime = 0.5f;
    
    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }
    
    protected override void Update()
    {
        base.Update();
        
        if (spawnedWolf != null && spawnedWolf.Equals(null))
        {
            spawnedWolf = null;
        }

        // A destroyed wolf compares equal to null through Unity's overloaded ==, so a replacement
        // spawns on the first Update after the destruction takes effect.
        if (spawnedWolf == null)
        {
            Attack();
        }
    }

    protected override void Attack()
    {
        // Guard so a direct call to Attack cannot create a second wolf.
        if (spawnedWolf != null) return;
        
        spawnedWolf = Instantiate(weaponData.Prefab, transform.position, Quaternion.identity); 

        // Scaling starts from the prefab's scale, so attack size is applied once.
        Vector3 originalScale = weaponData.Prefab.transform.localScale;
        float multiplier = BaseStats.instance.CurrentAttackSize;
        spawnedWolf.transform.localScale = originalScale * multiplier;
        ResetCooldown();
    }
    private void UpdateEnemyCache()
    {

        // With lastEnemyCacheTime starting at 0, calls made before Time.time reaches 0.5 return
        // the empty cache.
        if (Time.time - lastEnemyCacheTime < enemyCacheTime)
            return;

        lastEnemyCacheTime = Time.time;
        

        cachedEnemies.Clear();
        

        cachedEnemies.AddRange(GameObject.FindGameObjectsWithTag("AirEnemy"));
        cachedEnemies.AddRange(GameObject.FindGameObjectsWithTag("GroundEnemy"));
        

        // Drops any null entries from the two tag searches.
        cachedEnemies.RemoveAll(enemy => enemy == null);
    }

    /// <summary>
    /// Distance is measured from the controller's position, and the cache is refreshed first if it
    /// is stale.
    /// </summary>
    public List<GameObject> GetEnemiesInRange(float range)
    {
        UpdateEnemyCache();
        return cachedEnemies
            .Where(enemy => enemy != null && Vector2.Distance(transform.position, enemy.transform.position) <= range)
            .ToList();
    }

    public List<GameObject> GetAllEnemies()
    {
        UpdateEnemyCache();
        // Returns a copy, so callers cannot change the shared cache. Entries may still be
        // destroyed between refreshes, so callers skip nulls.
        return new List<GameObject>(cachedEnemies);
    }
    
    private void OnDestroy()
    {
        // DestroyAllWolves clears the field, so if both OnDisable and OnDestroy run, the second
        // call does nothing.
        DestroyAllWolves();
    }

    private void OnDisable()
    {
        DestroyAllWolves();
    }
    
    private void DestroyAllWolves()
    {
        if (spawnedWolf != null)
        {
            Destroy(spawnedWolf);
            spawnedWolf = null;
        }
    }
}
