/*
 * Fires the growing rolling sun at the nearest enemy whose raycast first hits an enemy-tagged
 * collider, with unlimited range and only walls blocking. Unlike the basic controller, Attack runs
 * the base attack before targeting, so it runs even when no sun is spawned.
 */
using System.Linq;
using UnityEngine;

public class RollingSunControllerE : WeaponController
{
    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }

    protected override void Attack() {
            base.Attack();
        GameObject targetEnemy = GetClosestEnemyHitByRaycast();
        if (targetEnemy != null) {
            GameObject spawnedSun = Instantiate(weaponData.Prefab);
            spawnedSun.transform.position = transform.position;
            
            Vector3 originalScale = weaponData.Prefab.transform.localScale;
            float attackSize = BaseStats.instance.CurrentAttackSize;
            spawnedSun.transform.localScale = originalScale * attackSize;
            
            Vector2 directionToEnemy = (targetEnemy.transform.position - transform.position).normalized;
            // The prefab must carry RollingSunBehaviourE for this lookup to find the component.
            spawnedSun.GetComponent<RollingSunBehaviourE>().DirectionChecker(directionToEnemy);
        }
    }
    
    GameObject GetClosestEnemyHitByRaycast() {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");
        
        GameObject[] allEnemies = airEnemies.Concat(groundEnemies).ToArray();
        
        GameObject closestEnemy = null;
        float closestDistance = float.MaxValue;
        
        int layerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");
        
        foreach (GameObject enemy in allEnemies) {
            Vector2 directionToEnemy = (enemy.transform.position - transform.position).normalized;
            
            // Distance is the ray's hit distance, and the chosen object is the collider actually
            // hit, which may be another enemy in front of the candidate. Example: rays that hit
            // enemies at 4 and 7 units pick the one at 4. When no ray hits an enemy, the method
            // returns null.
            RaycastHit2D hit = Physics2D.Raycast(transform.position, directionToEnemy, Mathf.Infinity, layerMask);
            
            if (hit.collider != null) {
                if (hit.collider.tag == "AirEnemy" || hit.collider.tag == "GroundEnemy") {
                    float distanceToEnemy = hit.distance;
                    
                    if (distanceToEnemy < closestDistance) {
                        closestDistance = distanceToEnemy;
                        closestEnemy = hit.collider.gameObject;
                    }
                }
            }
        }
        
        return closestEnemy;
    }
}
