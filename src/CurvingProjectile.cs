using UnityEngine;

public class CurvingProjectile : MonoBehaviour
{
    [Header("Movement Settings")]
    [SerializeField]
    private float initialXSpeed = 10f;

    [SerializeField]
    private float curveRate = 5f;

    [Header("Y Speed Settings")]
    [SerializeField]
    private float ySpeedMin = 2f;

    [SerializeField]
    private float ySpeedMax = 8f;

    [Header("Lifetime")]
    [SerializeField]
    private float lifetime = 5f;

    [Header("Target Settings")]
    [SerializeField]
    private string targetTag = "Player";

    [SerializeField]
    private bool randomizeInitialDirection = false;

    private float currentXSpeed;
    private float currentYSpeed;
    private float elapsedTime;
    private EnemyProjectile enemyProjectile;
    private float originalEnemyProjectileSpeed;
    private bool shouldDecreaseXSpeed;

    private void Start()
    {
        // Get the EnemyProjectile component and set its speed to 0
        enemyProjectile = GetComponent<EnemyProjectile>();
        if (enemyProjectile != null)
        {
            // Store original speed so it can be restored on destroy
            originalEnemyProjectileSpeed = enemyProjectile.speed;

            // Set EnemyProjectile speed to 0 so it doesn't move
            enemyProjectile.speed = 0f;
        }

        // Initialize speeds
        currentXSpeed = initialXSpeed;

        // Flip initial X direction if enabled
        if (randomizeInitialDirection)
        {
            currentXSpeed = -currentXSpeed;
        }

        // Determine direction for gradual deceleration
        shouldDecreaseXSpeed = currentXSpeed > 0;

        // Set initial Y speed based on target position
        CalculateYSpeed();
    }

    private void CalculateYSpeed()
    {
        // Get random Y speed magnitude
        float randomYSpeed = Random.Range(ySpeedMin, ySpeedMax);

        // Try to find target
        GameObject target = GameObject.FindGameObjectWithTag(targetTag);
        if (target != null)
        {
            float targetY = target.transform.position.y;
            float currentY = transform.position.y;

            // Set Y speed direction based on target position
            currentYSpeed = (targetY > currentY) ? randomYSpeed : -randomYSpeed;
        }
        else
        {
            // No target found, just use positive (upward) direction
            currentYSpeed = randomYSpeed;
        }
    }

    private void OnDestroy()
    {
        // Restore original speed if component exists
        if (enemyProjectile != null)
        {
            enemyProjectile.speed = originalEnemyProjectileSpeed;
        }
    }

    private void Update()
    {
        // Lifetime management
        elapsedTime += Time.deltaTime;
        if (elapsedTime >= lifetime)
        {
            Destroy(gameObject);
            return;
        }

        // X speed deceleration logic
        if (shouldDecreaseXSpeed)
        {
            // Gradually decrease X speed
            currentXSpeed -= curveRate * Time.deltaTime;
        }
        else
        {
            // Gradually increase X speed
            currentXSpeed += curveRate * Time.deltaTime;
        }

        // Combine speeds into movement vector
        Vector2 movement = new Vector2(currentXSpeed, currentYSpeed);

        // Update EnemyProjectile direction based on movement vector
        if (enemyProjectile != null && movement.magnitude > 0.1f)
        {
            enemyProjectile.SetDirectionOnly(movement.normalized);
        }

        // Move the projectile directly with transform instead of relying on EnemyProjectile movement
        transform.Translate(movement * Time.deltaTime);
    }
}
