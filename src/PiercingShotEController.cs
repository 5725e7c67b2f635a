/*
 * Fires a fan of piercing projectiles along the formation's up axis and draws a fading aiming line
 * along that same axis. Each Attack spawns one main projectile from weaponData.Prefab, then
 * sideProjectilesPerSide copies of sideProjectilePrefab on each side, all scaled by the
 * attack-size stat. Start caches the formation transform that both the volley and the laser read,
 * so it must be set before either runs. The laser's LineRenderer lives on a child object that
 * OnEnable creates and OnDisable or OnDestroy removes, while Update rebuilds it when needed and
 * repositions it every frame.
 */
using System.Linq;
using UnityEngine;

public class PiercingShotEController : WeaponController
{
    public GameObject sideProjectilePrefab;
    /// <summary>
    /// Angle of the outermost side shot on each side, with inner shots spaced evenly inside it: 30
    /// with three per side gives 10, 20 and 30 degrees.
    /// </summary>
    [Tooltip("Maximum angle (degrees) from main direction for the outermost side projectiles.")]
    public float sideProjectileAngleDeviation = 30f;
    [Tooltip("Number of side projectiles to fire on each side (left and right). 1 = one left + one right.")]
    [Min(1)] public int sideProjectilesPerSide = 1;

    /// <summary>
    /// World transform whose up axis aims every shot and the laser; cached once in Start.
    /// </summary>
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

    /// <summary>
    /// Mirrors laserRenderer.enabled so the renderer is only toggled when visibility changes, and
    /// is reset with each destroyed renderer so the next one, created disabled, gets switched on.
    /// </summary>
    private bool isLaserActive;

    protected override void Start()
    {
        base.Start();

        // Create a new record in the ScoreManager for this weapon.
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon,weaponData.OwnerPortrait,weaponData.WeaponLevel);
        // A GameObject tagged Formation must exist when Start runs, because its transform is read
        // without a null check.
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

