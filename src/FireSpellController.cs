using UnityEngine;

/// <summary>
/// Inert controller: it overrides Update and Attack with empty bodies, so it never attacks.
/// </summary>
public class FireSpellController : WeaponController
{
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
    }


    protected override void Attack()
    {
    }


}
