/*
 * Moves an object in a straight line at a fixed speed and leaves a trail of copies of a prefab
 * behind it: one copy when it starts, then one every spawnInterval seconds, until
 * selfDestructTimer runs out and it destroys itself. With an interval of 1 and a timer of 5, that
 * gives about five copies. Each copy is aimed along the spawner's own direction, by whichever
 * component it has, checked in a fixed order. SetDirection (or SetDirectionTowardsPlayer) must run
 * before Start, for example right after instantiation; otherwise the first copy is left unaimed
 * and the spawner stands still.
 */
using UnityEngine;using System.Linq;

public class MovingSpawner : MonoBehaviour
{
    [Header("Movement Settings")]
    public float speed = 10f;
    [SerializeField] private bool shouldRotate = true;
    /// <summary>
    /// Degrees added to the travel angle before the spawner is rotated, so a sprite drawn pointing
    /// another way still faces its travel direction.
    /// </summary>
    [SerializeField] private float rotationOffset = -90f; // Draai standaard 90 graden

    [Header("Spawning Settings")]
    [SerializeField] private GameObject prefabToSpawn; // Drag hier je projectiel prefab naartoe
    [SerializeField] private float spawnInterval = 1f; // Hoe vaak spawnen (in seconden)

    [Header("Self Destruct Settings")]
    [SerializeField] private float selfDestructTimer = 5f; // Tijd tot zelfvernietiging

    /// <summary>
    /// A unit vector, or zero while no direction has been set; zero stops both movement and the
    /// aiming of spawned copies.
    /// </summary>
    protected Vector2 direction;
    private float lastSpawnTime;
    /// <summary>
    /// Seconds this spawner has lived, added up in Update and compared with selfDestructTimer.
    /// </summary>
    private float currentLifetime;

    public void SetDirection(Vector2 direction)
    {
        // A zero input stays zero, so the spawner stays put; the rotation below then falls back to
        // rotationOffset, because Atan2(0,0) is 0.
        this.direction = direction.normalized;
        Debug.Log($"MovingSpawner: Direction set to {this.direction}");

        if (shouldRotate)
        {
            // Example: direction (0,1) gives 90 degrees, plus the default -90, so the rotation is
            // 0.
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + rotationOffset;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            Debug.Log($"MovingSpawner: Rotated to angle {angle} degrees");
        }
    }

    private void Start()
    {
        // Starts the interval clock at the immediate spawn, so the next spawn comes one full
        // interval later.
        lastSpawnTime = Time.time;
        Debug.Log($"MovingSpawner: Started with direction {direction}, speed {speed}");

        // Check if direction is set
        if (direction == Vector2.zero)
        {
            Debug.LogWarning("MovingSpawner: No direction set! MovingSpawner will not move until SetDirection() is called.");
        }
        
        // IMMEDIATE SPAWN: Spawn first projectile right away
        SpawnPrefab();
        Debug.Log("MovingSpawner: Spawned initial projectile immediately");
    }

    private void Update()
    {
        // Beweeg in de ingestelde richting
        currentLifetime += Time.deltaTime;
        
        // Zelfvernietiging na timer
        if (currentLifetime >= selfDestructTimer)
        {
            // The return skips moving and spawning in the frame the spawner is destroyed.
            Destroy(gameObject);
            return;
        }

        if (direction != Vector2.zero)
        {
            Vector3 movement = direction * speed * Time.deltaTime;
            transform.Translate(movement, Space.World);
            
            // Debug movement every 2 seconds
            if (Time.time % 2f < Time.deltaTime)
            {
                Debug.Log($"MovingSpawner: Moving with direction {direction}, speed {speed}, movement this frame: {movement}");
            }
        }

        // Regelen variabele interval spawning
        if (Time.time - lastSpawnTime >= spawnInterval)
        {
            SpawnPrefab();
            // Measured from the frame the check passed, so each interval can run up to one frame
            // long.
            lastSpawnTime = Time.time;
        }
    }

