/*
 * An enemy that walks toward the player until it is within the current behaviour's detection
 * range, then stops and runs a timed firing sequence. Update reads the behaviour at
 * currentBehaviourIndex. When no sequence is running, it counts down the transition delay and then
 * calls StartCurrentBehaviour. During a sequence, UpdateCurrentBehaviour fires one pattern every
 * timeBetweenShots, and CompleteCurrentCycle either waits timeBetweenCycles or calls
 * MoveToBehaviour to advance the index. A Burst pattern only loads a counter, which
 * HandleBurstPattern spends over later frames. Every pattern ends in FireSingleProjectile, which
 * sets up either a MissileAttack or an EnemyProjectile on the spawned prefab.
 */
using UnityEngine;

public class PatternShooter : EnemyMovement
{
    [System.Serializable]
    public enum ShootPattern
    {
        Spread,     // Multiple projectiles spread out
        Circle,     // Projectiles in a circle
        Burst,      // Quick succession of shots
        Wave        // Projectiles in a wave pattern
    }

    [System.Serializable]
    public class ShootBehaviour
    {
        public GameObject projectilePrefab;  // Projectile to spawn
        [Header("Pattern Settings")]
        public ShootPattern pattern;           // Shooting pattern to use
        public string behaviourName = "Default";  // For easy identification in inspector
        
        [Header("Base Settings")]
        public float detectionRange = 10f;     // Range to detect player
        public float projectileSpeed = 5f;     // Base projectile speed
        public int projectileDamage = 10;      // Base damage per projectile
        public int projectileCount = 3;        // Number of projectiles (for some patterns)
        public float spreadAngle = 15f;        // Angle between projectiles in spread
        public float burstDelay = 0.1f;        // Delay between burst shots
        public float waveAmplitude = 1f;       // Height of wave pattern
        public float waveFrequency = 1f;       // How quickly waves oscillate
        
        [Header("Sequence Settings")]
        public int shotsPerCycle = 3;          // Number of shots in one cycle
        public float timeBetweenShots = 0.5f;  // Time between shots in a cycle
        public int numberOfCycles = 2;         // How many cycles to perform
        public float timeBetweenCycles = 2f;   // Time between cycles
    }

    [System.Serializable]
    public class BehaviourController
    {
        public ShootBehaviour[] behaviours;   // All possible behaviours
        public bool loopBehaviours = true;     // Whether to loop through behaviours
        /// <summary>
        /// This value is loaded into behaviourTransitionTimer, which only counts down while the
        /// player is in range.
        /// </summary>
        public float delayBetweenBehaviours = 1f;  // Time between different behaviours
    }

    [Header("Shooter Setup")]
    public BehaviourController behaviourController;

    public Transform shootPoint;

    /// <summary>
    /// Refreshed each unstunned frame from the current behaviour's range. GetMoveDirection returns
    /// zero while it is true, so the enemy halts to shoot.
    /// </summary>
    private bool isInShootingRange;
    
    // Sequence tracking variables
    private int currentBehaviourIndex = 0;
    private int currentCycle = 0;
    private int currentShot = 0;
    /// <summary>
    /// Counts down to the next shot or the next cycle. Resetting it to 0 makes the first shot fire
    /// on the next in-range frame.
    /// </summary>
    private float sequenceTimer;
    /// <summary>
    /// Starts at 0, so the first behaviour begins on the first frame the player is in range.
    /// </summary>
    private float behaviourTransitionTimer;
    private bool isInSequence;
    /// <summary>
    /// Loaded by StartBurstPattern and spent by HandleBurstPattern, independently of the sequence
    /// timers.
    /// </summary>
    private int burstShotsRemaining;
    private float burstTimer;

    protected override void Start()
    {
        base.Start();
        // ValidateSetup only logs problems; it leaves the component running.
        ValidateSetup();
    }

    private void ValidateSetup()
    {
        if (shootPoint == null)
        {
            Debug.LogError($"Shoot point not assigned on {gameObject.name}");
        }

        if (animator == null)
        {
            Debug.LogError($"Animator component not found on {gameObject.name}");
        }

        if (behaviourController.behaviours == null || behaviourController.behaviours.Length == 0)
        {
            Debug.LogError($"No shooting behaviours defined for {gameObject.name}");
        }

        foreach (var behaviour in behaviourController.behaviours)
        {
            if (behaviour.projectilePrefab == null)
            {
                Debug.LogError($"Projectile prefab not assigned for behaviour: {behaviour.behaviourName}");
            }
        }
    }

