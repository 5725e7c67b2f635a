using System.Linq;
using UnityEngine;

/// <summary>
/// Fires a blast in the direction the formation faces, plus a fan of shrapnel around it.
/// </summary>
public class BlastFrontController : WeaponController
{
    public int numberOfSharpnels = 10; // Number of sharpnels to spawn
    public float deviationRange = 15f; // Maximum deviation angle

    [Tooltip("Local offset from this weapon transform; applied to blast and shrapnel spawn positions.")]
    public Vector3 spawnOffset = Vector3.zero;

    /// <summary>
    /// Evaluated on each use, so it follows the weapon's current position and rotation.
    /// </summary>
    private Vector3 SpawnOrigin => transform.TransformPoint(spawnOffset);

    Transform formation;
    public GameObject sharpnelPrefab;

    /// <summary>
    /// Returns the transform three levels up. If there are fewer levels, it returns the unit's own
    /// transform, or null when there is no unit either.
    /// </summary>
    private Transform GetBlastParentTransform()
    {
        Transform weaponTransform = transform;
        if (weaponTransform.parent != null &&
            weaponTransform.parent.parent != null &&
            weaponTransform.parent.parent.parent != null)
        {
            return weaponTransform.parent.parent.parent;
        }

        return unitStats != null ? unitStats.transform : null;
    }

    protected override void Start()
    {
        base.Start(); // Call the parent Start method

        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);

        // Throws if no object is tagged "Formation" when the weapon starts.
        formation = GameObject.FindWithTag("Formation").transform;
    }

    protected override void Attack()
    {
        base.Attack();

        GameObject spawnedBlast = Instantiate(weaponData.Prefab);
        spawnedBlast.transform.position = SpawnOrigin; //this assumes the blast fire (not the whip and not the bible) 
        // Direction comes from the formation's up axis, not from the weapon's own rotation.
        Vector2 spawnDirection = formation.up; // assuming the player is always facing up

        // scale the blast prefab based on BaseStats.CurrentAttackSize
        Vector3 originalScale = weaponData.Prefab.transform.localScale;
        float attackSize = BaseStats.instance.CurrentAttackSize;
        spawnedBlast.transform.localScale = originalScale * attackSize;

        Transform blastParentTransform = GetBlastParentTransform();
        if (blastParentTransform != null)
        {
            // worldPositionStays is true, so reparenting keeps the spawn position and scale just
            // set.
            spawnedBlast.transform.SetParent(blastParentTransform, true);
        }

        // The blast prefab must have BlastBehaviour.
        spawnedBlast.GetComponent<BlastBehaviour>().DirectionChecker(spawnDirection); //Set the direction to always be up

        // Spawn sharpnels
        SpawnSharpnels(spawnDirection);
    }

    private void SpawnSharpnels(Vector2 blastDirection)
    {
        for (int i = 0; i < numberOfSharpnels; i++)
        {
            // Generate a random angle within the deviation range
            float angle = Random.Range(-deviationRange, deviationRange);

            // Create the base rotation to generate different sharpnel offset
            Quaternion baseRotation = Quaternion.LookRotation(Vector3.forward, blastDirection);
            // Each piece tilts independently by up to plus or minus deviationRange degrees. With
            // 15, the spread is 30 degrees wide.
            Quaternion deviation = Quaternion.Euler(0, 0, angle);
            Quaternion sharpnelRotation = baseRotation * deviation;

            GameObject sharpnel = Instantiate(sharpnelPrefab, SpawnOrigin, sharpnelRotation);

            // Set sharpnel's movement direction based on its rotation
            SharpnelBehaviour sharpnelBehaviour = sharpnel.GetComponent<SharpnelBehaviour>();
            // The prefab must have SharpnelBehaviour. It moves along its rotated up axis.
            sharpnelBehaviour.SetDirection(sharpnelRotation * Vector3.up); // Sharpnel moves along its forward direction
            
            // Scaling the size of the sharpnel based on the attack size
            Vector3 originalScale = sharpnelPrefab.transform.localScale;
            float attackSize = BaseStats.instance.CurrentAttackSize;
            sharpnel.transform.localScale = originalScale * attackSize;
        }
    }
}
