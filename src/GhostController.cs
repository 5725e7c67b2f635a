/*
 * Runs the base startup only; its empty Update and Attack never fire.
 */
using UnityEngine;

public class GhostController : WeaponController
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
