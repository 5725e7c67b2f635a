/*
 * Only runs the inherited melee setup and adds no behaviour of its own.
 */
using UnityEngine;

public class PoisonExplosionBehaviour : MeleeWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();    
    }


    void Update()
    {
        
    }
}
