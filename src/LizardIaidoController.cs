using UnityEngine;

/// <summary>
/// Update is overridden with an empty body, so base weapon logic never runs and Attack is never
/// reached.
/// </summary>
public class LizardIaidoController : WeaponController
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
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
