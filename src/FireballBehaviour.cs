/*
 * Flies at a constant speed along its direction and explodes on the first enemy, breakable or wall
 * it touches. Explode spawns explosionPrefab at the fireball's position, scaled by the attack size
 * stat, and destroys the fireball. Enemy hits pass a fixed knockback of 5 and roll no crit.
 */
using UnityEngine;

public class FireballBehaviour : ProjectileWeaponBehaviour
{
    public GameObject explosionPrefab;

    protected override void Start()
    {
        base.Start();
        if (weaponSound != null)
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f, true);
    }


    private void Update()
    {
        // Speed is recomputed every frame, so changes to the projectile speed stat apply
        // mid-flight.
        transform.position += direction * (weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed) * Time.deltaTime;

    }



    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            col.GetComponent<EnemyStats>().TakeDamage(GetCurrentDamage(), transform.position, 5f);

            // Spawn and play the effect
            var effect = EffectPooler.instance.GetPooledObject();
            Vector3 effectPos = col.transform.position;
            effectPos.z = -1f; // Force effect to display behind
            effect.transform.position = effectPos;
            effect.Play();
            // The pooler hosts the return coroutine because Explode destroys this object in the
            // same call.
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));

            Explode();
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
            {
                // A Breakable-tagged collider without BreakableProps neither takes damage nor
                // stops the fireball.
                breakable.TakeDamage(currentDamage);
                Explode();
            }
        }
        else if (col.CompareTag("Wall"))
        {
            Explode();
        }
    }

    private void Explode()
    {
        GameObject explosion = Instantiate(explosionPrefab, transform.position, transform.rotation);

        // Scale the explosion according to the Current attack size
        float totalScaleMultiplier = BaseStats.instance.CurrentAttackSize;

        // Scale comes from the prefab's own scale, not the fireball's; a prefab scale of 1 with
        // attack size 1.5 gives 1.5.
        explosion.transform.localScale = explosionPrefab.transform.localScale * totalScaleMultiplier;
        Destroy(gameObject); // Destroys the fireball
    }
}
