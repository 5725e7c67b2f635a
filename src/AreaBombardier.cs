using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Tilemaps;

/// <summary>
/// Every attackInterval it throws a batch of arcing projectiles at random floor tiles inside a ring
/// around itself, with a warning at each landing spot.
/// </summary>
public class AreaBombardier : MonoBehaviour
{
    [Header("Attack Timing")]
    [Tooltip("Time between attack sequences")]
    public float attackInterval = 4f;
    [Tooltip("Should start attacking immediately?")]
    public bool attackOnStart = true;

    [Header("Bombardment Settings")]
    [Tooltip("Number of projectiles per attack sequence")]
    [Range(1, 15)]
    public int projectilesPerAttack = 5;
    [Tooltip("Distance from self where projectiles will land")]
    public float attackRadius = 8f;
    [Tooltip("Minimum radius where projectiles can land")]
    public float minAttackRadius = 3f;
    [Tooltip("Minimum distance between projectile landing spots")]
    public float minProjectileSpacing = 2f;
    [Tooltip("Maximum attempts to find suitable landing spot")]
    public int maxPlacementAttempts = 20;
    [Tooltip("Time between throwing each projectile")]
    [Range(0f, 0.5f)]
    public float projectileSpacing = 0.1f;

    [Header("Projectile Motion")]
    [Tooltip("Time projectiles take to reach their target")]
    public float projectileFlightTime = 1.2f;
    [Tooltip("Height of the projectile's arc")]
    public float arcHeight = 4f;
    [Tooltip("How long warnings stay visible")]
    public float warningDuration = 1.5f;

    [Header("Prefabs")]
    [Tooltip("Warning indicator that appears at target position")]
    public GameObject warningPrefab;
    [Tooltip("Projectile object that follows the arc")]
    public GameObject projectilePrefab;
    [Tooltip("Point where projectiles are thrown from")]
    public Transform throwPoint;

    [Header("Position Validation")]
    [Tooltip("Floor tilemap to validate bomb landing positions")]
    public Tilemap floorTilemap;

    private List<GameObject> activeBombs = new List<GameObject>();
    private List<GameObject> activeWarnings = new List<GameObject>();
    private List<Coroutine> activeCoroutines = new List<Coroutine>();

    private float attackTimer;
    private bool isAttacking;

    private void Start()
    {
        ValidateComponents();
        
        if (attackOnStart)
        {
            attackTimer = attackInterval; // Attack immediately
        }
        else
        {
            // Without attackOnStart, the first attack comes after half an interval.
            attackTimer = attackInterval * 0.5f; // Half delay
        }
    }

    private void ValidateComponents()
    {
        if (warningPrefab == null)
        {
            Debug.LogError("❌ Warning prefab not assigned on " + gameObject.name);
        }
        
        if (throwPoint == null)
        {
            throwPoint = transform; // Default to self
            Debug.LogWarning("⚠️ Throw point not assigned on " + gameObject.name + ". Using self as throw point.");
        }
        
        // Auto-find Floor tilemap if not assigned
        if (floorTilemap == null)
        {
            GameObject floorObject = GameObject.Find("Floor");
            if (floorObject != null)
            {
                floorTilemap = floorObject.GetComponent<Tilemap>();
                if (floorTilemap != null)
                {
                    Debug.Log("✅ Found Floor tilemap automatically on " + gameObject.name);
                }
                else
                {
                    Debug.LogWarning("⚠️ Found Floor GameObject but no Tilemap component on " + gameObject.name);
                }
            }
            else
            {
                Debug.LogWarning("⚠️ Floor tilemap not assigned and no 'Floor' GameObject found on " + gameObject.name + ". Bombs may land anywhere!");
            }
        }
    }

    private void Update()
    {
        // The timer stays frozen while a sequence runs, so the interval counts from the end of the
        // previous attack.
        if (isAttacking) return;

        attackTimer += Time.deltaTime;

        if (attackTimer >= attackInterval)
        {
            attackTimer = 0f;
            StartAttackSequence();
        }
    }