    protected override void Update()
    {
        base.Update();
        // While stunned, or with no player, neither the sequence nor a pending burst advances;
        // their timers freeze until this passes.
        if (player == null || IsStunned) return;

        var currentBehaviour = behaviourController.behaviours[currentBehaviourIndex];

        float distance = Vector2.Distance(transform.position, player.position);
        // Leaving range does not reset isInSequence or the timers, so a returning player meets the
        // sequence exactly where it paused.
        if (distance <= currentBehaviour.detectionRange)
        {
            isInShootingRange = true;
            
            if (!isInSequence)
            {
                if (behaviourTransitionTimer <= 0)
                {
                    StartCurrentBehaviour();
                }
                else
                {
                    behaviourTransitionTimer -= Time.deltaTime;
                }
            }
            else
            {
                UpdateCurrentBehaviour();
            }
        }
        else
        {
            isInShootingRange = false;
        }

        // Runs whether or not the player is in range, so a burst that has started finishes even
        // after the player leaves.
        HandleBurstPattern();
    }

    private void HandleBurstPattern()
    {
        // StartBurstPattern sets burstTimer to 0 in this same Update, so the first burst shot
        // fires immediately. Example: count 3 with delay 0.1 fires at about 0, 0.1 and 0.2 s.
        if (burstShotsRemaining > 0)
        {
            burstTimer -= Time.deltaTime;
            if (burstTimer <= 0)
            {
                var currentBehaviour = behaviourController.behaviours[currentBehaviourIndex];
                // Each burst shot aims at the player's position at the moment it fires.
                FireSingleProjectile(GetDirectionToPlayer(), currentBehaviour);
                burstShotsRemaining--;
                burstTimer = currentBehaviour.burstDelay;
            }
        }
    }

    private void StartCurrentBehaviour()
    {
        isInSequence = true;
        currentCycle = 0;
        currentShot = 0;
        // The first shot comes one frame later, when UpdateCurrentBehaviour sees the timer at or
        // below zero.
        sequenceTimer = 0;
        
        SetShooting(true);
    }

    private void UpdateCurrentBehaviour()
    {
        sequenceTimer -= Time.deltaTime;
        
        if (sequenceTimer <= 0)
        {
            var currentBehaviour = behaviourController.behaviours[currentBehaviourIndex];

            // When currentShot reaches shotsPerCycle, the next timer expiry closes the cycle
            // instead of firing. That adds one extra timeBetweenShots wait.
            if (currentShot < currentBehaviour.shotsPerCycle)
            {
                ExecuteCurrentBehaviourShot();
                currentShot++;
                sequenceTimer = currentBehaviour.timeBetweenShots;
            }
            else
            {
                CompleteCurrentCycle();
            }
        }
    }

    private void CompleteCurrentCycle()
    {
        currentShot = 0;
        currentCycle++;
        
        var currentBehaviour = behaviourController.behaviours[currentBehaviourIndex];

        if (currentCycle < currentBehaviour.numberOfCycles)
        {
            sequenceTimer = currentBehaviour.timeBetweenCycles;
        }
        else
        {
            // Move to next behaviour
            MoveToBehaviour();
        }
    }

    private void MoveToBehaviour()
    {
        // Advances past the behaviour that just finished. Its counters are reset by
        // StartCurrentBehaviour, not here.
        currentBehaviourIndex++;
        if (currentBehaviourIndex >= behaviourController.behaviours.Length)
        {
            if (behaviourController.loopBehaviours)
            {
                currentBehaviourIndex = 0;
            }
            else
            {
                EndAllBehaviours();
                return;
            }
        }

        // Clearing isInSequence hands control back to Update, which waits out
        // behaviourTransitionTimer before starting the new index.
        isInSequence = false;
        SetShooting(false);
        behaviourTransitionTimer = behaviourController.delayBetweenBehaviours;
    }

    private void EndAllBehaviours()
    {
        isInSequence = false;
        SetShooting(false);
        // A disabled component gets no more Update calls, so the sequence, any pending burst and
        // the inherited movement in base.Update all stop.
        this.enabled = false; // Disable this shooter as all behaviours are complete
    }

    private void ExecuteCurrentBehaviourShot()
    {
        var currentBehaviour = behaviourController.behaviours[currentBehaviourIndex];
        ExecutePattern(currentBehaviour);
    }

    private void ExecutePattern(ShootBehaviour behaviour)
    {
        // A pattern value with no case here fires nothing but still counts as a shot in the cycle.
        switch (behaviour.pattern)
        {
            case ShootPattern.Spread:
                FireSpreadPattern(behaviour);
                break;
            case ShootPattern.Circle:
                FireCirclePattern(behaviour);
                break;
            case ShootPattern.Burst:
                StartBurstPattern(behaviour);
                break;
            case ShootPattern.Wave:
                FireWavePattern(behaviour);
                break;
        }
    }

