using UnityEngine;

/// <summary>
/// Ghost that fires along the formation's up direction on a jittered cooldown.
/// </summary>
public class GhostFrontBehaviour : ProjectileWeaponBehaviour
{
    public GameObject projectilePrefab;
    protected float currentCooldown;
    protected BaseStats baseStats;

    private Quaternion rotation;
    private Transform formation;  // Reference to the formation GameObject

    [SerializeField]
    private GameObject spawnGhostEffect;

    /// <summary>
    /// base.Start is not called here, so any setup it performs is skipped for this ghost.
    /// </summary>
    protected override void Start()
    {
        rotation = transform.rotation;
        currentCooldown = 0f;
        baseStats = BaseStats.instance;

        // Find the Formation GameObject using its tag
        GameObject formationObject = GameObject.FindWithTag("Formation");

        if (formationObject != null)
        {
            formation = formationObject.transform;
        }
        else
        {
            Debug.LogWarning("GhostFrontBehaviour: Formation object not found with tag 'Formation'");
        }
        if (spawnGhostEffect != null)
        {
            GameObject spawnedEffect = Instantiate(spawnGhostEffect, transform.position, Quaternion.identity);
        }

        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.5f, true, false, 0, false);
        }
    }

    private void Update()
    {
        // There is no target check, so a shot fires each time the cooldown expires, including on
        // the first frame.
        if (currentCooldown > 0)
        {
            currentCooldown -= Time.deltaTime;
            return;
        }

        FireProjectile();  // Try to fire only when the cooldown has reset
    }

    private void LateUpdate()
    {
        transform.rotation = rotation;
    }

    private float CalculateCooldown()
    {
        float baseCooldown = currentCooldownDuration / baseStats.CurrentCooldownSpeed;
        // Adds up to 0.2 seconds either way; a base under 0.2 can go negative, which makes the
        // next frame fire again.
        float randomCooldown = Random.Range(-0.2f, 0.2f);

        return baseCooldown + randomCooldown;
    }

    protected void ResetCooldown()
    {
        currentCooldown = CalculateCooldown();
    }

    private void FireProjectile()
    {
        // Instantiate the projectile and get its direction from the formation's 'up' direction
        GameObject projectileObj = Instantiate(projectilePrefab, transform.position, Quaternion.identity);

        // Use the formation's 'up' vector (y-axis) as the direction for the projectile
        Vector2 formationUp = formation.up;

        // Set the projectile's direction to match the formation's upward direction
        projectileObj.GetComponent<GhostBulletFrontBehaviour>().DirectionChecker(formationUp);

        Vector3 originalScale = projectilePrefab.transform.localScale;
        float sizeMultiplier = BaseStats.instance.CurrentAttackSize;

        projectileObj.transform.localScale = originalScale * sizeMultiplier;

        ResetCooldown();
    }
}
