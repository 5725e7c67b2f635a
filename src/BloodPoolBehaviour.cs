/*
 * Takes its lifetime from the base class, plays the weapon sound if one is set, and destroys the
 * pool when that lifetime ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AudioEnums;

public class BloodPoolBehaviour : MeleeWeaponBehaviour
{
    protected override void Start()
    {
        destroyAfterSeconds = CalculateDestroyAfterSeconds();
        StartCoroutine(DestroyAfterDelay());
        
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, SoundCategory.SFX, 0.3f, true, false, 0, false);
        }
    }

    private IEnumerator DestroyAfterDelay()
    {
        yield return new WaitForSeconds(destroyAfterSeconds);

        // A parented pool destroys the whole parent, which takes this object with it.
        if (transform.parent != null) 
        {
            Destroy(transform.parent.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
