using UnityEngine;

/// <summary>
/// Upgraded piercing projectile. Its damage grows linearly with time alive, up to double at
/// destroyAfterSeconds.
/// </summary>
public class PiercingShotEBehaviour : ProjectileWeaponBehaviour
{
    private float elapsedTime = 0f;

    protected override void Start()
    {
        base.Start();
        
        // Check if weaponSound is assigned and play it
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.7f, true);
        }
    }

    private void Update()
    {
        // Track how long this bullet has existed
        elapsedTime += Time.deltaTime;
        // Movement
        transform.position += direction * (weaponData.Speed * BaseStats.instance.CurrentProjectileSpeed) * 
                               Time.deltaTime;
    }

    public override float GetCurrentDamage()
    {
        // Simulate dealing more damage at the end of the Destroy time
        float exponentialMultiplier = Mathf.Lerp(1f, 2f, elapsedTime / destroyAfterSeconds);
        return currentDamage * BaseStats.instance.CurrentMight * exponentialMultiplier *
               (1 + BaseStats.instance.CurrentFrontBack);
        
    }
}