    private void StartAttackSequence()
    {
        isAttacking = true;
        StartCoroutine(ThrowBombardment());
    }

    private void OnDisable()
    {
        // Coroutines stop when the object is deactivated, so the sequence cannot finish on its own.
        isAttacking = false;
    }

    private IEnumerator ThrowBombardment()
    {
        // Generate all target positions
        List<Vector2> targetPositions = GenerateTargetPositions();
        
        for (int i = 0; i < targetPositions.Count; i++)
        {
            Vector2 targetPosition = targetPositions[i];
            
            // Spawn warning at target position
            GameObject warning = Instantiate(warningPrefab, targetPosition, Quaternion.identity);
            // Tracking lets OnDestroy remove warnings that are still present if this object dies
            // early.
            activeWarnings.Add(warning);
            Destroy(warning, warningDuration);
            
            // Spawn projectile at throw point (only if projectile prefab exists)
            if (projectilePrefab != null)
            {
                GameObject projectile = Instantiate(projectilePrefab, throwPoint.position, Quaternion.identity);
                activeBombs.Add(projectile);
                
                // Start projectile arc movement
                Coroutine moveCoroutine = StartCoroutine(MoveInArc(projectile, throwPoint.position, targetPosition, arcHeight, projectileFlightTime));
                activeCoroutines.Add(moveCoroutine);
            }
            
            // Small delay between each projectile for staggered effect
            if (i < targetPositions.Count - 1) // Don't delay after the last projectile
            {
                yield return new WaitForSeconds(projectileSpacing);
            }
        }
        
        // Wait for attack to complete
        yield return new WaitForSeconds(Mathf.Max(warningDuration, projectileFlightTime));

        isAttacking = false;
    }

    private List<Vector2> GenerateTargetPositions()
    {
        List<Vector2> targetPositions = new List<Vector2>();
        
        // Attempts are capped at maxPlacementAttempts per projectile, so with 5 projectiles and 20
        // attempts at most 100 candidates are tried, and fewer than projectilesPerAttack targets
        // may come back.
        for (int attempt = 0; targetPositions.Count < projectilesPerAttack && attempt < maxPlacementAttempts * projectilesPerAttack; attempt++)
        {
            Vector2 candidatePosition = GetRandomPositionInRing();
            
            // Check if position is on a Floor tile
            if (!IsPositionOnFloorTile(candidatePosition))
            {
                continue; // Try again if not on Floor tile
            }
            
            // Check if candidate position is far enough from all existing positions
            bool isValidPosition = true;
            foreach (Vector2 existingPosition in targetPositions)
            {
                if (Vector2.Distance(candidatePosition, existingPosition) < minProjectileSpacing)
                {
                    isValidPosition = false;
                    break;
                }
            }
            
            if (isValidPosition)
            {
                targetPositions.Add(candidatePosition);
            }
        }
        
        // Ensure we have at least one position
        if (targetPositions.Count == 0)
        {
            Debug.LogWarning("⚠️ No valid Floor tile positions found for bombing on " + gameObject.name + ". Using fallback position.");
            targetPositions.Add(GetFallbackPosition());
        }
        
        return targetPositions;
    }

    private Vector2 GetRandomPositionInRing()
    {
        // Generate random angle (0 to 360 degrees)
        float angle = UnityEngine.Random.Range(0f, 360f) * Mathf.Deg2Rad;
        
        // Generate random distance within ring
        float distance = UnityEngine.Random.Range(minAttackRadius, attackRadius);
        
        // Convert to Cartesian coordinates
        Vector2 offset = new Vector2(
            Mathf.Cos(angle) * distance,
            Mathf.Sin(angle) * distance
        );
        
        return (Vector2)transform.position + offset;
    }

