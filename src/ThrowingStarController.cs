using UnityEngine;
/// <summary>
/// Throws a fan of stars centered on the formation's facing, then restarts the cooldown.
/// </summary>
public class ThrowingStarController : WeaponController
{
    public float deviationAngle = 10f; // Angle between each star
    private Transform m_formation; // the Character's formation

    protected override void Start()
    {
        base.Start();
        ScoreManager.instance.CreateNewRecord(
            weaponData.WeaponDisplayName,
            weaponData.Damage,
            weaponData.Icon,
            weaponData.OwnerPortrait,
            weaponData.WeaponLevel
        );
        // Throws in Start if no object is tagged Formation.
        m_formation = GameObject.FindWithTag("Formation").transform; 
    }    

    protected override void Attack()
    {
        if (weaponData.Prefab == null)
        {
            Debug.LogError("ThrowingStarController: ThrowingStar prefab is not assigned.");
            return;
        }

        if (CanFire != null && !CanFire()) // Check if firing is allowed
        {
            return;
        }

        // Centers the fan: 3 stars at 10 degrees give offsets −10, 0 and +10.
        float angleOffset = deviationAngle * (amount - 1) / 2;
        Vector3 attackDirection = m_formation.up;

        for (int i = 0; i < amount; i++)
        {
               // Determine the direction of the star
            float rotationOffset = deviationAngle * i - angleOffset; // Calculate rotation offset
            Vector3 starDirection = Quaternion.Euler(0, 0, rotationOffset) * attackDirection; // Apply rotation

            // Instantiate the star at the character's position
            GameObject spawnedStar = Instantiate(weaponData.Prefab, transform.position, Quaternion.identity); // Instantiate star without applying formation's rotation
            float m_scale = BaseStats.instance.CurrentAttackSize;
            Vector3 originalScale = weaponData.Prefab.transform.localScale; // Get the original scale from the prefab
            spawnedStar.transform.localScale = originalScale * m_scale; // Apply the original scale multiplied by m_scale

            // Set the direction of the star
            spawnedStar.GetComponent<ThrowingStarBehaviour>().DirectionChecker(starDirection);
        }

        ResetCooldown(); // Reset the cooldown after spawning the stars
    }
}