    private void SpawnPrefab()
    {
        if (prefabToSpawn != null)
        {
            // The copy is placed at the spawner's current position with no rotation;
            // ConfigureSpawnedProjectile may rotate it afterwards.
            GameObject spawnedObject = Instantiate(prefabToSpawn, transform.position, Quaternion.identity);
            ConfigureSpawnedProjectile(spawnedObject);
        }
        else
        {
            Debug.LogWarning("MovingSpawner: prefabToSpawn is null!");
        }
    }
    
    private void ConfigureSpawnedProjectile(GameObject spawnedObject)
    {
        // Check if direction is available
        if (direction == Vector2.zero)
        {
            // Without a direction, the copy is left exactly as the prefab made it.
            Debug.LogWarning("MovingSpawner: Cannot configure spawned projectile - spawner has no direction set!");
            return;
        }
        
        // Try to configure as EnemyProjectile first (most common for spawned bullets)
        EnemyProjectile enemyProjectile = spawnedObject.GetComponent<EnemyProjectile>();
        // Only the first match is configured: EnemyProjectile, then Rigidbody, Rigidbody2D,
        // Animator, and rotation alone as a last resort.
        if (enemyProjectile != null)
        {
            enemyProjectile.SetDirection(direction);
            Debug.Log($"MovingSpawner: Set EnemyProjectile direction to {direction}");
            return;
        }
        
        // Try to configure as simple projectile with Rigidbody
        Rigidbody rb = spawnedObject.GetComponent<Rigidbody>();
        if (rb != null)
        {
            // The 2D direction becomes a 3D velocity with z at 0. This uses the spawner's speed at
            // the moment of spawning; later SetSpeed calls do not change it.
            rb.velocity = direction * speed;
            Debug.Log($"MovingSpawner: Set Rigidbody velocity to {direction * speed}");
            return;
        }
        
        // Try 2D Rigidbody
        Rigidbody2D rb2D = spawnedObject.GetComponent<Rigidbody2D>();
        if (rb2D != null)
        {
            rb2D.velocity = direction * speed;
            Debug.Log($"MovingSpawner: Set Rigidbody2D velocity to {direction * speed}");
            return;
        }
        
        // Check if this is an animator-driven projectile (like bubbles with SimpleProjectileBehaviour)
        Animator animator = spawnedObject.GetComponent<Animator>();
        if (animator != null)
        {
            ConfigureAnimatorProjectile(spawnedObject, animator);
            return;
        }
        
        // Default: just set rotation based on direction
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        spawnedObject.transform.rotation = Quaternion.Euler(0, 0, angle);
        Debug.LogWarning($"MovingSpawner: Unknown projectile type '{spawnedObject.name}' - only set rotation");
    }
    
    private void ConfigureAnimatorProjectile(GameObject projectile, Animator animator)
    {
        Debug.Log($"MovingSpawner: Configuring animator projectile with spawner direction: {direction}");
        
        // Use the EXACT same direction that the spawner has (already set via SetDirection)
        Vector2 shootDirection = direction;
        
        // Set animator parameters with spawner's direction - ULTRA EXTENDED parameter list
        TrySetAnimatorVector2(animator, "TargetDirection", shootDirection);
        // Each vector name is written as two floats, named with an X or Y suffix, for example
        // DirectionX and DirectionY.
        TrySetAnimatorVector2(animator, "Direction", shootDirection);
        TrySetAnimatorVector2(animator, "MoveDirection", shootDirection);
        TrySetAnimatorFloat(animator, "DirectionX", shootDirection.x);
        TrySetAnimatorFloat(animator, "DirectionY", shootDirection.y);
        // Every name is tried and only those the controller defines with that type are set, so
        // controllers can use any subset of them.
        TrySetAnimatorTrigger(animator, "StartMove");  // Often used to start movement animation
        TrySetAnimatorTrigger(animator, "Move");
        TrySetAnimatorTrigger(animator, "Launch");
        TrySetAnimatorTrigger(animator, "Fire");
        TrySetAnimatorBool(animator, "IsMoving", true);
        TrySetAnimatorBool(animator, "Move", true);
        
        // Set rotation for visual consistency
        float angle = Mathf.Atan2(shootDirection.y, shootDirection.x) * Mathf.Rad2Deg;
        // Example: direction (0,1) gives an angle of 90, so the rotation is 0.
        projectile.transform.rotation = Quaternion.Euler(0, 0, angle - 90); // -90 for bubble orientation
        
        Debug.Log($"MovingSpawner: Animator projectile configured with spawner direction {shootDirection}, angle: {angle}");
    }
    
