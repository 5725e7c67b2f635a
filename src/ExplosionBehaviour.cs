using UnityEngine;

/// <summary>
/// Damage zone with no movement; it has no hit list or pierce, so every trigger entry applies
/// damage again.
/// </summary>
public class ExplosionBehaviour : ProjectileWeaponBehaviour
{
    protected override void Start()
    {
        base.Start();
        // Explosion should NOT play a huge sound every time it spawns.
        // Actual sound is triggered by ExplodeSound() at detonation time.
    }


        private void Update()
        {
        //Nothing here
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {


        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float finalDamage = GetCurrentDamage();
            bool isCritical = UnityEngine.Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            if (isCritical)
                finalDamage *= BaseStats.instance.CurrentCritDamage;

            var enemy = col.GetComponent<EnemyStats>();
            // No knockback direction is passed, so the push is computed from the explosion's
            // position.
            enemy.TakeDamage(finalDamage, transform.position, weaponData.KnockBack, isCritical);

            // Spawn and play the effect
            var effect = EffectPooler.instance.GetPooledObject();
            Vector3 effectPos = col.transform.position;
            effectPos.z = -1f; // Force effect to display behind
            effect.transform.position = effectPos;
            effect.Play();
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(effect, effect.main.duration));
            ScoreManager.instance.RecordDamage(weaponDisplayName, finalDamage, icon, ownerPortrait);
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
                breakable.TakeDamage(currentDamage);
        }
    }
    public override float GetCurrentDamage()
    {
        // Calculate base damage
        return currentDamage * BaseStats.instance.CurrentMight * (1f - (BaseStats.instance.CurrentFrontBack * 0.4f)); 
    }

    // Called from Animation Event on LAST FRAME of explosion clip
    public void ExplodeSound()
    {
        if (weaponSound != null)
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f, true);
    }
}
