/*
 * Weapon controller with empty per-frame update and attack, so it runs only the parent start
 * logic.
 */
using UnityEngine;

public class BarTacController : WeaponController
{
        protected override void Start()
    {
        base.Start(); // Call the parent Start method
    }

    protected override void Update()
    {

    }

    protected override void Attack()
    {
        

    }
}
