using System.Collections;
using UnityEngine;

/// <summary>
/// Umbrella that grows out from the orbit centre, fires rings of bullets on a cooldown, destroys
/// enemy bullets it touches, then shrinks back and destroys itself.
/// </summary>
public class UmbrellaBehaviourE : MeleeWeaponBehaviour
{
    public float finalSize = 1f; // The final size of the umbrella
    public float transitionTime = 1f; // Time it takes for the umbrella to fully open
    public float maxDistance = 3f; // Maximum distance of the umbrella from the player during transition

    /// <summary>
    /// Stored in radians; OpenUmbrella uses it directly with Mathf.Cos and Mathf.Sin.
    /// </summary>
    private float initialOrbitAngle;

    [Header("Bullet Firing")]
    public float bulletCooldown = 2f; // Time interval between firing bullets 🔥
    public float bulletOffset = 1f; // Distance the bullet spawns from the umbrella 🎯
    public GameObject bulletPrefab; // Bullet prefab reference 🎯
    public GameObject muzzleFlashPrefab; // Muzzle flash prefab reference 🔥

    private float bulletTimer; // Timer to track firing intervals ⏰

    protected override void Start()
    {
        StartCoroutine(OpenUmbrella()); // Start the opening animation
        // Must run before Invoke below, which reads the adjusted lifetime to time the close.
        destroyAfterSeconds = CalculateDestroyAfterSeconds(); // Adjust lifetime based on cooldown
        // Closing starts at destroyAfterSeconds and then takes another transitionTime, so the
        // umbrella lives destroyAfterSeconds plus transitionTime in total.
        Invoke("CloseUmbrella", destroyAfterSeconds); // Schedule the closing animation before destroying the umbrella

        // Start the bullet-firing sequence 🔫
        bulletTimer = bulletCooldown;
        StartCoroutine(BulletFiringCoroutine());
    }

    private IEnumerator BulletFiringCoroutine()
    {
        // Runs until the umbrella is destroyed, which stops this coroutine with it.
        while (true)
        {
            // Wait for the cooldown duration before firing another round ⏱️
            yield return new WaitForSeconds(bulletCooldown);

            // Fire bullets in 8 directions with a sequential delay 🎯
            yield return StartCoroutine(FireBulletsInEightDirections());
        }
    }

    /// <summary>
    /// With the 0.05 second gap between shots, a ring of eight takes about 0.4 seconds, and that
    /// time is added on top of bulletCooldown for each round.
    /// </summary>
    private IEnumerator FireBulletsInEightDirections()
    {
        // Bullet i goes out at i times 45 degrees, counterclockwise from +X: 0, 45, 90 and so on
        // up to 315.
        for (int i = 0; i < 8; i++)
        {
            // Calculate the angle for this bullet in degrees
            float angle = i * 45f; // 360° / 8 directions = 45° per bullet

            // Calculate the direction using a rotation around the Z-axis (2D)
            Vector3 direction = Quaternion.Euler(0, 0, angle) * Vector3.right;

            // Spawn the position with the offset
            Vector3 spawnPosition = transform.position + direction * bulletOffset;

            // Instantiate a bullet and retrieve the ProjectileWeaponBehaviour 🔥
            GameObject bullet = Instantiate(bulletPrefab, spawnPosition, Quaternion.identity);
            ProjectileWeaponBehaviour projectileBehaviour = bullet.GetComponent<ProjectileWeaponBehaviour>();

            // A prefab without ProjectileWeaponBehaviour still spawns, but it gets no direction.
            if (projectileBehaviour != null)
            {
                // Set the direction using DirectionChecker()
                projectileBehaviour.DirectionChecker(direction);
            }
            else
            {
                Debug.LogWarning("ProjectileWeaponBehaviour component not found on the bullet prefab! 😕");
            }

            // Play the weapon fire sound 🎵
            if (onHitSound != null)
            {
                SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX, 0.8f);
            }

            // Spawn muzzle flash
            if (muzzleFlashPrefab != null)
            {
                GameObject flash = Instantiate(muzzleFlashPrefab, spawnPosition, Quaternion.identity);
                // Setting transform.right turns the flash so its local X axis points along the
                // bullet's path.
                flash.transform.right = direction; // Align flash to bullet direction
                Destroy(flash, 0.2f); // Destroy flash after a short duration
            }

            // Wait a short delay before firing the next bullet 🕒
            yield return new WaitForSeconds(0.05f); // Adjust delay as needed
        }

        Debug.Log("Fired bullets in 8 directions sequentially! 🎆");
    }


    /// <summary>
    /// Takes degrees. It must be called before the first frame of OpenUmbrella, or the umbrella
    /// opens toward angle 0. UmbrellaOrbit calls it in the same frame it instantiates the umbrella.
    /// </summary>
    public void SetInitialOrbitAngle(float angle)
    {
        // Convert degrees to radians
        initialOrbitAngle = angle * Mathf.Deg2Rad;
    }

    private IEnumerator OpenUmbrella()
    {
        float elapsedTime = 0f;
        // Starts from zero scale and the parent's origin, so the umbrella grows outward from the
        // orbit centre.
        Vector3 initialScale = Vector3.zero;
        Vector3 targetScale = Vector3.one * finalSize;

        // Initial position at the player's position
        Vector3 initialPosition = Vector3.zero;

        // Calculate target position at maxDistance along the unique orbit angle
        Vector3 targetPosition = new Vector3(Mathf.Cos(initialOrbitAngle), Mathf.Sin(initialOrbitAngle), 0) * maxDistance;

        // Play the weapon fire sound 🎵
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.8f);
        }

        // The loop ends before t reaches 1, so the exact values are set after it. If
        // transitionTime is 0 or less, the loop is skipped and the umbrella snaps straight to its
        // target.
        while (elapsedTime < transitionTime)
        {
            // Interpolate the scale and position of the umbrella
            transform.localScale = Vector3.Lerp(initialScale, targetScale, elapsedTime / transitionTime);
            transform.localPosition = Vector3.Lerp(initialPosition, targetPosition, elapsedTime / transitionTime);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure final scale and position are set
        transform.localScale = targetScale;
        transform.localPosition = targetPosition;
    }

    private void CloseUmbrella()
    {
        StartCoroutine(CloseUmbrellaRoutine());
    }

    private IEnumerator CloseUmbrellaRoutine()
    {
        // Closing animation and destroy
        float elapsedTime = 0f;
        // The close starts from the full finalSize, not the current scale. If it begins before
        // opening finishes, the scale jumps up first.
        Vector3 initialScale = Vector3.one * finalSize;
        Vector3 targetScale = Vector3.zero;

        // Starts from wherever the umbrella is now, so it pulls back to the centre from its
        // current spot.
        Vector3 initialPosition = transform.localPosition;
        Vector3 targetPosition = Vector3.zero;

        while (elapsedTime < transitionTime)
        {
            transform.localScale = Vector3.Lerp(initialScale, targetScale, elapsedTime / transitionTime);
            transform.localPosition = Vector3.Lerp(initialPosition, targetPosition, elapsedTime / transitionTime);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        Destroy(gameObject); // Destroy the umbrella after closing
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        // Call the base method to handle MeleeWeaponBehaviour specific logic
        base.OnTriggerStay2D(col);

        // Additional logic specific to UmbrellaBehaviourE: destroy bullets with the "EnemyBullet" tag
        if (col.CompareTag("EnemyBullet"))
        {
            // This runs every physics step the bullet overlaps, after the base melee handling.
            Destroy(col.gameObject); // Destroy the enemy bullet
        }
    }

}