    private void TrySetAnimatorVector2(Animator animator, string paramName, Vector2 value)
    {
        TrySetAnimatorFloat(animator, paramName + "X", value.x);
        TrySetAnimatorFloat(animator, paramName + "Y", value.y);
    }
    
    private void TrySetAnimatorFloat(Animator animator, string paramName, float value)
    {
        if (HasAnimatorParameter(animator, paramName, AnimatorControllerParameterType.Float))
        {
            animator.SetFloat(paramName, value);
            Debug.Log($"MovingSpawner: Set animator float {paramName} = {value}");
        }
    }
    
    private void TrySetAnimatorBool(Animator animator, string paramName, bool value)
    {
        if (HasAnimatorParameter(animator, paramName, AnimatorControllerParameterType.Bool))
        {
            animator.SetBool(paramName, value);
            Debug.Log($"MovingSpawner: Set animator bool {paramName} = {value}");
        }
    }
    
    private void TrySetAnimatorTrigger(Animator animator, string paramName)
    {
        if (HasAnimatorParameter(animator, paramName, AnimatorControllerParameterType.Trigger))
        {
            animator.SetTrigger(paramName);
            Debug.Log($"MovingSpawner: Triggered animator parameter {paramName}");
        }
    }
    
    private bool HasAnimatorParameter(Animator animator, string paramName, AnimatorControllerParameterType paramType)
    {
        if (animator == null || string.IsNullOrEmpty(paramName)) return false;
        
        for (int i = 0; i < animator.parameterCount; i++)
        {
            AnimatorControllerParameter param = animator.GetParameter(i);
            // Both name and type must match; a parameter with the same name but another type is
            // skipped.
            if (param.name == paramName && param.type == paramType)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsOutOfCameraView()
    {
        Vector3 viewportPos = Camera.main.WorldToViewportPoint(transform.position);

        return viewportPos.x < -0.1f || viewportPos.x > 1.1f ||
               viewportPos.y < -0.1f || viewportPos.y > 1.1f;
    }

    // Publieke methodes om instellingen runtime aan te passen
    public void SetSpawnInterval(float interval)
    {
        // Not reset here, so the new interval counts from the last spawn.
        spawnInterval = interval;
    }

    public void SetSelfDestructTimer(float timer)
    {
        selfDestructTimer = timer;
        // The new timer counts from this call, not from when the spawner was created.
        currentLifetime = 0; // Reset timer
    }

    public void SetSpeed(float newSpeed)
    {
        speed = newSpeed;
    }
    
    // Hulpmethode om richting naar speler te zetten
    public void SetDirectionTowardsPlayer()
    {
        // Returns the first object found with the tag; if there are several, which one is not
        // defined here.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            // The 3D difference includes z, which is dropped when it becomes a Vector2;
            // SetDirection normalizes again, so the result still has length 1 in the plane.
            Vector2 directionToPlayer = (player.transform.position - transform.position).normalized;
            SetDirection(directionToPlayer);
            Debug.Log($"MovingSpawner: Direction set towards player at {player.transform.position}");
        }
        else
        {
            Debug.LogWarning("MovingSpawner: Player not found!");
        }
    }
    
    // Debug methode om movement te testen
    public void TestMovement()
    {
        Debug.Log($"MovingSpawner Test - Position: {transform.position}, Direction: {direction}, Speed: {speed}");
        // Seconds left before self-destruction, shown with one decimal.
        Debug.Log($"MovingSpawner Test - SelfDestruct in: {(selfDestructTimer - currentLifetime):F1}s");
    }
}
