/*
 * Runs the base Start only; its per-frame update and attack are empty.
 */
using UnityEngine;

public class SwitchBowController : WeaponController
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
