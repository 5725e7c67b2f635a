/*
 * A temporary turret that lives for lifetime seconds and then destroys itself, firing an
 * EnemyProjectile at a located player every fireRate seconds. Player lookup tries a tag first,
 * then a set of fixed names, then any object whose name contains "player". The lookup repeats
 * every playerSearchInterval while no target is held.
 */
using UnityEngine;

public class ProjectileShooter : MonoBehaviour
{
    [Header("Projectile Settings")]
    [SerializeField] private GameObject projectilePrefab;
    /// <summary>
    /// Seconds between shots rather than shots per second: 0.5 gives two shots each second.
    /// </summary>
    [SerializeField] private float fireRate = 1f;
    [SerializeField] private float lifetime = 5f;
    [SerializeField] private float projectileSpeed = 10f;

    [Header("Target Settings")]
    [SerializeField] private string playerTag = "Player";
    [SerializeField] private string[] fallbackPlayerTags = { "Position", "Formation" };
    [SerializeField] private float playerSearchInterval = 1f; // How often to search for player if lost

    private Transform playerTransform;
    private float nextFireTime;
    private float destroyTime;
    private float nextPlayerSearchTime;

    void Start()
    {
        // Setting the fire time to now makes the first shot fire on the first Update.
        nextFireTime = Time.time;
        destroyTime = Time.time + lifetime;
        nextPlayerSearchTime = Time.time;
        
        FindPlayer();
    }

    void Update()
    {
        // Check if lifetime is over
        if (Time.time >= destroyTime)
        {
            Destroy(gameObject);
            return;
        }

        // Update player target periodically
        if (playerTransform == null && Time.time >= nextPlayerSearchTime)
        {
            FindPlayer();
            nextPlayerSearchTime = Time.time + playerSearchInterval;
        }

        // Fire projectiles at defined intervals
        if (Time.time >= nextFireTime)
        {
            FireProjectile();
            nextFireTime = Time.time + fireRate;
        }
    }

    private void FindPlayer()
    {
        // First try to find by primary tag
        GameObject playerObject = GameObject.FindGameObjectWithTag(playerTag);
        
        if (playerObject != null)
        {
            playerTransform = playerObject.transform;
            Debug.Log($"🎯 ProjectileShooter found player by tag '{playerTag}': {playerObject.name}");
            return;
        }

        // Try common player object names
        foreach (string fallbackName in new string[] { "Player", "PlayerCharacter", "PlayerController", "PlayerObject" })
        {
            playerObject = GameObject.Find(fallbackName);
            if (playerObject != null)
            {
                playerTransform = playerObject.transform;
                Debug.Log($"🎯 ProjectileShooter found player by name '{fallbackName}': {playerObject.name}");
                return;
            }
        }

        // Last resort: find any object with "Player" in its name
        GameObject[] allObjects = FindObjectsOfType<GameObject>();
        foreach (GameObject obj in allObjects)
        {
            if (obj.name.ToLower().Contains("player"))
            {
                playerTransform = obj.transform;
                Debug.Log($"🎯 ProjectileShooter found potential player by name containing 'player': {obj.name}");
                return;
            }
        }

        Debug.LogWarning($"⚠️ ProjectileShooter could not find player with tag '{playerTag}'");
        Debug.LogWarning($"⚠️ Available objects with 'Player' in name:");
        foreach (GameObject obj in allObjects)
        {
            if (obj.name.ToLower().Contains("player"))
            {
                Debug.LogWarning($"   - {obj.name} (Tag: {obj.tag})");
            }
        }
    }

    private void FireProjectile()
    {
        // Calculate direction towards player
        Vector2 fireDirection;
        
        if (playerTransform != null)
        {
            // Casting to Vector2 drops z, so depth differences do not tilt the aim.
            fireDirection = ((Vector2)playerTransform.position - (Vector2)transform.position).normalized;
        }
        else
        {
            // Fallback to horizontal direction if no player found
            fireDirection = Vector2.right;
            // This warning repeats with every shot fired without a target.
            Debug.LogWarning("⚠️ ProjectileShooter firing in fallback direction (no player found)");
        }

        // Create projectile at the same position as the ShootPoint
        EnemyProjectile projectile = Instantiate(projectilePrefab, transform.position, Quaternion.identity).GetComponent<EnemyProjectile>();
        if (projectile != null)
        {
            projectile.speed = projectileSpeed;
            projectile.SetDirection(fireDirection);
        }
    }
}