        // The main shot goes first, then the side fan; both take formation.up in the same frame,
        // so the fan is centred on the main shot.
        FireMainProjectile();
        FireSideProjectiles();
    }

    private void FireMainProjectile()
    {
        // Create the primary PiercingShotE projectile
        GameObject piercingShotE = Instantiate(weaponData.Prefab);
        piercingShotE.transform.position = transform.position;

        // Provide a forward direction for the main projectile
        Vector2 forwardDirection = formation.up;
        piercingShotE.GetComponent<PiercingShotEBehaviour>().DirectionChecker(forwardDirection);

        // Adjust projectile scale with the stat
        Vector3 originalScale = weaponData.Prefab.transform.localScale;
        // Scale comes from the prefab times the stat: prefab scale 1 and CurrentAttackSize 1.5
        // give 1.5.
        float scaleMultiplier = BaseStats.instance.CurrentAttackSize;
        piercingShotE.transform.localScale = originalScale * scaleMultiplier;
    }

    private void FireSideProjectiles()
    {
        Vector2 forwardDirection = formation.up;
        Vector3 originalScale = sideProjectilePrefab.transform.localScale;
        float scaleMultiplier = BaseStats.instance.CurrentAttackSize;

        // Both branches give deviation ÷ count, since dividing by 1 leaves the deviation
        // unchanged; 30 degrees with 2 per side gives a step of 15.
        float angleStep = (sideProjectilesPerSide > 1)
            ? (sideProjectileAngleDeviation / sideProjectilesPerSide)
            : sideProjectileAngleDeviation;

        for (int i = 0; i < sideProjectilesPerSide; i++)
        {
            // Using i + 1 skips zero so no side shot overlaps the main one, and the last index
            // lands exactly on sideProjectileAngleDeviation.
            float angleDegrees = (i + 1) * angleStep;
            Vector2 rotatedDirection = RotateVector(forwardDirection, angleDegrees);

            GameObject sideProj = Instantiate(sideProjectilePrefab);
            sideProj.transform.position = transform.position;
            // Side shots are driven by PiercingShotBehaviour, while the main shot uses
            // PiercingShotEBehaviour.
            sideProj.GetComponent<PiercingShotBehaviour>().DirectionChecker(rotatedDirection);

            sideProj.transform.localScale = originalScale * scaleMultiplier;
        }

        // Mirror pass with negated angles, giving the same number of shots on the clockwise side.
        for (int i = 0; i < sideProjectilesPerSide; i++)
        {
            float angleDegrees = -((i + 1) * angleStep);
            Vector2 rotatedDirection = RotateVector(forwardDirection, angleDegrees);

            GameObject sideProj = Instantiate(sideProjectilePrefab);
            sideProj.transform.position = transform.position;
            sideProj.GetComponent<PiercingShotBehaviour>().DirectionChecker(rotatedDirection);

            sideProj.transform.localScale = originalScale * scaleMultiplier;
        }
    }

    /// <summary>
    /// Rotates a 2D vector counterclockwise by the given degrees with the standard rotation matrix,
    /// keeping its length; (0,1) rotated by 90 gives (-1,0).
    /// </summary>
    private Vector2 RotateVector(Vector2 original, float angle)
    {
        float angleRad = angle * Mathf.Deg2Rad;
        float cosA = Mathf.Cos(angleRad);
        float sinA = Mathf.Sin(angleRad);

        return new Vector2(original.x * cosA - original.y * sinA,
                           original.x * sinA + original.y * cosA);
    }

    private GameObject GetClosestEnemyHitByRaycast()
    {
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");

        GameObject[] enemies = airEnemies.Concat(groundEnemies).ToArray();

        GameObject closestEnemy = null;
        float closestDistance = float.MaxValue;

        int combinedLayerMask = LayerMask.GetMask("AirEnemy", "GroundEnemy", "Wall");

        foreach (GameObject enemy in enemies)
        {
            Vector2 direction = (enemy.transform.position - transform.position).normalized;
            RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, Mathf.Infinity, combinedLayerMask);

            if (hit.collider != null)
            {
                if (hit.collider.tag == "AirEnemy" || hit.collider.tag == "GroundEnemy")
                {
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

    private void InitializeLaserPointer()
    {
        // Create a child object for the laser pointer.
        GameObject laserPointerObj = new GameObject("LaserPointer");
        laserPointerObj.transform.SetParent(transform);
        laserPointerObj.transform.localPosition = Vector3.zero;

        // Add and configure the LineRenderer.
        laserRenderer = laserPointerObj.AddComponent<LineRenderer>();
        // Without an assigned material, a new one is made from the Sprites/Default shader so the
        // line still draws in its vertex colours.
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

        laserRenderer.enabled = false;
    }

    private void UpdateLaserPointer()
    {
        if (!showLaserPointer)
            return;

        // Shown only while the unit exists and is alive, this component is enabled and firing is
        // allowed; a null CanFire counts as allowed.
        bool shouldShowLaser = unitStats != null && !unitStats.IsKilled() && enabled &&
                               (CanFire == null || CanFire());

        // Attempt to re-initialize if the core isn't ready yet but should be visible
        if (laserRenderer == null)
        {
            // Rebuilds the renderer if it was destroyed but should show; if it should not show
            // there is nothing to hide, so it returns.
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
            // The end is measured from the start point, so the drawn length is always laserLength:
            // start distance 1 and length 10 span 1 to 11 along up.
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

        // A fade that would begin at or past the end gives a solid line; returning here also stops
        // the ratio below from dividing by a zero length when fadeStartDistance is not negative.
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
        // Alpha stays full from 0 to fadeStartDistance ÷ laserLength, then drops linearly to clear
        // at 1; 7 and 10 keep full alpha up to 0.7.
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

    protected override void Update()
    {
        // Always perform the normal weapon logic (cooldown, attacking, etc.).
        base.Update();

        // Immediately update the laser pointer
        UpdateLaserPointer();
    }

    /// <summary>
    /// Does nothing when no renderer exists, so OnDisable followed by OnDestroy removes the child
    /// only once.
    /// </summary>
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
