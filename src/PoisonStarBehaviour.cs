using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A star that speeds up from rest toward a random on-screen enemy, curving gradually, and is
/// destroyed once it leaves the camera view.
/// </summary>
public class PoisonStarBehaviour : ProjectileWeaponBehaviour
{
    private float trackingSpeed = 0.5f;    // Speed at which the PoisonStar adjusts its direction towards the target (reduced for less direct pursuit)
    private float acceleration = 50f;      // Acceleration rate (increased for faster acceleration)
    private Transform target;             // The enemy's position (set dynamically)
    private Camera mainCamera;            // Reference to the main camera

    private float currentVelocity;        // Current velocity

    protected override void Start()
    {
        base.Start();
        mainCamera = Camera.main;  // Find the main camera in the scene
        // Targeting runs before the speed is set, so the 10% velocity set in SetInitialDirection
        // uses the base class speed and is then cleared to zero below.
        FindRandomTarget();  // Find a random target when the weapon is instantiated
        // Without a target the star drifts in a random unit direction.
        if (direction == Vector3.zero)
        {
            direction = Random.insideUnitCircle.normalized;  // Random direction for movement
        }
        currentSpeed = (weaponData != null) ? weaponData.Speed : 5f;
        currentVelocity = 0f;  // Start with zero velocity

        Debug.Log($"Start - Direction: {direction}, Speed: {currentSpeed}, Initial Velocity: {currentVelocity}, Initial Position: {transform.position}");
        StartCoroutine(CheckVisibility());  // Start the visibility check coroutine
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 1f);
        }
    }

    void Update()
    {
        // Accelerate towards the max speed
        currentVelocity = Mathf.Min(currentVelocity + (acceleration * Time.deltaTime), currentSpeed);

        // Move the PoisonStar in its current direction with the current velocity
        Vector3 move = direction * currentVelocity * Time.deltaTime;
        transform.position += move;

        // Adjust rotation to match the movement direction
        if (move != Vector3.zero)
        {
            float angle = Mathf.Atan2(move.y, move.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle + angleAdjust)); // Adjust angle based on sprite orientation
        }

        // Adjust direction towards the target slightly over time
        if (target != null)
        {
            Vector3 directionToTarget = (target.position - transform.position).normalized;
            // Lerp factor is 0.5 per second times the frame time, so turning is slow; the result
            // is not normalized and can shorten the step length mid-turn.
            direction = Vector3.Lerp(direction, directionToTarget, trackingSpeed * Time.deltaTime);
        }
    }

    void FindRandomTarget()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        enemies = enemies.Concat(GameObject.FindGameObjectsWithTag("GroundEnemy")).ToArray();
        if (enemies.Length > 0)
        {
            List<GameObject> visibleEnemies = new List<GameObject>();

            foreach (GameObject enemy in enemies)
            {
                // IsVisible needs mainCamera, so this must run after Camera.main is cached in
                // Start.
                if (IsVisible(enemy.transform.position))
                {
                    visibleEnemies.Add(enemy);
                }
            }

            if (visibleEnemies.Count > 0)
            {
                int randomIndex = Random.Range(0, visibleEnemies.Count);
                target = visibleEnemies[randomIndex].transform;
                Debug.Log($"PoisonStar targeting: {target.name}"); // Debug statement to log the selected target
                SetInitialDirection();
            }
        }

        if (target == null)
        {
            Debug.LogWarning("No visible enemies found for PoisonStar to target!");
        }
    }

    void SetInitialDirection()
    {
        if (target != null)
        {
            direction = (target.position - transform.position).normalized;
            currentVelocity = currentSpeed * 0.1f;  // Start with a low velocity to avoid immediate hit
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle + angleAdjust)); // Adjust angle based on sprite orientation
        }
    }

    bool IsVisible(Vector3 worldPosition)
    {
        Vector3 viewportPosition = mainCamera.WorldToViewportPoint(worldPosition);
        // Viewport 0..1 on both axes is inside the view; z above 0 excludes points behind the
        // camera.
        return viewportPosition.x >= 0 && viewportPosition.x <= 1 && viewportPosition.y >= 0 && viewportPosition.y <= 1 && viewportPosition.z > 0;
    }

    IEnumerator CheckVisibility()
    {
        while (true)
        {
            if (!IsVisible(transform.position))
            {
                Debug.Log("PoisonStar exited camera view. Destroying.");
                Destroy(gameObject);
                yield break;
            }

            // Checked every 0.5 seconds, so a star can sit up to that long off screen before it is
            // destroyed.
            yield return new WaitForSeconds(0.5f);  // Check visibility every 0.5 seconds
        }
    }

    public override float GetCurrentDamage()
    {
        // Example: 10 damage, might 1.2, front/back 0.5 gives 10 × 1.2 × 1.5 = 18.
        return currentDamage * BaseStats.instance.CurrentMight * (1 + BaseStats.instance.CurrentFrontBack);
    }
}
