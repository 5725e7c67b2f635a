using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class UnitsStats : MonoBehaviour
{
    /// <summary>
    /// Source of MaxHealth, Recovery, the starting and sub weapons and the associated weapon ids;
    /// Awake logs an error and skips all setup when this is null.
    /// </summary>
    public CharacterScriptableObject characterData;
    [Header("Object Name")]
    [Tooltip("If set, this name is used for the GameObject instead of syncing from CharacterData.InternalName. Leave empty for default sync.")]
    public string objectNameOverride;
    public GameObject explodePrefab;
    public Image healthBar;

    public Material downedMaterial;
    public Material defaultMaterial; // for when the player is not downed
    private Color originalColor;
    private SpriteRenderer sr;
    private Material originalMaterial; // Stores the original sprite material
    // Material before entering downed state — used to restore correctly (fixes Joey stuck on downedMaterial)
    private Material materialBeforeDowned;

    [Header("Downed Effect")]
    public GameObject downedEffectPrefab;
    private GameObject currentDownedEffect;
    /// <summary>
    /// Handle for MaterialStateGuardLoop so OnEnable can stop an older loop before starting another
    /// and OnDisable can clear it.
    /// </summary>
    private Coroutine materialStateGuardCoroutine;
    
    [Header("Revival Effect")]
    public GameObject reviveVFXPrefab;
    public AudioClip reviveSFX;

    [Header("Weapon Spawning")]
    // Set to true for dynamically spawned enemies that carry their own weapons.
    // Prevents the player's loadout from being forced onto enemy units.
    public bool bypassWeaponSpawning = false;

    [Header("Kill Safety")]
    [Tooltip("If true, this unit cannot be killed (e.g., special invincible units)")]
    public bool isUnkillable = false;

    public event System.Action OnRevive; // for visual (portrait etc.)
    public event System.Action<float> OnTakeDamage;
    public float currentHealth;
    public float currentRecovery;
    private bool isKilled = false;
    /// <summary>
    /// Zero means no downtime is running; GetRemainingDowntimeSeconds returns 0 for any value at or
    /// below zero.
    /// </summary>
    private float downtimeEndTime = 0f; // Time when downtime will end

    private Animator animator;
    InventoryManager inventory;

    [Header("I-Frames")]
    public float invincibilityDuration;
    private float invincibilityTimer;
    private bool isInvincible;
    [Tooltip("Brief invincibility when unit spawns or enters scene to prevent instant death from overlapping enemies/DoT.")]
    public float spawnInvincibilityDuration = 0.75f;

    [Header("Damage Feedback")]
    public Color damageColor = new Color(1, 0, 0, 1f);
    public float damageFlashDuration = 0.2f;

    [Header("Audio")]
    public AudioClip damageSound;
    public AudioClip killSound;
    private AudioSource audioSource;

    [Header("Timings")]
    public float downedEffectDuration = 0.5f;

    [Header("Material safety")]
    [Tooltip("How often to verify the sprite material matches alive/downed state (fixes rare stuck downed material after revive).")]
    [SerializeField] private float materialStateVerifyInterval = 0.25f;
    private bool isExplodeShown = false;
    private bool rogueOperationsComplete = false;
    /// <summary>
    /// Only set when a sub-weapon was really spawned, so DelayedRogueOperations registers weapons 2
    /// and 3 only when they exist on the unit.
    /// </summary>
    private bool subWeaponsSpawned = false; // Track if sub-weapons were actually spawned

    public bool IsKilled() {
        // Check if this component or GameObject has been destroyed
        if (this == null || gameObject == null)
        {
            return false;
        }
        return isKilled;
    }

    public float GetRemainingDowntimeSeconds() {
        if (this == null || gameObject == null)
        {
            return 0f;
        }
        if (!isKilled || downtimeEndTime <= 0) {
            return 0f;
        }
        // Clamped so a frame landing just past the end time shows 0 rather than a negative count.
        return Mathf.Max(0f, downtimeEndTime - Time.time);
    }

    public bool IsJoey()
    {
        if (this == null || gameObject == null)
        {
            return false;
        }
        // Matches on either the GameObject name or the data name, so a renamed object still
        // counts.
        if (transform.name == "Joey")
        {
            return true;
        }
        return characterData != null && characterData.InternalName == "Joey";
    }

    public float CurrentHealth
    {
        get { return currentHealth; }
        set
        {
            // Only writes when the value differs.
            if (currentHealth != value)
            {
                currentHealth = value;
            }
        }
    }
    void Awake()
    {
        // Ensure character data is assigned
        if (characterData == null)
        {
            Debug.LogError("characterData is null.");
            return;
        }

        // Apply display name: override if set, otherwise sync from CharacterData.InternalName (e.g. Beowulf)
        string nameToUse = !string.IsNullOrEmpty(objectNameOverride) ? objectNameOverride : characterData.InternalName;
        // Both spawned weapons and downed checks compare transform.name, so the name must be fixed
        // here before Start.
        if (gameObject.name != nameToUse)
        {
            gameObject.name = nameToUse;
        }

        // Base max only; DelayedHealthInitialization raises this to ModifiedMaxHealth one frame
        // later, after the bonus is known.
        currentHealth = characterData.MaxHealth;
        currentRecovery = characterData.Recovery;

        // Ensure inventory is assigned
        inventory = GetComponentInParent<InventoryManager>();

        // Skip weapon spawning when disabled (e.g. dynamically spawned enemies)
        if (bypassWeaponSpawning)
        {
            return;
        }

        // Spawn starting weapon first
        if (characterData.StartingWeapon != null)
        {
            SpawnWeapon(characterData.StartingWeapon);
        }

        // Only spawn sub-weapons if Prepare shop item has been purchased (level 1)
        int prepareLevel = 0;
        if (PlayerDataHolder.Instance != null)
        {
            prepareLevel = PlayerDataHolder.Instance.GetShopItem("ShopPrepare");
        }

        // Any Prepare level above zero gives sub-weapons; with level 0 only the starting weapon is
        // created.
        if (prepareLevel > 0)
        {
            // Spawn sub-weapons if they exist
            if (characterData.SubWeapon1 != null)
            {
                SpawnWeapon(characterData.SubWeapon1);
                subWeaponsSpawned = true;
            }
            if (characterData.SubWeapon2 != null)
            {
                SpawnWeapon(characterData.SubWeapon2);
                subWeaponsSpawned = true;
            }
        }
    }

    void Start()
    {
        // Start delayed health initialization to ensure bonuses are applied
        StartCoroutine(DelayedHealthInitialization());

        // Delay RogueManager operations to prevent timing issues
        StartCoroutine(DelayedRogueOperations());

        // Get the SpriteRenderer component and store the original color
        sr = GetComponent<SpriteRenderer>();
        if (sr == null)
        {
            Debug.LogWarning("No SpriteRenderer found on " + gameObject.name);
        }
        else
        {
            originalColor = sr.color;

            // Store the original material — avoid accessing sr.material so we don't create an instance clone
            if (sr.sharedMaterial != null)
            {
                // Stored as a fallback for ResolveMaterialAfterDowned when defaultMaterial is
                // unset.
                originalMaterial = sr.sharedMaterial;
                Debug.Log($"[UnitsStats] Stored original material for {gameObject.name}: {originalMaterial?.name ?? "null"}");
            }
        }

        // Get the Animator component for animations
        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogWarning("No Animator found on " + gameObject.name);
        }

        // Add weapons to RogueManager pool only if we have rogue-enabled weapons
        if (!string.IsNullOrEmpty(characterData.AssociatedWeapon1) ||
            !string.IsNullOrEmpty(characterData.AssociatedWeapon2) ||
            !string.IsNullOrEmpty(characterData.AssociatedWeapon3))
        {
            StartCoroutine(WaitForRogueManager());
        }

        // Reuses the i-frame timer, so Update clears isInvincible once this runs out just as it
        // does after a hit.
        if (spawnInvincibilityDuration > 0f) {
            invincibilityTimer = spawnInvincibilityDuration;
            isInvincible = true;
        }
    }

    void OnEnable() {
        if (!Application.isPlaying) {
            return;
        }
        if (materialStateGuardCoroutine != null) {
            StopCoroutine(materialStateGuardCoroutine);
        }
        // Restarted on every enable because coroutines stop when the object is disabled.
        materialStateGuardCoroutine = StartCoroutine(MaterialStateGuardLoop());
    }

    void OnDisable() {
        if (materialStateGuardCoroutine != null) {
            StopCoroutine(materialStateGuardCoroutine);
            materialStateGuardCoroutine = null;
        }
    }

    IEnumerator DelayedRogueOperations()
    {
        // Wait longer for all components to be fully initialized including spawned weapons
        yield return new WaitForSecondsRealtime(0.2f); // Ensure GameplayManager has time to initialize

        // Wait until RogueManager is ready
        while (RogueChoiceManager.Instance == null)
        {
            yield return null;
        }


        // Only perform rogue operations if this character has character data
        if (characterData != null && !string.IsNullOrEmpty(characterData.CharacterId) && !rogueOperationsComplete)
        {
            try
            {
                Debug.Log($"🎮 Performing delayed rogue operations for character: {characterData.CharacterId}");
                RogueChoiceManager.Instance.RemoveFromList("CharacterPool", characterData.CharacterId);
                RogueChoiceManager.Instance.AddToChosenCharacter(characterData.CharacterId);
                if (!string.IsNullOrEmpty(characterData.AssociatedWeapon1))
                {
                    RogueChoiceManager.Instance.AddToChosenRogue(characterData.AssociatedWeapon1);
                }

                if (subWeaponsSpawned)
                {
                    if (!string.IsNullOrEmpty(characterData.AssociatedWeapon2))
                    {
                        RogueChoiceManager.Instance.AddToChosenRogue(characterData.AssociatedWeapon2);
                    }
                    if (!string.IsNullOrEmpty(characterData.AssociatedWeapon3))
                    {
                        RogueChoiceManager.Instance.AddToChosenRogue(characterData.AssociatedWeapon3);
                    }
                }

                rogueOperationsComplete = true;
                Debug.Log($"✅ Rogue operations completed successfully");
            }
            catch (System.Exception e)
            {
                Debug.LogError($"❌ Error during rogue operations: {e.Message}");
            }
        }
    }

    IEnumerator DelayedHealthInitialization()
    {
        // Wait one frame to ensure BaseStats has been properly initialized
        yield return null;

        // Apply max health including bonuses
        CurrentHealth = ModifiedMaxHealth;
    }

    IEnumerator WaitForRogueManager()
    {
        // Wait a few frames to ensure everything is initialized
        for (int i = 0; i < 2; i++)
        {
            yield return null;
        }

        // Add a small delay to ensure RogueChoiceManager is fully initialized
        yield return new WaitForSecondsRealtime(0.1f);

        // Wait until RogueManager is initialized
        while (RogueChoiceManager.Instance == null)
        {
            yield return null;
        }
        Debug.Log($"🎮 Adding weapons to RogueManager pool");

        // Double-check RogueManager is still valid before adding weapons
        if (RogueChoiceManager.Instance != null)
        {
            if (!string.IsNullOrEmpty(characterData.AssociatedWeapon1))
            {
                RogueChoiceManager.Instance.AddWeaponToPool(characterData.AssociatedWeapon1);
            }
            if (!string.IsNullOrEmpty(characterData.AssociatedWeapon2))
            {
                RogueChoiceManager.Instance.AddWeaponToPool(characterData.AssociatedWeapon2);
            }
            if (!string.IsNullOrEmpty(characterData.AssociatedWeapon3))
            {
                RogueChoiceManager.Instance.AddWeaponToPool(characterData.AssociatedWeapon3);
            }
            Debug.Log($"✅ Weapons successfully added to pool");
        }
        else
        {
            Debug.LogWarning("⚠️ RogueChoiceManager was null after waiting");
        }
    }

    void Update()
    {
        //I-frames
        if (invincibilityTimer > 0)
        {
            // Unscaled by pause only through Time.deltaTime, so i-frames freeze while the game is
            // paused.
            invincibilityTimer -= Time.deltaTime;
        }
        else if (isInvincible)
        {
            //reset I-frames from previous damage event.
            isInvincible = false;
        }

    }

    public float ModifiedMaxHealth
    {
        get
        {
            // Bonus is now applied directly to currentHealthBonus in BaseStats
            return characterData.MaxHealth * BaseStats.instance.CurrentHealthBonus;
        }
    }

    // Damage applied by weapons and other gameplay effects; centralized for damage coordinator.
    public void TakeDamage(float dmg)
    {
        // When a coordinator exists it decides when damage lands; otherwise damage applies right
        // away.
        if (PlayerDamageCoordinator.Instance != null)
        {
            PlayerDamageCoordinator.Instance.RequestDamage(this, dmg);
            return;
        }
        ApplyDamageImmediate(dmg);
    }

    // Lands one hit now: a downed unit or one in its i-frames takes none; damage mitigation takes its
    // share off (1 or more: none lands); a hit shows the hurt portrait and starts the i-frames.
    public void ApplyDamageImmediate(float dmg)
    {
        if (isKilled || isInvincible)
        {
            return;
        }
        dmg *= Mathf.Max(0f, 1f - BaseStats.instance.CurrentDamageMitigation);
        CurrentHealth -= dmg;
        OnTakeDamage?.Invoke(dmg);
        if (characterData != null)
        {
            CharacterPortraitStateTracker.SetHurt(characterData.InternalName);
        }
        if (damageSound != null && SoundManager.Instance != null)
        {
            SoundManager.Instance.PlaySound(damageSound, AudioEnums.SoundCategory.SFX);
        }
        StartCoroutine(DamageFlash());
        invincibilityTimer = invincibilityDuration;
        isInvincible = true;
        if (CurrentHealth <= 0f)
        {
            CurrentHealth = 0f;
            Kill();
        }
    }

    protected virtual IEnumerator DamageFlash()
    {
        if (sr == null)
        {
            Debug.Log("SpriteRenderer is null for unit: " + gameObject.name);
            yield break;
        }
        // Change the sprite color to the damage color
        sr.color = damageColor;

        // Wait for the flash duration
        yield return new WaitForSeconds(damageFlashDuration);

        // Revert back to the original color
        sr.color = originalColor;
    }

    /// <summary>
    /// Order matters: isKilled is set before any effect so a second call in the same frame returns
    /// early.
    /// </summary>
    public void Kill(){
        // Check if this component or GameObject has been destroyed
        if (this == null || gameObject == null)
        {
            Debug.LogWarning("⚠️ Kill() called on destroyed or invalid UnitsStats component");
            return;
        }

        // PROTECT: Special invincible units cannot be killed
        if (isUnkillable)
        {
            Debug.LogWarning($"⚠️ Kill() called on unkillable unit: {gameObject.name} - ignoring");
            return;
        }

        // Prevent multiple calls to Kill() for the same character instance
        if (isKilled)
        {
            Debug.Log($"⚠️ Kill() called but character already killed - ignoring: {gameObject.name}");
            return;
        }

        // Debug log to track death process
        Debug.Log($"💀 Kill() called - starting death process for: {gameObject.name}");
        
        // CRITICAL: Check if Safe Mode is enabled - if so, skip explode and go straight to downed/recover
        bool isSafeMode = SafeModeManager.Instance != null && SafeModeManager.Instance.IsSafeMode;

        // Mark as killed first to prevent race conditions
        isKilled = true;

        // Mark as downed in portrait tracker (before explode)
        if (CharacterPortraitStateTracker.Instance != null && characterData != null)
        {
            CharacterPortraitStateTracker.SetDowned(characterData.InternalName);
        }

        if (animator != null)
        {
            animator.SetBool("isKilled", true);
        }

        // Change material to downed look
        // IMPORTANT: Skip downed material for Joey - he doesn't have downed material
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // Joey is excluded, so his materialBeforeDowned stays unset and his material is left to
        // the scene.
        if (spriteRenderer != null && transform.name != "Joey")
        {
            // Store material that was on sprite before downed so KillRecover can restore it correctly
            materialBeforeDowned = spriteRenderer.material != null ? spriteRenderer.material : spriteRenderer.sharedMaterial;
            spriteRenderer.material = downedMaterial;
        }

        if (killSound != null)
        {
            SoundManager.Instance.PlaySound(killSound, AudioEnums.SoundCategory.SFX);
        }

        Collider2D deadcollider = GetComponent<Collider2D>();
        if (deadcollider != null)
        {
            // Disabled so the downed unit takes no further hits; KillRecover turns it back on.
            deadcollider.enabled = false;
        }

        if (healthBar != null)
        {
            healthBar.color = Color.yellow;
        }

        // Queue or show explode cutin. IMPORTANT: Skip in Safe Mode so downed state works
        if (!isSafeMode && explodePrefab != null && !isExplodeShown)
        {
            if (DefeatCutinQueue.Instance != null)
            {
                // The queue is then responsible for showing the cutin and calling
                // BeginKillRecover; nothing here starts recovery on this path.
                DefeatCutinQueue.Instance.RequestShowExplode(this);
            }
            else
            {
                ShowExplodePrefab();
                // Without a queue the recovery starts after 5 real seconds so the cutin can play
                // first.
                StartCoroutine(DelayedKillRecover(5f));
            }
        }
        else
        {
            StartCoroutine(ShowDownedEffect());
            StartCoroutine(KillRecover());
        }
    }

    private IEnumerator DelayedKillRecover(float delay)
    {
        yield return new WaitForSecondsRealtime(delay);
        StartCoroutine(KillRecover());
    }

    IEnumerator ShowDownedEffect()
    {
        //if char is joey, skip
        if (transform.name == "Joey")
        {
            Debug.Log("Skipping downed effect for Joey - handled elsewhere 🧑‍🦰");
            yield break;
        }

        // Display Pixel Crushers prefab
        if (downedEffectPrefab != null)
        {
            // Portrait is updated when character is killed (in Kill method), not here
            // This allows the portrait to be set before the downed effect

            // Pause the game before instantiating the prefab
            CombatManager.instance.ChangeState(CombatManager.GameState.Paused); // Pause GameplayManager

            // Delete previous downed effect if it exists
            if (currentDownedEffect != null)
            {
                Destroy(currentDownedEffect);
            }

            // Instantiate the downed effect prefab
            currentDownedEffect = Instantiate(downedEffectPrefab, transform.position, Quaternion.identity);
            currentDownedEffect.transform.SetParent(transform);

            // Wait for the specified duration in real-time
            yield return new WaitForSecondsRealtime(downedEffectDuration);

            // Destroy the prefab if it still exists
            if (currentDownedEffect != null)
            {
                Destroy(currentDownedEffect);
                currentDownedEffect = null;
            }

            // Resume the game after the effect
            CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay); // Resume GameplayManager
        }
        else
        {
            Debug.LogWarning("DownedEffect prefab is not assigned! 😕");
        }
    }

    /// <summary>
    /// Chooses a non-downed material for this unit. Uses defaultMaterial first, then materialBeforeDowned / originalMaterial.
    /// </summary>
    Material ResolveMaterialAfterDowned()
    {
        Material primary = defaultMaterial;
        // Ignores any fallback that is itself the downed material, so revive cannot reapply the
        // downed look.
        if (primary == null && materialBeforeDowned != null && materialBeforeDowned != downedMaterial)
        {
            primary = materialBeforeDowned;
        }
        if (primary == null && originalMaterial != null && originalMaterial != downedMaterial)
        {
            primary = originalMaterial;
        }
        return primary;
    }

    bool SpriteRendererUsesDownedMaterial(SpriteRenderer sprite)
    {
        if (downedMaterial == null || sprite == null) {
            return false;
        }
        // Instances made through sr.material carry the " (Instance)" suffix and are a different
        // object, so names are compared too.
        if (sprite.sharedMaterial == downedMaterial || sprite.material == downedMaterial) {
            return true;
        }
        string name = downedMaterial.name;
        if (sprite.sharedMaterial != null && (sprite.sharedMaterial.name == name || sprite.sharedMaterial.name.StartsWith(name + " (Instance)", System.StringComparison.Ordinal))) {
            return true;
        }
        if (sprite.material != null && (sprite.material.name == name || sprite.material.name.StartsWith(name + " (Instance)", System.StringComparison.Ordinal))) {
            return true;
        }
        return false;
    }

    void ApplyAliveMaterialIfStuckDowned()
    {
        // Only runs while alive; during downtime the downed material is expected.
        if (isKilled || transform.name == "Joey")
        {
            return;
        }
        if (sr == null)
        {
            sr = GetComponent<SpriteRenderer>();
        }
        if (sr == null || !SpriteRendererUsesDownedMaterial(sr))
        {
            return;
        }
        Material toUse = ResolveMaterialAfterDowned();
        if (toUse != null)
        {
            sr.material = toUse;
        }
    }

    IEnumerator MaterialStateGuardLoop()
    {
        // Floored at 0.05 s so a zero or negative interval does not check every frame.
        WaitForSeconds wait = new WaitForSeconds(Mathf.Max(0.05f, materialStateVerifyInterval));
        while (true)
        {
            yield return wait;
            if (this == null || !isActiveAndEnabled)
            {
                yield break;
            }
            ApplyAliveMaterialIfStuckDowned();
        }
    }

    IEnumerator KillRecover()
    {
        // Get dynamic revive health percentage from shop
        float revivePercentage = GetReviveHealthPercentage();
        Debug.Log($"🔄 KillRecover started - Target: {revivePercentage * 100:F0}% health");

        // Calculate target health based on shop upgrades
        float targetHealth = ModifiedMaxHealth * revivePercentage;
        float currentHealthValue = currentHealth; // Store current health
        float remainingHealth = targetHealth - currentHealthValue;
        // Game time drives the loop, so recovery stops while the game is paused while
        // downtimeEndTime keeps counting.
        float recoveryTime = 10f; // Total time to recover

        // Set the downtime end time so UI can show remaining time
        downtimeEndTime = Time.time + recoveryTime;

        // Calculate recovery rate per second
        float recoveryRate = remainingHealth / recoveryTime;

        // Recover over time
        float elapsedTime = 0f;
        while (elapsedTime < recoveryTime)
        {
            RestoreHealth(recoveryRate * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        // Ensure exact revive health after recovery
        currentHealth = targetHealth;

        // Check if this component or GameObject has been destroyed before accessing its properties
        if (this == null || gameObject == null)
        {
            Debug.LogWarning("⚠️ KillRecover: Component or GameObject destroyed during recovery");
            yield break;
        }

        // Check whether the unit was already revived during recovery
        if (!isKilled)
        {
            Debug.LogWarning($"⚠️ KillRecover: isKilled was already false for {gameObject.name} - this shouldn't happen");
        }

        Debug.Log($"✅ KillRecover completed - Final health: {(currentHealth / ModifiedMaxHealth) * 100:F0}%");

        // Reset downtime tracking
        downtimeEndTime = 0f;

        // Mark as alive first — portrait must be Normal before any explode/cutin runs
        isKilled = false;

        // Restore portrait immediately so it never stays in Downed state (Joey / boss recovery)
        if (CharacterPortraitStateTracker.Instance != null && characterData != null)
        {
            CharacterPortraitStateTracker.SetNormal(characterData.InternalName);
        }

        if (reviveVFXPrefab != null)
        {
            // Moves and activates a scene object rather than spawning one, so repeat revives reuse
            // the same instance.
            reviveVFXPrefab.transform.position = transform.position;
            reviveVFXPrefab.SetActive(true);
        }

        if (reviveSFX != null)
        {
            SoundManager.Instance.PlaySound(reviveSFX, AudioEnums.SoundCategory.SFX);
        }

        if (animator != null)
        {
            animator.SetBool("isKilled", false);
        }

        // Restore material to non-downed (alive) look.
        // Joey: skip material restore here — his scene animator drives idle/down; material can stay as the level set it.
        SpriteRenderer reviveSpriteRenderer = GetComponent<SpriteRenderer>();
        if (reviveSpriteRenderer != null)
        {
            if (transform.name != "Joey")
            {
                Material toRestore = ResolveMaterialAfterDowned();
                if (toRestore != null)
                {
                    reviveSpriteRenderer.material = toRestore;
                    if (reviveSpriteRenderer.material != toRestore)
                    {
                        Debug.LogWarning($"⚠️ KillRecover: Failed to set material for {gameObject.name}. Material is still: {reviveSpriteRenderer.material?.name ?? "null"}");
                    }
                    else
                    {
                        Debug.Log($"✅ KillRecover: Material restored for {gameObject.name}");
                    }
                }
                else
                {
                    Debug.LogError($"❌ KillRecover: Cannot restore material for {gameObject.name}! defaultMaterial and materialBeforeDowned/originalMaterial are null or downed. Assign defaultMaterial in inspector.");
                }
            }
            else
            {
                Debug.Log("KillRecover: Skipping material restore for Joey (handled elsewhere)");
            }
        }
        else
        {
            Debug.LogWarning($"⚠️ KillRecover: SpriteRenderer is null for {gameObject.name}. Cannot restore material!");
        }

        Collider2D collider = GetComponent<Collider2D>();
        if (collider != null)
        {
            collider.enabled = true;
        }

        if (healthBar != null)
        {
            healthBar.color = Color.red;
        }

        // Notify that the character revived (used to update portrait)
        OnRevive?.Invoke();
    }

    private float GetReviveHealthPercentage()
    {
        // Get the ShopRevive level from PlayerDataHolder
        int shopReviveLevel = 0;
        if (PlayerDataHolder.Instance != null)
        {
            shopReviveLevel = PlayerDataHolder.Instance.GetShopItem("ShopRevive");
        }

        // Level 0 = 30% (default)
        // Level 1 = 40% (base shop upgrade)
        // Level 2+ = 40% + (10% * (level - 1))
        // Example: Level 2 = 50%, Level 3 = 60%, Level 4 = 70%, etc.
        if (shopReviveLevel == 0)
        {
            return 0.3f; // 30% in decimal
        }
        else if (shopReviveLevel == 1)
        {
            return 0.4f; // 40% in decimal
        }
        else
        {
            // Level 2 gives 0.5, level 4 gives 0.7; level 7 and above is capped at 1.0.
            float upgradeLevels = (shopReviveLevel - 1);
            float bonusPercentage = upgradeLevels * 0.10f; // 10% per level beyond first
            return Mathf.Min(0.40f + bonusPercentage, 1.0f); // Cap at 100%
        }
    }

    public void RestoreHealth(float amount)
    {
        // Healing a unit already at or above max does nothing, and overflow is clamped to max.
        if (CurrentHealth < ModifiedMaxHealth)
        {
            CurrentHealth += amount;

            if (CurrentHealth > ModifiedMaxHealth)
            {
                CurrentHealth = ModifiedMaxHealth;
            }
        }
    }

    public void SpawnWeapon(GameObject weapon)
    {
        if (weapon == null)
        {
            return;
        }


        Debug.Log("Current weaponIndex: " + inventory.weaponIndex);
        Debug.Log("Number of weapon slots filled: " + inventory.weaponSlots.Count);

        // Index is the next free slot; a full inventory logs and spawns nothing.
        if (inventory.weaponIndex >= inventory.weaponSlots.Count)
        {
            Debug.LogError("Weapon Inventory slots already full");
            return;
        }

        GameObject spawnedWeapon = Instantiate(weapon, transform.position, Quaternion.identity);
        spawnedWeapon.transform.SetParent(transform);

        WeaponController weaponController = spawnedWeapon.GetComponent<WeaponController>();
        // Assumes the prefab has a WeaponController; the slot is filled even when weaponData is
        // null.
        if (weaponController.weaponData != null)
        {
            spawnedWeapon.name = weaponController.weaponData.WeaponName;
        }
        inventory.AddWeapon(inventory.weaponIndex, weaponController);

        if (weaponController.weaponData == null)
        {
            Debug.LogError("Weapon data is null for " + weaponController.gameObject.name);
        }

        // Advanced after AddWeapon so the next spawn uses the following slot.
        inventory.weaponIndex++;
    }

    public void SpawnPassiveItem(GameObject passiveItem)
    {
        // Index is the next free slot; a full inventory logs and spawns nothing.
        if (inventory.passiveItemIndex >= inventory.passiveItemSlots.Count)
        {
            Debug.LogError($"Passive Item Inventory slots already full");
            return;
        }

        GameObject spawnedPassiveItem = Instantiate(passiveItem, transform.position, Quaternion.identity);
        spawnedPassiveItem.transform.SetParent(transform);
        inventory.AddPassiveItem(inventory.passiveItemIndex, spawnedPassiveItem.GetComponent<PassiveItem>());
        inventory.passiveItemIndex++;
    }

    public void ShowExplodePrefab()
    {
        if (!isExplodeShown && explodePrefab != null)
        {
            explodePrefab.SetActive(true);
            isExplodeShown = true;
        }
    }
    
    public bool HasExplodeCutin()
    {
        // True until the cutin has been shown once; it is never reset, so a unit shows it at most
        // once.
        return explodePrefab != null && !isExplodeShown;
    }
    
    /// <summary>
    /// Entry point for the cutin queue to start recovery after the explode has played.
    /// </summary>
    public void BeginKillRecover()
    {
        StartCoroutine(KillRecover());
    }
}
