using UnityEngine;

/// <summary>
/// Fires on cooldown while an enemy is within range and, when the weapon is on screen, visible to
/// the camera; subclasses override Attack to spawn the weapon.
/// </summary>
public class WeaponController : MonoBehaviour
{
    [Header("Weapon Stats")]
    protected BaseStats baseStats;
    public WeaponScriptableObject weaponData;
    protected float weaponRange;
    protected float weaponCooldown;
    protected float currentCooldown;
    protected int amount;
    protected float fireDelay;
    protected PlayerMovement pm;
    protected LayerMask enemyLayerMask;
    protected UnitsStats unitStats;
    protected Camera mainCamera;
    protected bool initialized = false;

    /// <summary>
    /// Optional extra gate checked only when the cooldown has run out; when it is null firing is
    /// never blocked.
    /// </summary>
    public System.Func<bool> CanFire { get; set; }

    protected virtual void Start()
    {
        // Try to initialize immediately, in case the weaponData was set before Start() is called
        EnsureInitialized();
    }

    void OnEnable()
    {
        // Re-initialize when re-enabled if initialization has not completed yet
        if (!initialized && weaponData != null)
        {
            EnsureInitialized();
        }
    }

    /// <summary>
    /// Ensure initialization has been completed. This can be called again if weaponData 
    /// is set after Start() has been called.
    /// </summary>
    protected virtual void EnsureInitialized()
    {
        if (initialized)
        {
            return; // Already initialized
        }

        // Check if weaponData is set - if not, we can't initialize yet
        if (weaponData == null)
        {
            return; // Will be called again when weaponData is set
        }

        unitStats = GetComponentInParent<UnitsStats>();
        pm = FindObjectOfType<PlayerMovement>();

        // Get BaseStats instance
        baseStats = BaseStats.instance;
        if (baseStats == null)
        {
            Debug.LogError("WeaponController: BaseStats instance not found!");
            return; // Don't mark as initialized if we can't get BaseStats
        }

        weaponRange = weaponData.Range;
        weaponCooldown = weaponData.CooldownDuration;
        amount = weaponData.Amount;
        fireDelay = weaponData.FireDelay;
        // Starting at zero lets the first attack happen as soon as an enemy is in range.
        currentCooldown = 0;

        // Overlap queries only see colliders on these layers; the tag check in IsEnemyInRange also
        // requires a matching tag.
        enemyLayerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy");
        mainCamera = Camera.main;

        initialized = true;
    }

    protected virtual void Update()
    {
        // Try to initialize if not already done (in case weaponData was set after Start())
        if (!initialized && weaponData != null)
        {
            EnsureInitialized();
        }

        if (!initialized)
        {
            return;
        }

        // Check if unitStats is still valid (may have been reset during scene transitions)
        if (unitStats == null)
        {
            unitStats = GetComponentInParent<UnitsStats>();
        }
        
        if (unitStats != null)
        {
            // Check if unitStats has been destroyed
            if (unitStats.gameObject == null)
            {
                unitStats = null;
            }
            else if (unitStats.IsKilled())
            {
                return; // Stop updating when the unit is killed
            }
        }

        // Only run while the combat is in game
        if (CombatManager.instance != null && CombatManager.instance.currentState != CombatManager.GameState.Gameplay)
        {
            return;
        }

        if (currentCooldown > 0)
        {
            // Time left over is not carried forward; the next fire happens on the first frame the
            // value is at or below zero.
            currentCooldown -= Time.deltaTime;
        }
        else
        {
            // A blocked shot keeps the cooldown at zero, so the weapon fires on the first frame it
            // is allowed again.
            if (CanFire != null && !CanFire())
            {
                return;
            }

            if (IsEnemyInRange())
            {
                Attack();
            }
        }
    }

    float CalculateCooldown()
    {
        if (baseStats == null)
        {
            return weaponCooldown;
        }
        // Dividing by the speed stat shortens the wait, e.g. 2 s at CooldownSpeed 1.25 gives 1.6
        // s.
        return weaponCooldown / baseStats.CurrentCooldownSpeed;
    }

    protected virtual void Attack()
    {
        ResetCooldown();
    }

    protected void ResetCooldown()
    {
        currentCooldown = CalculateCooldown();
    }

    protected bool IsPositionInCameraView(Vector3 worldPosition)
    {
        if (mainCamera == null)
        {
            return true; // If no camera, allow targeting (fallback)
        }

        Vector3 viewportPoint = mainCamera.WorldToViewportPoint(worldPosition);
        
        // Check if position is within viewport bounds (0 to 1) and in front of camera (z > 0)
        return viewportPoint.x >= 0f && viewportPoint.x <= 1f &&
               viewportPoint.y >= 0f && viewportPoint.y <= 1f &&
               viewportPoint.z > 0f;
    }

    protected bool IsEnemyInRange()
    {
        // Refresh camera reference if it was lost
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
        
        Collider2D[] allEnemies = Physics2D.OverlapCircleAll(transform.position, weaponRange, enemyLayerMask);
        
        // If no camera or the weapon itself is off screen, any enemy in range counts
        bool useCameraCheck = mainCamera != null && IsPositionInCameraView(transform.position);
        
        foreach (var enemy in allEnemies)
        {
            if (enemy.CompareTag("GroundEnemy") || enemy.CompareTag("AirEnemy"))
            {
                // If camera check is enabled, only count enemies in camera view
                if (useCameraCheck && !IsPositionInCameraView(enemy.transform.position))
                {
                    continue;
                }
                return true;
            }
        }
        return false;
    }
}