    private void FireSpreadPattern(ShootBehaviour behaviour)
    {
        // Centres the fan on the player. With 15° and 3 projectiles the angles are -15, 0 and 15.
        // With 4 projectiles they are -22.5, -7.5, 7.5 and 22.5, so no shot goes straight at the
        // player.
        float startAngle = -behaviour.spreadAngle * (behaviour.projectileCount - 1) / 2;
        Vector2 baseDirection = GetDirectionToPlayer();

        for (int i = 0; i < behaviour.projectileCount; i++)
        {
            float angle = startAngle + (behaviour.spreadAngle * i);
            Vector2 direction = RotateVector(baseDirection, angle);
            FireSingleProjectile(direction, behaviour);
        }
    }

    private void FireCirclePattern(ShootBehaviour behaviour)
    {
        // Ignores the player entirely: angles start at world right and step counter-clockwise.
        // With 4 projectiles they are 0, 90, 180 and 270.
        float angleStep = 360f / behaviour.projectileCount;
        for (int i = 0; i < behaviour.projectileCount; i++)
        {
            float angle = angleStep * i;
            Vector2 direction = RotateVector(Vector2.right, angle);
            FireSingleProjectile(direction, behaviour);
        }
    }

    private void StartBurstPattern(ShootBehaviour behaviour)
    {
        // Only loads state. HandleBurstPattern does the firing, and a later Burst shot overwrites
        // the counter rather than stacking on it.
        burstShotsRemaining = behaviour.projectileCount;
        burstTimer = 0;
    }

    private void FireWavePattern(ShootBehaviour behaviour)
    {
        Vector2 baseDirection = GetDirectionToPlayer();
        for (int i = 0; i < behaviour.projectileCount; i++)
        {
            // Example with frequency 1, amplitude 1 and count 4: the sines of 0, π/2, π and 3π/2
            // give y offsets of 0, 1, 0 and -1. The offset is added in world y to a unit aim
            // vector before normalising, so amplitude is relative to that unit length. All shots
            // leave at once, each in a different direction.
            float deviation = Mathf.Sin((i / (float)behaviour.projectileCount) * Mathf.PI * 2 * behaviour.waveFrequency) * behaviour.waveAmplitude;
            Vector2 waveOffset = new Vector2(0, deviation);
            FireSingleProjectile(baseDirection + waveOffset, behaviour);
        }
    }

    private void FireSingleProjectile(Vector2 direction, ShootBehaviour behaviour)
    {
        // A missing prefab or shootPoint skips the shot without an error here; ValidateSetup has
        // already logged it.
        if (behaviour.projectilePrefab != null && shootPoint != null)
        {
            GameObject proj = Instantiate(behaviour.projectilePrefab, shootPoint.position, Quaternion.identity);
            MissileAttack missile = proj.GetComponent<MissileAttack>();
            if (missile != null)
            {
                // MissileAttack takes precedence and receives only direction and speed;
                // projectileDamage is not passed to it.
                missile.SetInitialDirection(direction.normalized, behaviour.projectileSpeed);
            }
            else
            {
                // If the prefab has neither component, the object is still spawned but left
                // unconfigured.
                EnemyProjectile enemyProj = proj.GetComponent<EnemyProjectile>();
                if (enemyProj != null)
                {
                    enemyProj.SetDirection(direction.normalized);
                    enemyProj.speed = behaviour.projectileSpeed;
                    enemyProj.damage = behaviour.projectileDamage;
                }
            }
        }
    }

    private void SetShooting(bool isShooting)
    {
        if (animator != null)
        {
            // The flag stays true for the whole behaviour, including the pauses between cycles. It
            // is cleared only in MoveToBehaviour, EndAllBehaviours or ResetShooting.
            animator.SetBool("isShooting", isShooting);
        }
    }

    public void ResetShooting()
    {
        // Clears only the animator flag; the sequence state and any pending burst are untouched.
        SetShooting(false);
    }

    protected override Vector2 GetMoveDirection()
    {
        // The enemy moves only while out of range, heading straight at the player.
        if (player == null || isInShootingRange)
        {
            return Vector2.zero;
        }

        Vector2 direction = (player.position - transform.position).normalized;
        return direction;
    }

    private Vector2 GetDirectionToPlayer()
    {
        if (player != null)
        {
            // Aim is measured from shootPoint rather than the enemy's centre, so shots head at the
            // player from where they spawn.
            return (player.position - shootPoint.position).normalized;
        }

        return Vector2.zero;
    }

    private Vector2 RotateVector(Vector2 vector, float degrees)
    {
        // A standard 2D rotation, where positive degrees turn counter-clockwise. For example,
        // (1,0) turned by 90 gives (0,1).
        float radians = degrees * Mathf.Deg2Rad;
        float sin = Mathf.Sin(radians);
        float cos = Mathf.Cos(radians);

        return new Vector2(
            vector.x * cos - vector.y * sin,
            vector.x * sin + vector.y * cos
        );
    }
}
