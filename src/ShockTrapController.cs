/*
 * Each attack lays weaponData.Amount traps in turn, FireDelay seconds apart. Each trap starts at
 * the controller's position with a random heading, is scaled by the attack size stat and is handed
 * its direction through DirectionChecker. Start registers a score record for the weapon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShockTrapController : WeaponController
{
    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
    }
    
    protected override void Attack()
    {
        base.Attack();
        // Each attack starts its own coroutine, so an attack made while an earlier sequence is
        // still laying traps runs alongside it.
        StartCoroutine(FireInSequence());
    }

    private IEnumerator FireInSequence()
    {

        // An amount of zero or less lays no traps.
        if (weaponData.Amount <= 0)
        {
            yield break;
        }

        for (int i = 0; i < weaponData.Amount; i++)
        {
            FireInRandomDirection();
            yield return new WaitForSeconds(weaponData.FireDelay);
        }
    }
    
    void FireInRandomDirection()
    {
        Vector2 randomDirection = Random.insideUnitCircle.normalized;
        // Angle in degrees; for example, a direction of (0, 1) gives 90.
        float angle = Mathf.Atan2(randomDirection.y, randomDirection.x) * Mathf.Rad2Deg;
        
        Quaternion shootRotation = Quaternion.Euler(0, 0, angle);
        LayTrap(shootRotation);
    }

    void LayTrap(Quaternion direction)
    {
        GameObject trap = Instantiate(weaponData.Prefab, transform.position, direction);
        Vector3 originalScale = weaponData.Prefab.transform.localScale;
        float multiplier = BaseStats.instance.CurrentAttackSize;
        trap.transform.localScale = originalScale * multiplier;
        // Rotating the right vector by the trap's Z rotation gives back the unit direction; for
        // example, 90 degrees gives (0, 1).
        Vector3 shootDirection = direction * Vector3.right;
        trap.GetComponent<ShockTrapBehaviour>().DirectionChecker(shootDirection);
    }
}
