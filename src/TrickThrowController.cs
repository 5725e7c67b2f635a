/*
 * Keeps the base Start but overrides Update and Attack with empty bodies, so neither does
 * anything.
 */
using UnityEngine;

public class TrickThrowController : WeaponController
{
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {

    }

    protected override void Attack()
    {
        
    }
}
