using System.Linq;
using UnityEngine;

/// <summary>
/// Forward-firing piercing weapon. It also draws a fading aiming laser along the formation's up
/// direction, and the laser is rebuilt on enable and destroyed on disable.
/// </summary>
public class PiercingShotController : WeaponController
{
    private Transform formation;

    [Header("Laser Pointer Settings")]
    [SerializeField] private bool showLaserPointer = true;
    [SerializeField] private float laserLength = 10f;
    [SerializeField] private float fadeStartDistance = 7f;
    [SerializeField] private Color laserColor = Color.red;
    [SerializeField] private float laserWidth = 0.1f;
    [SerializeField] private Material laserMaterial;
    [SerializeField] private float laserStartDistance;

    // Private internal references for the laser.
    private LineRenderer laserRenderer;

    private bool isLaserActive;

    protected override void Start()
    {
        base.Start();

        // Create a new record in the ScoreManager for this weapon.
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon,weaponData.OwnerPortrait,weaponData.WeaponLevel);
        // The projectile and laser direction come from this transform. Attack and the laser update
        // need it, so an object tagged "Formation" must exist before Start runs.
        formation = GameObject.FindWithTag("Formation").transform;
    }

    private void OnEnable()
    {
        // Re-create laser pointer if this weapon is enabled while showLaserPointer is true.
        if (showLaserPointer)
        {
            InitializeLaserPointer();
        }
    }

    private void OnDisable()
    {
        // Remove the laser object when disabled.
        DestroyLaserPointer();
    }

    protected override void Attack()
    {
        base.Attack();

        // Create the primary PiercingShot projectile
        GameObject piercingShot = Instantiate(weaponData.Prefab);
        piercingShot.transform.position = transform.position;

        // Provide a direction along the formation's "up"
        Vector2 direction = formation.up;
        piercingShot.GetComponent<PiercingShotBehaviour>().DirectionChecker(direction);

        // Adjust projectile scale with the stat
        Vector3 originalScale = weaponData.Prefab.transform.localScale;
        float scaleMultiplier = BaseStats.instance.CurrentAttackSize;
        piercingShot.transform.localScale = originalScale * scaleMultiplier;
    }

    /// <summary>
    /// Returns the nearest enemy with a clear line of sight. Walls are in the mask, so a ray that
    /// reaches a wall first is skipped. Returns null when no enemies exist or none are visible.
    /// </summary>
    private GameObject GetClosestEnemyHitByRaycast()
    {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");

        GameObject[] enemies = airEnemies.Concat(groundEnemies).ToArray();

        GameObject closestEnemy = null;
        float closestDistance = float.MaxValue;

        // The ray reports the first collider in any of these layers. The tag check below then
        // throws out hits that land on walls.
        int combinedLayerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        foreach (GameObject enemy in enemies)
        {
            Vector2 direction = (enemy.transform.position - transform.position).normalized;
            RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, Mathf.Infinity, combinedLayerMask);

            if (hit.collider != null)
            {
                // The hit can be a different enemy standing in front of the target. That nearer
                // enemy gets recorded, which is what the nearest-visible search needs anyway.
                if (hit.collider.tag == "AirEnemy" || hit.collider.tag == "GroundEnemy")
                {
                    // The distance is measured along the ray to the collider edge, not between the
                    // two centres.
                    float distanceToEnemy = hit.distance;
                    if (distanceToEnemy < closestDistance)
                    {
                        closestDistance = distanceToEnemy;
                        closestEnemy = hit.collider.gameObject;
                    }
                }
            }
        }
        return closestEnemy;
    }

    #region Laser Pointer Methods

    /// <summary>
    /// The laser lives on its own child object so the destroy step can remove it without touching
    /// the weapon.
    /// </summary>
    private void InitializeLaserPointer()
    {
        // Create a child object for the laser pointer.
        GameObject laserPointerObj = new GameObject("LaserPointer");
        laserPointerObj.transform.SetParent(transform);
        laserPointerObj.transform.localPosition = Vector3.zero;

        // Add and configure the LineRenderer.
        laserRenderer = laserPointerObj.AddComponent<LineRenderer>();
        // With no material assigned, a new material is made from the built-in sprite shader so the
        // line still renders.
        laserRenderer.material = laserMaterial != null ? laserMaterial : new Material(Shader.Find("Sprites/Default"));
        laserRenderer.startColor = laserColor;
        laserRenderer.endColor = laserColor;
        laserRenderer.startWidth = laserWidth;
        laserRenderer.endWidth = laserWidth;
        laserRenderer.sortingLayerName = "PlayerBulletBottom";
        laserRenderer.sortingOrder = 1;

        // Configure the LineRenderer to have 2 points and use world space.
        laserRenderer.positionCount = 2;
        laserRenderer.useWorldSpace = true;

        // The laser starts hidden. UpdateLaserPointer turns it on only after the firing conditions
        // hold.
        laserRenderer.enabled = false;
    }

    private void UpdateLaserPointer()
    {
        if (!showLaserPointer)
            return;

        // Shown only while the unit is alive, this component is enabled, and firing is allowed. A
        // null CanFire counts as allowed.
        bool shouldShowLaser = unitStats != null && !unitStats.IsKilled() && enabled &&
                               (CanFire == null || CanFire());

        // Attempt to re-initialize if the core isn't ready yet but should be visible
        if (laserRenderer == null)
        {
            // This covers the case where the renderer was destroyed or never made, for example
            // when showLaserPointer was off during OnEnable.
            if (shouldShowLaser)
                InitializeLaserPointer();
            else
                return;
        }

        // Update visibility
        if (shouldShowLaser != isLaserActive)
        {
            isLaserActive = shouldShowLaser;
            laserRenderer.enabled = isLaserActive;
        }

        if (isLaserActive)
        {
            Vector2 direction = formation.up;

            // Define start and end points for the laser.
            Vector3 startPoint = transform.position + (Vector3)direction * laserStartDistance;
            Vector3 endPoint = startPoint + (Vector3)direction * laserLength;

            // Update the LineRenderer's 2 points.
            laserRenderer.SetPosition(0, startPoint);
            laserRenderer.SetPosition(1, endPoint);

            // Apply the fading gradient over the full start–end range.
            ApplyLaserFade();
        }
    }

    private void ApplyLaserFade()
    {
        if (laserRenderer == null)
            return;

        // When the fade starts at or past the laser's end there is no fade span, so a flat colour
        // is used. The gradient set by any earlier call is not cleared here.
        if (laserLength - fadeStartDistance <= 0f)
        {
            laserRenderer.startColor = laserColor;
            laserRenderer.endColor = laserColor;
            return;
        }

        // Create a gradient where:
        // - At 0, the alpha is the full laserColor alpha,
        // - At fadeStartRatio, the alpha remains the same,
        // - At 1, the alpha is 0 (fully transparent).
        Gradient gradient = new Gradient();
        gradient.SetKeys(
            new GradientColorKey[] { 
                new GradientColorKey(laserColor, 0f),
                new GradientColorKey(laserColor, 1f)
            },
            new GradientAlphaKey[] { 
                new GradientAlphaKey(laserColor.a, 0f),
                new GradientAlphaKey(laserColor.a, fadeStartDistance / laserLength),
                new GradientAlphaKey(0f, 1f)
            }
        );
        laserRenderer.colorGradient = gradient;
    }

    /// <summary>
    /// The base update runs first, so an attack fired this frame happens before the laser is
    /// positioned.
    /// </summary>
    protected override void Update()
    {
        // Always perform the normal weapon logic (cooldown, attacking, etc.).
        base.Update();

        // Immediately update the laser pointer
        UpdateLaserPointer();
    }

    private void DestroyLaserPointer()
    {
        if (laserRenderer != null)
        {
            // Destroy the child object containing the LineRenderer.
            Destroy(laserRenderer.gameObject);
            laserRenderer = null;
            isLaserActive = false;
        }
    }

    private void OnDestroy()
    {
        // Ensure the laser pointer is removed if this weapon is destroyed.
        DestroyLaserPointer();
    }

    #endregion
}
