/*
 * Fires a forward blast with a burst of shrapnel and boulders on each attack. The direction is the
 * up axis of the object tagged Formation, looked up once in Start, so that object must exist
 * before the weapon starts. All three kinds spawn at spawnOffset in this weapon's local space and
 * are scaled by CurrentAttackSize. Each fragment is turned by its own random angle within
 * ±deviationRange degrees of the blast direction. Only the blast is parented, either three levels
 * up or to the unit root.
 */
using UnityEngine;

public class BlastFrontControllerE : WeaponController
{
    public int numberOfSharpnels = 10;
    public int numberOfBoulders = 3;
    public GameObject sharpnelPrefab;
    public GameObject boulderPrefab;
    public float deviationRange = 15f;

    [Tooltip("Local offset from this weapon transform; applied to blast, shrapnel, and boulder spawn positions.")]
    public Vector3 spawnOffset = Vector3.zero;

    /// <summary>
    /// Recomputed on each read, so it follows this weapon's current position and rotation.
    /// </summary>
    private Vector3 SpawnOrigin => transform.TransformPoint(spawnOffset);

    private Transform formation;

    /// <summary>Blast is parented under three levels up from this weapon (world scale unchanged).</summary>
    private Transform GetBlastParentTransform()
    {
        // Uses the ancestor three levels up when the hierarchy is that deep. Otherwise it uses the
        // unit root, or null, which leaves the blast unparented.
        Transform t = transform;
        if (t.parent != null && t.parent.parent != null && t.parent.parent.parent != null)
        {
            return t.parent.parent.parent;
        }

        // Hierarchy too shallow; use unit root if available.
        return unitStats != null ? unitStats.transform : null;
    }

    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        formation = GameObject.FindWithTag("Formation").transform;
    }

    protected override void Attack()
    {
        base.Attack();
        GameObject blast = Instantiate(weaponData.Prefab);
        blast.transform.position = SpawnOrigin;
        // Read at attack time, so the formation's current facing aims the blast and every
        // fragment.
        Vector2 blastDirection = formation.up;

        Vector3 weaponScale = weaponData.Prefab.transform.localScale;
        float attackSize = BaseStats.instance.CurrentAttackSize;
        blast.transform.localScale = weaponScale * attackSize;

        Transform blastParent = GetBlastParentTransform();
        if (blastParent != null)
        {
            // The true argument keeps the world position and scale set above.
            blast.transform.SetParent(blastParent, true);
        }

        blast.GetComponent<BlastBehaviour>().DirectionChecker(blastDirection);

        SpawnSharpnels(blastDirection);
        SpawnBoulders(blastDirection);
    }

    private void SpawnSharpnels(Vector2 blastDirection)
    {
        for (int i = 0; i < numberOfSharpnels; i++)
        {
            float deviation = UnityEngine.Random.Range(-deviationRange, deviationRange);
            // LookRotation with forward as the view axis turns local up onto blastDirection, and
            // the z rotation then tilts it. projectileRotation * up is therefore the deviated
            // direction: up (0,1) with 10 degrees gives about (-0.17, 0.98).
            Quaternion baseRotation = Quaternion.LookRotation(Vector3.forward, blastDirection);
            Quaternion deviationRotation = Quaternion.Euler(0f, 0f, deviation);
            Quaternion projectileRotation = baseRotation * deviationRotation;
            GameObject newSharpnel = Instantiate(sharpnelPrefab, SpawnOrigin, projectileRotation);
            // The scale is set after Instantiate but before the fragment's own Start runs.
            newSharpnel.GetComponent<SharpnelBehaviour>().SetDirection(projectileRotation * Vector2.up);

            Vector3 weaponScale = sharpnelPrefab.transform.localScale;
            float attackSize = BaseStats.instance.CurrentAttackSize;
            newSharpnel.transform.localScale = weaponScale * attackSize;
        }
    }

    private void SpawnBoulders(Vector2 blastDirection)
    {
        for (int i = 0; i < numberOfBoulders; i++)
        {
            // Each boulder rolls its own angle, and float Random.Range can return either end of
            // the range.
            float deviation = UnityEngine.Random.Range(-deviationRange, deviationRange);
            Quaternion baseRotation = Quaternion.LookRotation(Vector3.forward, blastDirection); 
            Quaternion deviationRotation = Quaternion.Euler(0f, 0f, deviation);     
            Quaternion projectileRotation = baseRotation * deviationRotation;
            GameObject newStone = Instantiate(boulderPrefab, SpawnOrigin, projectileRotation);

            newStone.GetComponent<BoulderBehaviour>().SetDirection(projectileRotation * Vector2.up);

            Vector3 weaponScale = boulderPrefab.transform.localScale;
            float attackSize = BaseStats.instance.CurrentAttackSize;
            newStone.transform.localScale = weaponScale * attackSize;
        }
    }
}
