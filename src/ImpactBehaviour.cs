/*
 * Plays the hit sound at 0.8 volume after the shared melee setup in base.Start runs.
 */
using UnityEngine;

public class ImpactBehaviour : MeleeWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();
        if (onHitSound != null)
        {
            SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX, 0.8f);
        }
    }

    void Update()
    {
        
    }
}