    private bool IsPositionOnFloorTile(Vector2 worldPosition)
    {
        if (floorTilemap == null)
        {
            // Without a tilemap every position counts as floor.
            return true; // If no tilemap assigned, allow anywhere
        }
        
        Vector3Int cellPosition = floorTilemap.WorldToCell(worldPosition);
        return floorTilemap.GetTile(cellPosition) != null;
    }

    private Vector2 GetFallbackPosition()
    {
        if (floorTilemap == null)
        {
            return (Vector2)transform.position + Vector2.right * minAttackRadius;
        }
        
        // Try to find any floor tile at twice the attack radius
        float searchRadius = attackRadius * 2f; // Double the radius for fallback search
        int searchAttempts = 50;
        
        for (int i = 0; i < searchAttempts; i++)
        {
            // Tries 50 evenly spaced angles, 7.2 degrees apart, on a circle of twice attackRadius.
            float angle = (float)i / searchAttempts * 360f * Mathf.Deg2Rad;
            Vector2 candidatePosition = (Vector2)transform.position + 
                new Vector2(Mathf.Cos(angle) * searchRadius, Mathf.Sin(angle) * searchRadius);
            
            if (IsPositionOnFloorTile(candidatePosition))
            {
                return candidatePosition;
            }
        }
        
        // Ultimate fallback - just use a position close to center
        return (Vector2)transform.position + Vector2.right * minAttackRadius;
    }

    private IEnumerator MoveInArc(GameObject projectile, Vector2 start, Vector2 end, float height, float duration)
    {
        float elapsed = 0f;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            // Progress can slightly pass 1 on the last frame, overshooting the target by a little.
            float progress = elapsed / duration;

            // Calculate horizontal position (linear interpolation)
            Vector2 horizontalPos = Vector2.Lerp(start, end, progress);

            // Calculate vertical arc using sine wave
            float verticalOffset = Mathf.Sin(progress * Mathf.PI) * height;

            // Combine horizontal and vertical movement
            Vector2 currentPosition = horizontalPos;
            currentPosition.y += verticalOffset;

            if (projectile != null)
            {
                Vector2 previousPosition = projectile.transform.position;
                projectile.transform.position = currentPosition;

                // Rotate projectile to follow arc direction
                if (elapsed > 0f)
                {
                    // The heading comes from the frame-to-frame movement, so the projectile tilts
                    // along the arc.
                    Vector2 velocity = (currentPosition - previousPosition).normalized;
                    float angle = Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg;
                    projectile.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                }
            }

            yield return null;
        }

        // Clean up projectile when it reaches target
        if (projectile != null)
        {
            activeBombs.Remove(projectile);
            Destroy(projectile);
        }
    }

    private void OnDestroy()
    {
        // Clean up all coroutines
        foreach (Coroutine coroutine in activeCoroutines)
        {
            if (coroutine != null)
                StopCoroutine(coroutine);
        }
        activeCoroutines.Clear();

        // Clean up any remaining bombs
        foreach (GameObject bomb in activeBombs)
        {
            if (bomb != null)
                Destroy(bomb);
        }
        activeBombs.Clear();

        // Clean up any remaining warnings
        foreach (GameObject warning in activeWarnings)
        {
            if (warning != null)
                Destroy(warning);
        }
        activeWarnings.Clear();
    }

    // Visual debugging
    private void OnDrawGizmosSelected()
    {
        // Draw attack radius
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, attackRadius);
        
        // Draw minimum radius
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, minAttackRadius);
        
        // Draw sample target positions during play mode
        if (Application.isPlaying)
        {
            Gizmos.color = Color.green;
            
            // Show a freshly generated set of target positions
            List<Vector2> previewPositions = GenerateTargetPositions();
            foreach (Vector2 pos in previewPositions)
            {
                Gizmos.DrawSphere(pos, 0.3f);
                Gizmos.DrawLine(transform.position, pos);
            }
        }
    }
}
