/*
 * Fires a basic rolling sun at a random enemy that is within weaponRange and visible along a
 * raycast that walls and obstacles can block. When a target exists, Attack runs the base attack,
 * spawns the prefab at the controller, scales it by the attack size stat and points it at the
 * target. With no target, nothing happens.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RollingSunController : WeaponController
{
    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    protected override void Attack() {
        GameObject targetEnemy = GetRandomReachableEnemy();
        if (targetEnemy != null) {
            base.Attack();
            GameObject spawnedSun = Instantiate(weaponData.Prefab);
            spawnedSun.transform.position = transform.position;
            
            Vector3 originalScale = weaponData.Prefab.transform.localScale;
            float attackSize = BaseStats.instance.CurrentAttackSize;
            // Example: prefab scale 1 with attack size 1.3 gives 1.3, and the sun's Start later
            // records this as its full size.
            spawnedSun.transform.localScale = originalScale * attackSize;
            
            Vector2 directionToEnemy = (targetEnemy.transform.position - transform.position).normalized;
            spawnedSun.GetComponent<RollingSunBehaviour>().DirectionChecker(directionToEnemy);
        }
    }

    GameObject GetRandomReachableEnemy() {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        
        GameObject[] allEnemies = airEnemies.Concat(groundEnemies).ToArray();
        
        List<GameObject> reachableEnemies = new List<GameObject>();
        
        int layerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall", "Obstacle");
        
        foreach (GameObject enemy in allEnemies) {
            if (Vector2.Distance(transform.position, enemy.transform.position) > weaponRange)
                continue;
                
            Vector2 directionToEnemy = (enemy.transform.position - transform.position).normalized;
            RaycastHit2D hit = Physics2D.Raycast(transform.position, directionToEnemy, weaponRange, layerMask);
            
            // A candidate counts whenever the first collider hit carries an enemy tag, even if
            // that collider belongs to a different enemy standing in front.
            if (hit.collider != null) {
                if (hit.collider.tag == "AirEnemy" || hit.collider.tag == "GroundEnemy") {
                    reachableEnemies.Add(enemy);
                }
            }
        }
        
        if (reachableEnemies.Count > 0) {
            // The integer overload excludes the upper bound, so every index is equally likely.
            int randomIndex = Random.Range(0, reachableEnemies.Count);
            return reachableEnemies[randomIndex];
        }
        
        return null; 
    }
}
