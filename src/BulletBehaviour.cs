using UnityEngine;

public class BulletBehaviour : ProjectileWeaponBehaviour
{
    //Start is called once before the first execution of Update after the MonoBehaviour is created
    protected override void Start()
    {
        base.Start();
    }

    private void Update()
    {
        // Speed scales by the global projectile speed stat every frame, so stat changes affect
        // bullets already in flight.
        transform.position += direction * (weaponData.Speed* BaseStats.instance.CurrentProjectileSpeed) * Time.deltaTime;
    }

    public override float GetCurrentDamage()
    {
        // For example, currentDamage 10, might 2 and front-back 0.5 gives 10 × 2 × 0.8 = 16.
        return currentDamage * BaseStats.instance.CurrentMight * (1-BaseStats.instance.CurrentFrontBack*0.4f);
    }

}
