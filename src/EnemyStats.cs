/*
 * Holds one enemy's stats and runs its life in the scene. Awake copies base values from enemyData,
 * then starts a coroutine that waits for EnemyScaler.Instance and hands the enemy to it. Start
 * gathers the player, camera, SpawnManager and sibling components, which the later steps rely on.
 * Each frame CheckDespawn measures how far outside the view the enemy is and, past a threshold,
 * ReturnEnemy moves it to an off-screen point or destroys it. TakeDamage reduces health, applies
 * knockback and a colour flash, and calls Kill at zero, which either hands off to
 * BossDeathController or disables, rewards, notifies and destroys the enemy.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Unity adds a StatusEffectManager when this component is added, so the GetComponent in
/// InitializeComponents finds one.
/// </summary>
[RequireComponent(typeof(StatusEffectManager))]
public class EnemyStats : MonoBehaviour
{
    [HeaderAttribute("📋 Enemy Configuration")]
    public EnemyScriptableObject enemyData;
    public GameObject expOrbPrefab;

    /// <summary>
    /// SpawnExpOrb drops an orb only when this is true, no orb was made yet and expOrbPrefab is
    /// set.
    /// </summary>
    public bool shouldDropExp = true; 
    
    public EnemyScaler enemyScaler;
    
    /// <summary>
    /// When true, InitializeScaling exits at once and EnemyScaler never sees this enemy;
    /// InitializeBaseStats assigns the same values on both branches.
    /// </summary>
    public bool disableScaling = false;

    /// <summary>
    /// Read by DestroyEnemy to choose between destroying the parent object or only this one.
    /// </summary>
    public bool destroyParentOnKill = true;
    
    protected SpawnManager spawnManager;
    /// <summary>
    /// Set by Kill before either death path, so any later Kill call returns at once.
    /// </summary>
    protected bool isKilled = false;

    public bool IsKilled => isKilled;
    
    /// <summary>
    /// When true, HandleCollision returns before any contact damage is dealt.
    /// </summary>
    public bool ignoreCollisionHandling = false;
    
    [HeaderAttribute("⚔️ Current Stats (Read-only)")]
    [SerializeField] private ReadOnlyField<float> baseMaxHealth;
    [SerializeField] private ReadOnlyField<float> baseDamage;
    [SerializeField] private ReadOnlyField<float> baseMoveSpeed;
    [SerializeField] private ReadOnlyField<int>baseExp;

    /// <summary>
    /// Set inside SpawnExpOrb before Instantiate so one instance never drops more than one orb.
    /// </summary>
    protected bool orbInstantiated;

    [HeaderAttribute("📊 Scaled Stats (Read-only)")]
    [SerializeField] private ReadOnlyField<float> currentMaxHealth;
    [SerializeField] private ReadOnlyField<float> currentHealthValue;
    [SerializeField] private ReadOnlyField<float> currentDamageValue;
    [SerializeField] private ReadOnlyField<float> currentMoveSpeedValue;
    [SerializeField] private ReadOnlyField<int> currentExpValue;

    /// <summary>
    /// Live values used in play: currentHealth falls in TakeDamage, currentDamage is dealt on
    /// contact, currentExp is passed to the dropped orb.
    /// </summary>
    [HideInInspector] public float currentMoveSpeed;
    [HideInInspector] public float currentHealth;
    [HideInInspector] public float maxHealth;
    [HideInInspector] public float currentDamage;
    [HideInInspector] public int currentExp;
    [HideInInspector] public string currentEnemyName;

    [Header("Death Behavior")]
    public bool useInstantDeath = false;
    public bool ignoreCentralizedDeathManager = false;

    [Tooltip("When kill is triggered, instantly destroy all child GameObjects of this enemy.")]
    public bool instantDestroyChildren = false; 
    
    public GameObject killEffectPrefab; 

    protected Camera mainCamera;
    
    [Header("Despawn Settings")]
    public bool enableDespawn = true;
    /// <summary>
    /// Threshold in viewport units beyond the nearest edge: 0.5 means half a view width or height.
    /// A viewport x of 1.6 gives 0.6, which despawns.
    /// </summary>
    public float offScreenDespawnDistance = 0.5f;
    
    // Track which side we despawned on to facilitate smart respawning
    private enum DespawnSide { Left, Right, Top, Bottom, None }
    /// <summary>
    /// Written by CheckDespawn just before ReturnEnemy, read by the respawn helpers, and reset to
    /// None after a successful move.
    /// </summary>
    private DespawnSide lastDespawnSide = DespawnSide.None;

    /// <summary>
    /// Added to 1 to form the damage multiplier in TakeDamage; 0 leaves damage unchanged and a
    /// negative value lowers it.
    /// </summary>
    public float damageAmplifier;

    [Header("Damage Feedback")]
    public Color damageColor = new Color(1f, 1f, 1f, 1f);
    public float damageFlashDuration = 0.1f;
    public float deathFadeTime = 0.6f;

    [Tooltip("Knockback multiplier: e.g. 2.5 = 2.5x stronger. 0 = immune. Duration unchanged.")]
    public float knockbackResistance = 1f;

    [Tooltip("Max knockback force per hit (velocity magnitude). Same scale as weapon knockback. Use a large value (e.g. 999) for no cap.")]
    public float maxKnockbackForce = 50f;
    
    /// <summary>
    /// Static, so one subscriber hears every enemy's hits; the value passed is the amplified
    /// damage.
    /// </summary>
    public static event Action<float> OnEnemyTookDamage;
    
    /// <summary>
    /// Invoked by NotifyManagers on both normal death paths; the boss path and despawn-destroy do
    /// not reach it.
    /// </summary>
    public UnityEvent OnDeathEvent = new UnityEvent();

    protected EnemyAnimator enemyAnimator;
    protected Color originalColor;
    protected SpriteRenderer sr;
    protected EnemyMovement movement;
    protected Transform playerTransform;
    protected StatusEffectManager statusEffectManager;
    protected BaseEnemySpawner spawner;
    
    /// <summary>
    /// StartCoroutine runs the coroutine up to its first yield at once, so if EnemyScaler.Instance
    /// already exists, scaling runs inside Awake right after the base stats are set.
    /// </summary>
    protected virtual void Awake()
    {
        InitializeBaseStats();
        StartCoroutine(InitializeScaling());
    }

    protected virtual void InitializeBaseStats()
    {
        // enemyData must be assigned; these reads throw if it is null.
        baseMaxHealth = enemyData.MaxHealth;
        baseDamage = enemyData.Damage;
        baseMoveSpeed = enemyData.MoveSpeed;
        baseExp = enemyData.Exp;

        if (disableScaling)
        {
            currentMoveSpeed = enemyData.MoveSpeed;
            currentHealth = enemyData.MaxHealth;
            maxHealth = enemyData.MaxHealth;
            currentDamage = enemyData.Damage;
            currentExp = enemyData.Exp;
        }
        else
        {
            currentMoveSpeed = enemyData.MoveSpeed;
            currentHealth = enemyData.MaxHealth;
            maxHealth = enemyData.MaxHealth;
            currentDamage = enemyData.Damage;
            currentExp = enemyData.Exp;
        }

        // Set before InitializeScaling runs, so the "scaling disabled" log can print the name.
        currentEnemyName = enemyData.EnemyName;
        UpdateDebugStats();
    }

    protected virtual void UpdateDebugStats()
    {
        currentMaxHealth = maxHealth;
        currentHealthValue = currentHealth;
        currentDamageValue = currentDamage;
        currentMoveSpeedValue = currentMoveSpeed;
        currentExpValue = currentExp;
    }

    /// <summary>
    /// Base stats must already be in place before ApplyScaling, which is why Awake calls
    /// InitializeBaseStats first.
    /// </summary>
    protected virtual IEnumerator InitializeScaling()
    {
        if (disableScaling)
        {
            Debug.Log("🛑 Scaling disabled for enemy: " + currentEnemyName);
            yield break;
        }
        // Polls once per frame until a scaler exists; if none ever appears the coroutine waits for
        // the object's whole life.
        while (!EnemyScaler.Instance)
        {
            yield return null;
        }
        EnemyScaler.Instance.ApplyScaling(this);
    }

    /// <summary>
    /// Until Start runs, mainCamera is null, so CheckDespawn returns early on any Update before it.
    /// </summary>
    protected virtual void Start()
    {
        InitializeComponents();
        InitializeSpriteRenderer();
        RegisterWithCamera();
        SetDefaultKillEffect();
    }
    
    protected virtual void InitializeComponents()
    {
        // playerTransform stays null when no object is tagged "Player".
        GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
        if (playerObj != null)
        {
            playerTransform = playerObj.transform;
        }
        // Without a camera, CheckDespawn and both side-based respawn helpers do nothing.
        mainCamera = Camera.main;
        if (mainCamera == null)
        {
            Debug.LogWarning("📷 Main camera not found! Enemy despawning won't work.");
        }
        // A null SpawnManager makes ReturnEnemy a no-op, makes IsValidSpawnPosition reject every
        // point, and skips the spawner calls in NotifyManagers.
        spawnManager = SpawnManager.Instance;
        if (spawnManager == null)
        {
            Debug.LogWarning("SpawnManager not found in the scene!");
        }

        movement = GetComponent<EnemyMovement>();
        enemyAnimator = GetComponent<EnemyAnimator>();
        statusEffectManager = GetComponent<StatusEffectManager>();
    }

    protected virtual void InitializeSpriteRenderer()
    {
        sr = GetComponent<SpriteRenderer>();
        // originalColor is taken once here, so DamageFlash restores to the colour the sprite had
        // at Start.
        if(sr != null)
        {
            originalColor = sr.color;
        }
    }
    
    protected virtual void Update()
    {
        CheckDespawn();
    }
    
    protected virtual void CheckDespawn()
    {
        if (!enableDespawn || mainCamera == null)
            return;

        // Viewport coordinates run 0 to 1 across the visible view; values outside mean the enemy
        // is off-screen on that side.
        Vector3 viewportPos = mainCamera.WorldToViewportPoint(transform.position);
        // Each distance is how far past one edge the enemy is, or 0 while inside. Viewport (-0.7,
        // 0.4) gives left 0.7 and the others 0, so max is 0.7.
        float leftDistance = viewportPos.x < 0f ? -viewportPos.x : 0f;
        float rightDistance = viewportPos.x > 1f ? viewportPos.x - 1f : 0f;
        float bottomDistance = viewportPos.y < 0f ? -viewportPos.y : 0f;
        float topDistance = viewportPos.y > 1f ? viewportPos.y - 1f : 0f;
        float maxOffScreen = Mathf.Max(leftDistance, rightDistance, bottomDistance, topDistance);
        
        if (maxOffScreen > offScreenDespawnDistance)
        {
            // Determine which side we're despawning from
            lastDespawnSide = DetermineDespawnSide(leftDistance, rightDistance, bottomDistance, topDistance);
            ReturnEnemy();
        }
    }

    /// <summary>
    /// Ties go to the first match in the order left, right, bottom, top, so a corner exactly equal
    /// on both axes counts as Left or Right.
    /// </summary>
    private DespawnSide DetermineDespawnSide(float leftDist, float rightDist, float bottomDist, float topDist)
    {
        float maxDist = Mathf.Max(leftDist, rightDist, bottomDist, topDist);
        
        if (maxDist == leftDist) return DespawnSide.Left;
        if (maxDist == rightDist) return DespawnSide.Right;
        if (maxDist == bottomDist) return DespawnSide.Bottom;
        if (maxDist == topDist) return DespawnSide.Top;
        
        return DespawnSide.None;
    }
    
    /// <summary>
    /// The stored spawner decides which OnEnemyKilled NotifyManagers calls.
    /// </summary>
    public virtual void SetSpawner(BaseEnemySpawner spawner)
    {
        this.spawner = spawner;
    }

    /// <summary>
    /// Acts only while health is above 0, so hits on a dead enemy are ignored. Order: subtract,
    /// refresh mirrors, raise the event, knockback, flash, then Kill when health reaches 0.
    /// </summary>
    public virtual void TakeDamage(float dmg, Vector2 sourcePosition, float knockbackForce = 5f, bool isCritical = false, 
                              Vector2? knockbackDirection = null, float knockbackDuration = 0.1f)
    {
        if (currentHealth > 0f)
        {
            // A vulnerable enemy takes damageAmplifier more, e.g. 0.5 gives 150 % damage.
            float finalDamage = dmg * (1f + damageAmplifier);
            currentHealth -= finalDamage;
            UpdateDebugStats();
            OnEnemyTookDamage?.Invoke(finalDamage);
            HandleDamageEffects(finalDamage, sourcePosition, knockbackForce, isCritical, knockbackDirection, knockbackDuration);
            StartCoroutine(DamageFlash());

            if (currentHealth <= 0f)
            {
                // Clamped so overkill never leaves negative health in the mirrors or for later
                // checks.
                currentHealth = 0f;
                Kill();
            }
        }
    }
    
    /// <summary>
    /// Virtual hook; the base version only applies knockback.
    /// </summary>
    protected virtual void HandleDamageEffects(float finalDamage, Vector2 sourcePosition, float knockbackForce, 
                                          bool isCritical, Vector2? knockbackDirection, float knockbackDuration)
    {
        HandleKnockback(sourcePosition, knockbackForce, knockbackDirection, knockbackDuration);
    }

    protected virtual void HandleKnockback(Vector2 sourcePosition, float knockbackForce, 
                                     Vector2? knockbackDirection, float knockbackDuration)
    {
        if (knockbackResistance <= 0f)
            return;
        
        // A given direction is used as is, unnormalised; otherwise it points away from the source.
        // A source at the enemy's own position gives a zero vector and so no push.
        Vector2 direction = knockbackDirection ?? ((Vector2)transform.position - sourcePosition).normalized;
        float appliedForce = Mathf.Min(knockbackForce * knockbackResistance, maxKnockbackForce);

        // Zero duration or zero force after capping skips the call entirely.
        if (movement != null && appliedForce > 0f && knockbackDuration > 0f)
        {
            movement.Knockback(direction * appliedForce, knockbackDuration);
        }
    }

    /// <summary>
    /// The alpha is read once and kept through both colour changes, so fades done elsewhere are not
    /// overwritten with full opacity.
    /// </summary>
    protected virtual IEnumerator DamageFlash()
    {
        if (sr != null)
        {
            float alpha = sr.color.a;
            sr.color = new Color(damageColor.r, damageColor.g, damageColor.b, alpha);
            yield return new WaitForSeconds(damageFlashDuration);
            sr.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
        }
    }

    public virtual void Kill()
    {
        if (isKilled)  
            return;

        // A boss only gets isKilled set and delegates everything; none of the colliders, orb,
        // effects, notifications or destruction below run for it here.
        BossDeathController bossController = GetComponent<BossDeathController>();
        if (bossController != null)
        {
            isKilled = true;
            bossController.HandleBossDeath();
            return;
        }
        
        isKilled = true;
        
        HandleKillEffects();
    }

    /// <summary>
    /// Colliders go off first, which stops the Stay callbacks and so contact damage. CombatManager
    /// is told at once, even when destruction waits 0.5 s.
    /// </summary>
    protected virtual void HandleKillEffects()
    {
        DisableColliders();
        StopMovement();
        TriggerDeathAnimation();
        SpawnExpOrb();
        SpawnKillEffect();
        
        if (useInstantDeath)
        {
            HandleInstantDeath();
        }
        else
        {
            StartCoroutine(KillAfterDelay(0.5f));
        }

        if (CombatManager.instance != null)
        {
            CombatManager.instance.EnemyKilled();
        }
    }

    protected virtual void DisableColliders()
    {
        // TryGetComponent yields one Collider2D on this object; further colliders or ones on
        // children stay enabled.
        if (TryGetComponent<Collider2D>(out Collider2D col))
        {
            col.enabled = false;
        }
    }

    protected virtual void StopMovement()
    {
        if (movement != null)
        {
            movement.StopAllMovement(0f);
        }
    }

    protected virtual void TriggerDeathAnimation()
    {
        if (enemyAnimator != null)
        {
            enemyAnimator.SetKill(true);
        }
    }

    protected virtual void SpawnExpOrb()
    {
        if (shouldDropExp && !orbInstantiated && expOrbPrefab != null)
        {
            orbInstantiated = true;
            GameObject expOrb = Instantiate(expOrbPrefab, transform.position, Quaternion.identity);
            if (expOrb != null && expOrb.TryGetComponent<ExpOrb>(out ExpOrb expOrbComp))
            {
                // The orb receives currentExp as it is at the moment of death.
                expOrbComp.expValue = currentExp;
            }
        }
    }

    protected virtual void SpawnKillEffect()
    {
        if (killEffectPrefab != null)
        {
            Instantiate(killEffectPrefab, transform.position, Quaternion.identity);
        }

        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayKillSound(0.7f);
        }
    }

    /// <summary>
    /// Runs from Start, so a prefab set in the Inspector is kept; Resources.Load only finds an
    /// asset under a Resources folder.
    /// </summary>
    protected virtual void SetDefaultKillEffect()
    {
        if (killEffectPrefab == null)
        {
            GameObject foundEffect = Resources.Load<GameObject>("DefaultKillEffect");
            if (foundEffect != null)
            {
                killEffectPrefab = foundEffect;
            }
        }
    }

    /// <summary>
    /// Notification and Destroy happen in the same frame; Destroy itself takes effect at the end of
    /// the frame.
    /// </summary>
    protected virtual void HandleInstantDeath()
    {
        // Let the manager handle destroying or returning to pool
        NotifyManagers();
        DestroyEnemy();
    }

    protected virtual IEnumerator KillAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);

        // During the wait the enemy stays in the scene with its collider off and its movement
        // stopped.
        NotifyManagers();
        DestroyEnemy();
    }

    /// <summary>
    /// Nothing is reported to spawners unless SpawnManager was found in Start, but OnDeathEvent
    /// fires either way.
    /// </summary>
    protected virtual void NotifyManagers()
    {
        if (spawnManager != null)
        {
            if (spawner != null)
            {
                // An assigned spawner is told of the kill: it credits it with SpawnManager and frees
                // its own limit. Otherwise the overload that takes only the object is used.
                spawner.OnEnemyKilled(gameObject);
            }
            else
            {
                spawnManager.OnEnemyKilled(gameObject);
            }
        }

        OnDeathEvent?.Invoke();
    }

    protected virtual void DestroyEnemy()
    {
        // If "destroyParentOnKill" is true and we have a parent, destroy the entire parent
        if (destroyParentOnKill && transform.parent != null)
        {
            // Destroying the parent also destroys this object and every sibling under it.
            Destroy(transform.parent.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Unity calls the Stay callbacks on each physics step the contact lasts, so currentDamage is
    /// dealt every step; any rate limit must come from the target.
    /// </summary>
    protected virtual void OnCollisionStay2D(Collision2D col)
    {
        HandleCollision(col.gameObject);
    }

    protected virtual void OnTriggerStay2D(Collider2D col)
    {
        HandleCollision(col.gameObject);
    }
    

    /// <summary>
    /// Only objects tagged "Player" or "Barrier" with the matching component take damage; other
    /// contacts are ignored.
    /// </summary>
    protected virtual void HandleCollision(GameObject other)
    {
        if (ignoreCollisionHandling)
        {
            return;
        }
        
        if (other.CompareTag("Player"))
        {
            if (other.TryGetComponent<UnitsStats>(out UnitsStats playerStats))
            {
                // Registered before the damage call so the controller already knows which enemy
                // caused the hit.
                StoreEnemyReferenceForKnockback();
                playerStats.TakeDamage(currentDamage);
            }
        }
        else if (other.CompareTag("Barrier"))
        {
            if (other.TryGetComponent<BarrierBehaviour>(out BarrierBehaviour barrierHealth))
            {
                barrierHealth.TakeDamage(currentDamage);
            }
        }
    }

    private void StoreEnemyReferenceForKnockback()
    {
        if (EnemyKnockbackController.Instance != null)
        {
            EnemyKnockbackController.Instance.RegisterEnemyContact(this);
        }
    }

    /// <summary>
    /// Also runs when ReturnEnemy destroys an unplaceable enemy, keeping the camera's enemy list
    /// current.
    /// </summary>
    protected virtual void OnDestroy()
    {
        UnregisterFromCamera();
    }
    
    /// <summary>
    /// Tries the opposite side, then the two perpendicular sides, then SpawnManager by tag. With no
    /// SpawnManager nothing happens and the next frame's CheckDespawn tries again.
    /// </summary>
    protected virtual void ReturnEnemy()
    {
        if (spawnManager != null)
        {
            Vector3? respawnPos = null;
            
            // First, try to get an opposite-side spawn position based on where we despawned
            if (lastDespawnSide != DespawnSide.None)
            {
                respawnPos = GetOppositeSideSpawnPosition();
            }
            
            // If opposite side fails, try the other two sides
            if (!respawnPos.HasValue && lastDespawnSide != DespawnSide.None)
            {
                respawnPos = GetOtherSidesSpawnPosition();
            }
            
            // Fallback to original method if both sides fail
            if (!respawnPos.HasValue)
            {
                // Used when lastDespawnSide is None or no side candidate passed validation.
                respawnPos = spawnManager.GetSpawnPosition(gameObject.tag);
            }

            if (respawnPos.HasValue)
            {
                transform.position = respawnPos.Value;
                lastDespawnSide = DespawnSide.None; // Reset for next despawn
            }
            else
            {
                Debug.LogWarning($"⚠️ No valid respawn position found for {name}. Destroying enemy.");
                // Only this object is destroyed, not its parent, and no kill notifications are
                // sent.
                Destroy(gameObject);
            }
        }
    }
    
    protected virtual void RegisterWithCamera()
    {
        if (AutoScrollCamera.Instance != null)
        {
            AutoScrollCamera.Instance.RegisterEnemy(transform);
        }
    }
    
    protected virtual void UnregisterFromCamera()
    {
        if (AutoScrollCamera.Instance != null)
        {
            AutoScrollCamera.Instance.UnregisterEnemy(transform);
        }
    }

    private Vector3? GetOppositeSideSpawnPosition()
    {
        if (mainCamera == null) return null;

        // orthographicSize is half the view height: size 5 with aspect 16/9 gives height 10 and
        // width about 17.8.
        float cameraHeight = 2f * mainCamera.orthographicSize;
        float cameraWidth = cameraHeight * mainCamera.aspect;
        Vector3 cameraPosition = mainCamera.transform.position;

        // Get positions on the opposite side
        Vector3[] positions = GetOppositeSidePositions(cameraPosition, cameraWidth, cameraHeight);
        
        foreach (Vector3 pos in positions)
        {
            if (IsValidSpawnPosition(pos, gameObject.tag))
            {
                return pos;
            }
        }
        
        return null;
    }

    private Vector3[] GetOppositeSidePositions(Vector3 cameraPos, float cameraWidth, float cameraHeight)
    {
        Vector3[] positions = new Vector3[8];
        float margin = 2f;

        switch (lastDespawnSide)
        {
            case DespawnSide.Left: // Despawned from left, spawn on right
                for (int i = 0; i < 8; i++)
                {
                    // Random.Range with floats includes both ends, so candidates span the full
                    // edge length.
                    float randomY = UnityEngine.Random.Range(-cameraHeight / 2, cameraHeight / 2);
                    positions[i] = cameraPos + new Vector3(cameraWidth / 2 + margin, randomY, -1);
                }
                break;

            case DespawnSide.Right: // Despawned from right, spawn on left
                for (int i = 0; i < 8; i++)
                {
                    float randomY = UnityEngine.Random.Range(-cameraHeight / 2, cameraHeight / 2);
                    positions[i] = cameraPos + new Vector3(-cameraWidth / 2 - margin, randomY, -1);
                }
                break;

            case DespawnSide.Bottom: // Despawned from bottom, spawn on top
                for (int i = 0; i < 8; i++)
                {
                    float randomX = UnityEngine.Random.Range(-cameraWidth / 2, cameraWidth / 2);
                    positions[i] = cameraPos + new Vector3(randomX, cameraHeight / 2 + margin, -1);
                }
                break;

            case DespawnSide.Top: // Despawned from top, spawn on bottom
                for (int i = 0; i < 8; i++)
                {
                    float randomX = UnityEngine.Random.Range(-cameraWidth / 2, cameraWidth / 2);
                    positions[i] = cameraPos + new Vector3(randomX, -cameraHeight / 2 - margin, -1);
                }
                break;

            default:
                // For None the empty array lets the caller's loop find nothing and return null.
                return new Vector3[0];
        }
        
        return positions;
    }

    /// <summary>
    /// Sides are tried in GetOtherSides order, and the first valid point on either one is returned.
    /// </summary>
    private Vector3? GetOtherSidesSpawnPosition()
    {
        if (mainCamera == null) return null;

        float cameraHeight = 2f * mainCamera.orthographicSize;
        float cameraWidth = cameraHeight * mainCamera.aspect;
        Vector3 cameraPosition = mainCamera.transform.position;

        // Get the two other sides (excluding the despawned side and its opposite)
        DespawnSide[] otherSides = GetOtherSides(lastDespawnSide);
        
        foreach (DespawnSide side in otherSides)
        {
            Vector3[] positions = GetSidePositions(side, cameraPosition, cameraWidth, cameraHeight);
            
            foreach (Vector3 pos in positions)
            {
                if (IsValidSpawnPosition(pos, gameObject.tag))
                {
                    return pos;
                }
            }
        }
        
        return null;
    }

    private DespawnSide[] GetOtherSides(DespawnSide despawnedSide)
    {
        // Returns the two sides perpendicular to the despawn side; None yields an empty array.
        return despawnedSide switch
        {
            DespawnSide.Left => new[] { DespawnSide.Top, DespawnSide.Bottom },
            DespawnSide.Right => new[] { DespawnSide.Top, DespawnSide.Bottom },
            DespawnSide.Top => new[] { DespawnSide.Left, DespawnSide.Right },
            DespawnSide.Bottom => new[] { DespawnSide.Left, DespawnSide.Right },
            _ => new DespawnSide[0]
        };
    }

    private Vector3[] GetSidePositions(DespawnSide side, Vector3 cameraPos, float cameraWidth, float cameraHeight)
    {
        // Six random candidates per side, built the same way as the opposite-side candidates.
        Vector3[] positions = new Vector3[6];
        float margin = 2f;

        switch (side)
        {
            case DespawnSide.Left:
                for (int i = 0; i < 6; i++)
                {
                    float randomY = UnityEngine.Random.Range(-cameraHeight / 2, cameraHeight / 2);
                    positions[i] = cameraPos + new Vector3(-cameraWidth / 2 - margin, randomY, -1);
                }
                break;

            case DespawnSide.Right:
                for (int i = 0; i < 6; i++)
                {
                    float randomY = UnityEngine.Random.Range(-cameraHeight / 2, cameraHeight / 2);
                    positions[i] = cameraPos + new Vector3(cameraWidth / 2 + margin, randomY, -1);
                }
                break;

            case DespawnSide.Top:
                for (int i = 0; i < 6; i++)
                {
                    float randomX = UnityEngine.Random.Range(-cameraWidth / 2, cameraWidth / 2);
                    positions[i] = cameraPos + new Vector3(randomX, cameraHeight / 2 + margin, -1);
                }
                break;

            case DespawnSide.Bottom:
                for (int i = 0; i < 6; i++)
                {
                    float randomX = UnityEngine.Random.Range(-cameraWidth / 2, cameraWidth / 2);
                    positions[i] = cameraPos + new Vector3(randomX, -cameraHeight / 2 - margin, -1);
                }
                break;

            default:
                return new Vector3[0];
        }
        
        return positions;
    }

    /// <summary>
    /// A point must pass SpawnManager's check and, with a camera, lie outside the view by more than
    /// 0.1 viewport. Candidates sit 2 units past an edge: with a 10-unit-high view, 0.1 is 1 unit
    /// vertically, so they pass.
    /// </summary>
    private bool IsValidSpawnPosition(Vector3 position, string enemyType)
    {
        // Use SpawnManager's validation if available
        if (spawnManager == null)
            return false;

        // Check for invisible walls
        if (!spawnManager.ValidateSpawnPosition(position, enemyType))
            return false;

        // Verify the position is actually off-screen
        if (mainCamera != null)
        {
            Vector3 viewportPosition = mainCamera.WorldToViewportPoint(position);
            bool isOffScreen = viewportPosition.x < -0.1f || viewportPosition.x > 1.1f ||
                              viewportPosition.y < -0.1f || viewportPosition.y > 1.1f;
            return isOffScreen;
        }

        return true;
    }
    
}
