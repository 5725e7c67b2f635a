using UnityEngine;
using System.Collections;

/// <summary>
/// Two-stage projectile that moves towards a random destination around Formation,
/// pauses briefly, then flies towards Formation and gets destroyed if missed.
/// Stage 1: Accelerates towards random destination (initialDestinationDistance from Formation)
/// Stage 2: Pauses briefly, then flies towards Formation from the initial destination
/// </summary>
public class TwoStageProjectile : MonoBehaviour
{
    [Header("Stage 1 Settings")]
    [Tooltip("Distance from Formation to the initial destination")]
    [SerializeField]
    private float initialDestinationDistance = 5f;
    
    [Tooltip("Maximum acceleration during stage 1")]
    [SerializeField]
    private float acceleration = 10f;
    
    [Tooltip("Distance before destination to start decelerating")]
    [SerializeField]
    private float decelerationDistance = 2f;
    
    [Tooltip("Maximum speed reached during stage 1")]
    [SerializeField]
    private float maxSpeed = 15f;
    
    [Header("Stage 2 Settings")]
    [Tooltip("Pause duration after reaching initial destination (in seconds)")]
    [SerializeField]
    private float pauseDuration = 1f;
    
    [Tooltip("Speed during stage 2 (flying towards player)")]
    [SerializeField]
    private float stage2Speed = 20f;
    
    [Tooltip("Time before destruction after stage 2 starts (in seconds)")]
    [SerializeField]
    private float destroyAfterStage2Time = 5f;
    
    [Header("Target Settings")]
    [Tooltip("Name of the Formation GameObject")]
    [SerializeField]
    private string formationName = "Formation";
    
    [Header("Failsafe Settings")]
    [Tooltip("Maximum lifetime of the projectile in seconds. Will be destroyed after this time regardless of stage or movement.")]
    [SerializeField]
    private float maxLifetime = 10f;
    
    /// <summary>
    /// Accelerating moves to Decelerating, which moves to Paused, which moves to Flying; no stage
    /// ever goes back.
    /// </summary>
    private enum Stage
    {
        Stage1_Accelerating,
        Stage1_Decelerating,
        Stage1_Paused,
        Stage2_Flying
    }
    
    private Stage currentStage = Stage.Stage1_Accelerating;
    private Transform formationTransform;
    private Vector3 initialDestination;
    private Vector3 spawnPosition;
    private float currentSpeed = 0f;
    private float stage2StartTime;
    private Vector3 stage2TargetPosition;
    private Vector3 stage2Direction;
    private EnemyProjectile enemyProjectile;
    private float originalEnemyProjectileSpeed;
    private bool isDestroyed;
    private float spawnTime;
    
    void Start()
    {
        // Record spawn time for failsafe
        spawnTime = Time.time;
        
        // Find Formation GameObject
        GameObject formationObj = GameObject.Find(formationName);
        if (formationObj == null)
        {
            Debug.LogError($"[TwoStageProjectile] Formation GameObject '{formationName}' not found!");
            Destroy(gameObject);
            return;
        }
        
        formationTransform = formationObj.transform;
        enemyProjectile = GetComponent<EnemyProjectile>();
        
        // Disable EnemyProjectile's automatic movement and off-screen destruction
        if (enemyProjectile != null)
        {
            originalEnemyProjectileSpeed = enemyProjectile.speed;
            // Speed is zeroed so this script alone moves the object; OnDestroy restores the saved
            // value.
            enemyProjectile.speed = 0f; // Prevent automatic movement
            enemyProjectile.SetDestroyOnOffScreen(false); // Prevent destruction when off-screen
        }
        
        // Store spawn position
        spawnPosition = transform.position;
        
        // Calculate initial destination (random position around Formation)
        CalculateInitialDestination();
        
        // Validate initial destination before proceeding
        if (initialDestination == Vector3.zero && spawnPosition != Vector3.zero)
        {
            Debug.LogWarning($"[TwoStageProjectile] Initial destination calculation failed. Using fallback.");
            // Fallback: use a position based on spawn + random direction
            float fallbackAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
            // The fallback is centred on the spawn point rather than on Formation, at the same
            // distance.
            initialDestination = spawnPosition + new Vector3(
                Mathf.Cos(fallbackAngle) * initialDestinationDistance,
                Mathf.Sin(fallbackAngle) * initialDestinationDistance,
                0f
            );
        }
        
        // Calculate direction to destination
        Vector3 toDestination = initialDestination - spawnPosition;
        // Prevents normalizing a near-zero vector, which would give no usable direction.
        if (toDestination.magnitude < 0.01f)
        {
            // If destination is too close, use a default direction
            toDestination = Vector3.right * initialDestinationDistance;
            initialDestination = spawnPosition + toDestination;
        }
        Vector3 direction = toDestination.normalized;
        
        // Initialize stage 1
        currentStage = Stage.Stage1_Accelerating;
        currentSpeed = 0f; // Start from rest
        
        if (enemyProjectile != null)
        {
            enemyProjectile.SetDirectionOnly(direction);
        }
    }
    
    /// <summary>
    /// Calculates a random destination that is initialDestinationDistance away from Formation.
    /// </summary>
    private void CalculateInitialDestination()
    {
        if (formationTransform == null)
        {
            return;
        }
        
        Vector3 formationPos = formationTransform.position;
        
        // Generate random angle around Formation
        float randomAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        
        // Calculate position at fixed distance from Formation
        initialDestination = formationPos + new Vector3(
            Mathf.Cos(randomAngle) * initialDestinationDistance,
            Mathf.Sin(randomAngle) * initialDestinationDistance,
            0f // Keep Z constant for 2D
        );
    }
    
