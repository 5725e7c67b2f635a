/*
 * Moves a knife projectile in a straight line every frame. When it strikes an enemy collider it
 * has not hit before, it deals damage that may crit, applies the weapon's status effects, plays a
 * pooled hit effect and records the damage. It then turns toward a random unhit enemy within
 * bounceRange, or a random direction if there is none. hitEnemies is shared by the trigger handler
 * and FindNextTarget, so each enemy is damaged once and never chosen again as a bounce target.
 * Breakables take raw damage and use up pierce, and walls clear all remaining pierce.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BouncingKnifeBehaviour : ProjectileWeaponBehaviour
{
    /// <summary>
    /// Radius, in world units, searched around the struck enemy for the next bounce target.
    /// </summary>
    public float bounceRange = 5f;
    
    protected override void Start()
    {
        base.Start();
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, volume: 0.8f);
        }
    }

    void Update()
    {
        // direction is normalized here so retargeting can assign any vector; the distance covered
        // is currentSpeed units per second.
        transform.position += direction.normalized * currentSpeed * Time.deltaTime;
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        // An already struck collider is ignored entirely, hit sound included, so lingering inside
        // the same enemy neither damages it again nor bounces.
        if (hitEnemies.Contains(col))
        {
            return;
        }

        // The hit sound plays for any new collider before the tag checks, including tags that get
        // no other reaction.
        if (onHitSound != null)
        {
            SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX);
        }

        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            float damage = GetCurrentDamage();
            // A roll at or below CurrentCritChance is a crit, so a chance of 0.25 crits about a
            // quarter of hits and a chance of 1 always crits.
            bool isCrit = Random.Range(0f, 1f) <= BaseStats.instance.CurrentCritChance;
            
            // Example: 10 damage with CurrentCritDamage 2 becomes 20, and the boosted value is
            // also what gets recorded in the score.
            if (isCrit)
                damage *= BaseStats.instance.CurrentCritDamage;

            col.GetComponent<EnemyStats>().TakeDamage(
                damage,
                transform.position,
                weaponData.KnockBack,
                isCrit
            );

            // Added before retargeting so FindNextTarget cannot pick the enemy just hit.
            hitEnemies.Add(col);
            
            StatusEffectManager enemyStatusManager = col.GetComponent<StatusEffectManager>();
            if (enemyStatusManager != null)
            {
                foreach (var effect in weaponData.StatusEffect)
                {
                    Debug.Log("Requesting status effect manager to apply " + effect);
                    enemyStatusManager.ApplyEffect(effect);
                }
            }
            
            ParticleSystem hitEffect = EffectPooler.instance.GetPooledObject();
            Vector3 effectPosition = col.transform.position;
            effectPosition.z = -1; 
            hitEffect.transform.position = effectPosition;
            hitEffect.Play();
            
            // The coroutine runs on the pooler rather than the knife, so it keeps running even if
            // the knife's GameObject is destroyed.
            EffectPooler.instance.StartCoroutine(ReturnEffectToPoolAfterSeconds(hitEffect, hitEffect.main.duration));
            if (ScoreManager.instance != null)
                ScoreManager.instance.RecordDamage(weaponDisplayName, damage, icon, ownerPortrait);
            // The search is centred on the struck enemy, but the new heading is measured from the
            // knife's own position.
            Collider2D newTarget = FindNextTarget(col.transform.position);
            if (newTarget != null)
            {
                direction = (newTarget.transform.position - transform.position).normalized;
            }
            else
            {
                // No targets in range - fly off in a random direction
                direction = Random.insideUnitCircle.normalized;
            }
            
            ReducePierce();
        }
        else if (col.CompareTag("Breakable"))
        {
            if (col.gameObject.TryGetComponent(out BreakableProps breakable))
            {
                // Breakables take plain currentDamage, without the might, front/back or crit
                // scaling used against enemies.
                breakable.TakeDamage(currentDamage);
                ReducePierce();
            }
        }
        else if (col.CompareTag("Wall"))
        {
            // Pierce is set to 0 before ReducePierce is called, so a wall discards however much
            // pierce was left.
            currentPierce = 0; 
            ReducePierce();
        }
    }

    private Collider2D FindNextTarget(Vector3 currentPosition)
    {
        // Candidates are chosen by physics layer while hits are judged by tag, so an enemy needs
        // both to be bounced to and damaged.
        LayerMask enemyLayers = LayerMask.GetMask("AirEnemy", "GroundEnemy");
        Collider2D[] potentialTargets = Physics2D.OverlapCircleAll(currentPosition, bounceRange, enemyLayers);
        
        List<Collider2D> validTargets = new List<Collider2D>();
        foreach (Collider2D target in potentialTargets)
        {
            if (!hitEnemies.Contains(target))
            {
                validTargets.Add(target);
            }
        }

        // The pick is uniform among unhit candidates, not the nearest one; null means every nearby
        // enemy has already been hit.
        if (validTargets.Count > 0)
        {
            int randomIndex = Random.Range(0, validTargets.Count);
            return validTargets[randomIndex];
        }
        
        return null;
    }

    public override float GetCurrentDamage()
    {
        // Example: currentDamage 10, might 1.5 and CurrentFrontBack 0.5 give 10 × 1.5 × 0.8 = 12;
        // a FrontBack of 1 leaves 60% of normal damage.
        return currentDamage * BaseStats.instance.CurrentMight * (1f - BaseStats.instance.CurrentFrontBack * 0.4f);
    }
}
