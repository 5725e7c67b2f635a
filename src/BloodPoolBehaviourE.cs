/*
 * Uses the same timed lifetime, sound and destruction as the plain blood pool. The pool also grows
 * linearly from its starting scale to expansionPercentage times that scale. The growth lasts
 * exactly as long as the pool lives, so the two coroutines finish together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AudioEnums;

public class BloodPoolBehaviourE : MeleeWeaponBehaviour
{
    /// <summary>
    /// A value of 1.5 ends the pool at 150% of its start scale, so a scale of 2 grows to 3.
    /// </summary>
    [SerializeField] private float expansionPercentage = 1.5f;

    private Vector3 originalScale;
    private float expansionDuration;

    protected override void Start()
    {
        destroyAfterSeconds = CalculateDestroyAfterSeconds();

        originalScale = transform.localScale;

        // Matching growth to the lifetime means the pool reaches full size just as
        // DestroyAfterDelay fires.
        expansionDuration = destroyAfterSeconds;
        StartCoroutine(ExpandOverTime());
        StartCoroutine(DestroyAfterDelay());
        
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, SoundCategory.SFX, 0.3f, true, false, 0, false);
        }
    }

    private IEnumerator ExpandOverTime()
    {
        float elapsedTime = 0f;
        Vector3 targetScale = originalScale * expansionPercentage;

        // If the duration is zero or negative, the loop is skipped and the scale snaps straight to
        // the target.
        while (elapsedTime < expansionDuration)
        {
            elapsedTime += Time.deltaTime;

            float t = elapsedTime / expansionDuration;

            transform.localScale = Vector3.Lerp(originalScale, targetScale, t);

            yield return null;
        }

        // On the last frame t can pass 1; Lerp clamps it, and this line fixes the exact final
        // size.
        transform.localScale = targetScale;
    }

    private IEnumerator DestroyAfterDelay()
    {
        yield return new WaitForSeconds(destroyAfterSeconds);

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