    void Update()
    {
        if (isDestroyed)
        {
            return;
        }
        
        // Failsafe: Destroy projectile if it's been alive too long
        if (Time.time - spawnTime >= maxLifetime)
        {
            Destroy(gameObject);
            return;
        }
        
        // Ensure initial destination is valid before processing stages
        if (initialDestination == Vector3.zero)
        {
            // Try to recalculate if Formation is now available
            if (formationTransform != null)
            {
                CalculateInitialDestination();
            }
            else
            {
                // Try to find Formation again
                GameObject formationObj = GameObject.Find(formationName);
                if (formationObj != null)
                {
                    formationTransform = formationObj.transform;
                    CalculateInitialDestination();
                }
                else
                {
                    // Formation not found, wait before processing movement
                    return;
                }
            }
        }
        
        switch (currentStage)
        {
            case Stage.Stage1_Accelerating:
                UpdateStage1_Accelerating();
                break;
                
            case Stage.Stage1_Decelerating:
                UpdateStage1_Decelerating();
                break;
                
            case Stage.Stage1_Paused:
                // Paused, do nothing until coroutine finishes
                break;
                
            case Stage.Stage2_Flying:
                UpdateStage2_Flying();
                break;
        }
    }
    
    /// <summary>
    /// Stage 1: Accelerating towards the initial destination.
    /// </summary>
    private void UpdateStage1_Accelerating()
    {
        // Ensure initial destination is valid before moving
        if (initialDestination == Vector3.zero)
        {
            return;
        }
        
        // Accelerate
        currentSpeed = Mathf.Min(currentSpeed + acceleration * Time.deltaTime, maxSpeed);
        
        // Check if we should start decelerating
        Vector3 toDestination = initialDestination - transform.position;
        float distanceToDestination = toDestination.magnitude;
        
        // If destination is too close (shouldn't happen, but be safe), just decelerate
        if (distanceToDestination < 0.01f)
        {
            currentStage = Stage.Stage1_Decelerating;
            return;
        }
        
        // The switch to decelerating happens without moving on that frame, so there is a one-frame
        // hold at the boundary.
        if (distanceToDestination <= decelerationDistance)
        {
            currentStage = Stage.Stage1_Decelerating;
            return;
        }
        
        // Move towards destination
        Vector3 direction = toDestination.normalized;
        transform.position += direction * currentSpeed * Time.deltaTime;
        
        if (enemyProjectile != null)
        {
            enemyProjectile.SetDirectionOnly(direction);
        }
    }
    
    /// <summary>
    /// Stage 1: Decelerating as we approach the destination.
    /// </summary>
    private void UpdateStage1_Decelerating()
    {
        Vector3 toDestination = initialDestination - transform.position;
        float distanceToDestination = toDestination.magnitude;
        
        // Check if we've reached the destination or run out of speed before reaching it
        if (distanceToDestination < 0.1f || currentSpeed <= 0f)
        {
            // Snap to destination
            transform.position = initialDestination;
            currentSpeed = 0f;
            // Entering the paused stage right away stops this method from running again and
            // starting a second pause coroutine.
            currentStage = Stage.Stage1_Paused;
            
            // Start pause coroutine
            StartCoroutine(PauseBeforeStage2());
            return;
        }
        
        // Decelerate based on distance
        float decelerationFactor = distanceToDestination / decelerationDistance;
        // With default values, at 0.5 units out the factor is 0.25 and speed drops by 7.5 per
        // second; speed never goes below zero.
        currentSpeed = Mathf.Max(0f, currentSpeed - acceleration * (1f - decelerationFactor) * Time.deltaTime);
        
        // Move towards destination
        Vector3 direction = toDestination.normalized;
        transform.position += direction * currentSpeed * Time.deltaTime;
        
        if (enemyProjectile != null)
        {
            enemyProjectile.SetDirectionOnly(direction);
        }
    }
    
    /// <summary>
    /// Pauses briefly before transitioning to stage 2.
    /// </summary>
    private IEnumerator PauseBeforeStage2()
    {
        yield return new WaitForSeconds(pauseDuration);
        
        // Check if still valid before transitioning
        if (isDestroyed || gameObject == null)
        {
            yield break;
        }
        
        // Transition to stage 2
        currentStage = Stage.Stage2_Flying;
        stage2StartTime = Time.time;
        
        // Set target to Formation position
        if (formationTransform != null)
        {
            stage2TargetPosition = formationTransform.position;
            // The direction is fixed once here, so the projectile flies in a straight line and
            // does not follow Formation if it moves.
            stage2Direction = (stage2TargetPosition - transform.position).normalized;
            
            if (enemyProjectile != null)
            {
                enemyProjectile.SetDirectionOnly(stage2Direction);
            }
        }
    }
    
    /// <summary>
    /// Stage 2: Flying straight towards the Formation until destroyed.
    /// </summary>
    private void UpdateStage2_Flying()
    {
        // Check if enough time has passed to destroy
        if (Time.time - stage2StartTime >= destroyAfterStage2Time)
        {
            Destroy(gameObject);
            return;
        }
        
        // Fly straight in the predetermined direction
        transform.position += stage2Direction * stage2Speed * Time.deltaTime;
    }
    
    void OnDestroy()
    {
        // Restore EnemyProjectile speed if needed
        if (enemyProjectile != null)
        {
            enemyProjectile.speed = originalEnemyProjectileSpeed;
        }
    }
}
