using UnityEngine;
using AudioEnums;

/// <summary>
/// A wind weapon that also launches a sakura petal on its own timer, separate from the attack
/// cooldown.
/// </summary>
public class SwordWindControllerE : WeaponController
{
    [Header("Sakura Settings")]
    public GameObject sakuraPrefab; // Reference to the sakura prefab
    public float sakuraCooldown = 5f; // Cooldown time for launching sakura
    private float sakuraTimer; // Timer to track cooldown

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    protected override void Start()
    {
        base.Start();

        // Create a new record entry in Score Manager
        ScoreManager.instance.CreateNewRecord(
                                                weaponData.WeaponDisplayName, 
                                                weaponData.Damage,
                                                weaponData.Icon, 
                                                weaponData.OwnerPortrait,
                                                weaponData.WeaponLevel);

        // Starting the timer full delays the first petal by one full cooldown instead of firing at
        // once.
        sakuraTimer = sakuraCooldown; // Initialize cooldown timer

    }

    protected override void Update()
    {
        // The base cooldown and attack run first; the petal timer ticks every frame regardless of
        // enemies.
        base.Update();

        LaunchSakura();
    }

    protected override void Attack()
    {
        // Generate a random direction within the unit circle
        Vector3 direction = Random.insideUnitCircle.normalized;

        // Instantiate the projectiles
        InstantiateProjectile(direction);

        // Reset cooldown
        ResetCooldown();
    }

    /// <summary>
    /// Identical to SwordWindController's spawn logic; changes should be applied to both.
    /// </summary>
    private void InstantiateProjectile(Vector3 direction)
    {
        // Instantiate a wind projectile
        GameObject projectile = Instantiate(
                                            weaponData.Prefab,
                                            transform.position,
                                            Quaternion.identity
                                            );

        // Get the SwordWindBehaviour component of the instantiated projectile and set its direction
        SwordWindBehaviour windBehaviour = projectile.GetComponent<SwordWindBehaviour>();
        if (windBehaviour != null)
        {
            windBehaviour.SetDirection(direction);
        }
        else
        {
            // The log text names SwordWindController, not this class.
            Debug.LogError("SwordWindController: The instantiated projectile does not have a SwordWindBehaviour component.");
        }
    }

    private void LaunchSakura()
    {
        // Countdown the cooldown timer
        sakuraTimer -= Time.deltaTime;

        // At most one petal launches per frame, even if the timer overshoots by more than one
        // cooldown.
        if (sakuraTimer <= 0f)
        {
            // Pick a random launch direction
            Vector3 direction = Random.insideUnitCircle.normalized;

            // Create a sakura prefab instance
            GameObject sakura = Instantiate(sakuraPrefab, transform.position, Quaternion.identity);

            SakuraBehaviour behaviour = sakura.GetComponent<SakuraBehaviour>();

            if (behaviour != null)
            {
                behaviour.SetDirection(direction);
            }
            else
            {
                Debug.LogWarning("Sakura prefab doesn't have SakuraBehaviour component. 😕");
            }

            // Reset the cooldown timer
            sakuraTimer = sakuraCooldown;

            // Log when a sakura is launched
            Debug.Log("Launched a sakura! 🌸");
        }
    }
}
