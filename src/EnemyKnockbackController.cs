/*
 * Turns damage taken by units into counter-hits on nearby enemies, and also gives other code entry
 * points that land the same hit directly. Every UnitsStats found at subscription time reports
 * damage to OnPlayerTookDamage. That handler gathers live enemies within contactRange of the
 * Player-tagged object, combining a contact table fed by RegisterEnemyContact with a scene-wide
 * distance scan. Each of those enemies goes through ApplyContactHitFromPlayerDamage, which scales
 * weapon damage by player level, applies knockback and status effects, and triggers score, event,
 * sound and effect side effects. Two per-enemy time tables are shared by these paths and pruned
 * every frame in Update: one throttles repeat hits, the other remembers recent contacts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls weapon-based hits on enemies (knockback, damage, status effects).
/// React to player damage only: when the player takes damage from an enemy, the enemy
/// that hit the player receives a hit. Knockback/damage/status/score come from
/// the assigned contact weapon.
/// </summary>
public class EnemyKnockbackController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake by the first instance. Any later instance destroys its own GameObject, so
    /// callers reach a single controller through this property.
    /// </summary>
    public static EnemyKnockbackController Instance { get; private set; }
    
    [Header("Weapon")]
    [Tooltip("Weapon used for contact hits. Base damage and knockback/status/score come from here.")]
    [SerializeField] private WeaponScriptableObject contactWeapon;
    /// <summary>
    /// Used only when contactWeapon is null. With a weapon assigned, the weapon's Damage takes this
    /// value's place in the same level formula.
    /// </summary>
    [Tooltip("Base damage when no weapon SO is assigned. Formula: baseDamage * (1 + (playerLevel * 0.3)).")]
    [SerializeField] private float baseContactDamageFallback = 10f;
    
    /// <summary>
    /// Compared with a strict less-than, so with 0.1 a hit at t=1.00 blocks further hits on that
    /// enemy until t=1.10.
    /// </summary>
    [Header("Hit rate limit")]
    [Tooltip("Minimum seconds between hits on the same enemy.")]
    [SerializeField] private float damageInterval = 0.1f;
    
    /// <summary>
    /// contactTimeout ages entries in enemiesInContact, both when FindDamagingEnemies reads them
    /// and when CleanupContactEntries drops them. contactRange is a strict 2D distance cut: with
    /// 2.5, an enemy 2.4 units away counts and one exactly 2.5 away does not.
    /// </summary>
    [Header("Contact detection")]
    [Tooltip("How long to remember an enemy as 'in contact' (seconds).")]
    [SerializeField] private float contactTimeout = 0.5f;
    [Tooltip("Max distance from player to count as damaging enemy.")]
    [SerializeField] private float contactRange = 2.5f;
    
    [SerializeField, Range(0f, 1f)] private float knockbackSoundVolume = 1f;
    
    /// <summary>
    /// Checked in OnPlayerTookDamage and in the EnemyStats overload of ApplyWeaponHitToEnemy, which
    /// every public hit method passes through. The private hit method does not check it itself.
    /// </summary>
    [Tooltip("When false, no hits are applied (e.g. passive skill can disable via SetKnockbackEnabled(false)).")]
    [SerializeField] private bool enableContactWeaponHits = true;
    
    [Header("Sound")]
    [Tooltip("Played when knockback is applied. Uses one-shot so multiple hits can overlap.")]
    [SerializeField] private AudioClip knockbackSoundClip;
    
    [Header("Contact VFX")]
    [Tooltip("Prefab spawned at the point of contact (enemy position) when knockback is triggered. Destroyed after duration.")]
    [SerializeField] private GameObject contactVfxPrefab;
    [Tooltip("Lifetime in seconds before destroying the VFX instance. If <= 0, uses ParticleSystem duration on the prefab, or 2s default.")]
    [SerializeField] private float contactVfxLifetime = 0f;
    
    [Header("Debug")]
    [SerializeField] private bool debugMode = false;
    
    // Track last hit time per enemy (so we can damage on every collision, not just when an enemy "just entered")
    private Dictionary<EnemyStats, float> lastDamageTimes = new Dictionary<EnemyStats, float>();
    
    // Track enemies currently in contact with player (updated by RegisterEnemyContact and proximity checks)
    private Dictionary<EnemyStats, float> enemiesInContact = new Dictionary<EnemyStats, float>();
    
    // Event for enemy knockback
    public static System.Action<EnemyStats, float> OnEnemyKnockedBack;
    
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    private void Start()
    {
        // Also called from OnEnable, which runs before Start; each handler is removed before it is
        // added, so it fires once per player hit.
        SubscribeToPlayerDamageEvents();
        // Register default contact weapon record so it appears in score UI (icon, portrait, max level)
        if (contactWeapon != null && ScoreManager.instance != null)
        {
            ScoreManager.instance.CreateNewRecord(contactWeapon.WeaponDisplayName, contactWeapon.Damage, contactWeapon.Icon, contactWeapon.OwnerPortrait, contactWeapon.WeaponLevel);
        }
        if (debugMode)
        {
            Debug.Log("🎯 EnemyKnockbackController initialized (reacts to player damage only).");
        }
    }
    
    private void OnEnable()
    {
        SubscribeToPlayerDamageEvents();
    }
    
    private void OnDisable()
    {
        UnsubscribeFromPlayerDamageEvents();
    }
    
    /// <summary>
    /// Removing a handler that is not attached does nothing, so running this after OnDisable has
    /// already removed it is harmless.
    /// </summary>
    private void OnDestroy()
    {
        UnsubscribeFromPlayerDamageEvents();
    }
    
    /// <summary>
    /// These sweeps are the only places entries leave the two tables, so they run every frame to
    /// keep destroyed or killed enemies from lingering as keys.
    /// </summary>
    private void Update()
    {
        CleanupLastDamageTimes();
        CleanupContactEntries();
    }
    
    /// <summary>
    /// Reaches only the UnitsStats that exist at the moment of the call. Units created later get no
    /// handler until this runs again.
    /// </summary>
    private void SubscribeToPlayerDamageEvents()
    {
        foreach (var stats in FindObjectsOfType<UnitsStats>())
        {
            stats.OnTakeDamage -= OnPlayerTookDamage;
            stats.OnTakeDamage += OnPlayerTookDamage;
        }
    }
    
    private void UnsubscribeFromPlayerDamageEvents()
    {
        foreach (var stats in FindObjectsOfType<UnitsStats>())
        {
            stats.OnTakeDamage -= OnPlayerTookDamage;
        }
    }
    
    /// <summary>
    /// damageAmount is not used. Any damage event on a subscribed unit hits every enemy that
    /// FindDamagingEnemies returns, each still subject to its per-enemy interval. With no
    /// Player-tagged object that list is empty, so nothing is hit.
    /// </summary>
    private void OnPlayerTookDamage(float damageAmount)
    {
        if (!enableContactWeaponHits)
        {
            return;
        }
        // Enemy that damaged the player should receive a hit
        List<EnemyStats> damagingEnemies = FindDamagingEnemies();
        Transform playerTransform = FindPlayerTransform();
        Vector2 hitSource = playerTransform != null ? (Vector2)playerTransform.position : Vector2.zero;
        foreach (var enemy in damagingEnemies)
        {
            ApplyContactHitFromPlayerDamage(enemy, hitSource);
        }
    }
    
    /// <summary>
    /// Two passes build the list. First come registered contacts that are still younger than
    /// contactTimeout and within range. Then a scan of every active EnemyStats adds any other live
    /// enemy within range and stamps it into the contact table. Because of that scan, an enemy in
    /// range is returned whether or not RegisterEnemyContact was ever called for it.
    /// </summary>
    private List<EnemyStats> FindDamagingEnemies()
    {
        List<EnemyStats> damagingEnemies = new List<EnemyStats>();
        
        // Find player
        var playerTransform = FindPlayerTransform();
        if (playerTransform == null) return damagingEnemies;
        
        // Check enemies currently in contact
        foreach (var kvp in enemiesInContact)
        {
            EnemyStats enemy = kvp.Key;
            float lastContactTime = kvp.Value;
            
            // Check if enemy is still in contact and recent enough
            if (enemy != null && !enemy.IsKilled && Time.time - lastContactTime < contactTimeout)
            {
                float distance = Vector2.Distance(enemy.transform.position, playerTransform.position);
                if (distance < contactRange)
                {
                    damagingEnemies.Add(enemy);
                }
            }
        }
        
        // Fallback: Find enemies near player by distance
        var allEnemies = FindObjectsOfType<EnemyStats>();
        foreach (var enemy in allEnemies)
        {
            if (enemy == null || enemy.IsKilled) continue;
            
            float distance = Vector2.Distance(enemy.transform.position, playerTransform.position);
            // Contains stops an enemy found by both passes from being listed twice in one damage
            // event.
            if (distance < contactRange && !damagingEnemies.Contains(enemy))
            {
                damagingEnemies.Add(enemy);
                // Update contact time
                enemiesInContact[enemy] = Time.time;
            }
        }
        
        return damagingEnemies;
    }
    
    private void ApplyContactHitFromPlayerDamage(EnemyStats enemy, Vector2 hitSourcePosition)
    {
        if (enemy == null || enemy.IsKilled) return;
        
        // Check hit rate limit
        if (lastDamageTimes.TryGetValue(enemy, out float lastDamageTime))
        {
            if (Time.time - lastDamageTime < damageInterval)
                return;
        }
        
        // Calculate damage with level scaling: Damage * (1 + Level * 0.3)
        float baseDamage = contactWeapon != null ? contactWeapon.Damage : baseContactDamageFallback;
        var levelStat = LevelingStat.Instance;
        int playerLevel = levelStat != null ? levelStat.CurrentLevel : 1;
        // Example: base 10 at level 4 gives 10 × (1 + 1.2) = 22. With no LevelingStat the level
        // counts as 1, giving 13.
        float finalDamage = baseDamage * (1f + playerLevel * 0.3f);
        
        // Get knockback direction based on weapon settings
        Vector2 enemyPosition = enemy.transform.position;
        // Without a weapon, the direction always points away from the hit source, and the force on
        // the next step is a fixed 3.
        Vector2? knockbackDirection = GetKnockbackDirection(
            contactWeapon != null ? contactWeapon.KnockbackBehavior : KnockbackBehavior.AwayFromWeaponCenter,
            enemyPosition,
            hitSourcePosition);
        
        // Apply damage and knockback directly
        float knockbackForce = contactWeapon != null ? contactWeapon.KnockBack : 3f;
        enemy.TakeDamage(finalDamage, hitSourcePosition, knockbackForce, false, knockbackDirection);
        
        // Apply status effects
        if (contactWeapon != null)
        {
            StatusEffectManager statusEffectManager = enemy.GetComponent<StatusEffectManager>();
            if (statusEffectManager != null && contactWeapon.StatusEffect != null)
            {
                foreach (var effect in contactWeapon.StatusEffect)
                {
                    if (effect != null)
                    {
                        statusEffectManager.ApplyEffect(effect);
                    }
                }
            }
        }
        
        // Update last damage time
        lastDamageTimes[enemy] = Time.time;
        
        // Play on-hit particle effect
        if (EffectPooler.instance != null)
        {
            // The pooled effect is handed back after its main duration by a coroutine on this
            // controller. If the pool returns null, the particle effect is simply skipped.
            ParticleSystem onHitEffect = EffectPooler.instance.GetPooledObject();
            if (onHitEffect != null)
            {
                // Position slightly in front of enemy so it displays correctly
                Vector3 effectPosition = enemy.transform.position;
                effectPosition.z = -1f; // Slightly in front of enemy
                
                onHitEffect.transform.position = effectPosition;

                // Play particle effect
                onHitEffect.Play();
                
                // Return to pool after effect finishes
                StartCoroutine(ReturnEffectToPoolAfterSeconds(onHitEffect, onHitEffect.main.duration));
            }
        }
        
        // Record to ScoreManager: weapon name, scaled damage, icon, portrait
        if (ScoreManager.instance != null && contactWeapon != null)
        {
            // Runs only when a weapon is assigned, so hits that use the fallback damage are not
            // sent to the score.
            ScoreManager.instance.RecordDamage(contactWeapon.WeaponDisplayName, finalDamage, contactWeapon.Icon, contactWeapon.OwnerPortrait);
        }
        
        // Trigger event
        OnEnemyKnockedBack?.Invoke(enemy, knockbackForce);
        
        // Play knockback sound (one-shot so contacts with multiple enemies all get sound)
        if (knockbackSoundClip != null && SoundManager.Instance != null)
        {
            SoundManager.Instance.PlaySound(knockbackSoundClip, AudioEnums.SoundCategory.SFX, knockbackSoundVolume, true);
        }
        
        // Spawn VFX at contact point (enemy position)
        if (contactVfxPrefab != null)
        {
            SpawnContactVfx(enemy.transform.position);
        }
        
        if (debugMode)
        {
            Debug.Log($"💢 Contact hit (player damaged) {enemy.name}: damage={finalDamage:F1}");
        }
    }
    
    /// <summary>
    /// Keys are gathered first and removed afterwards because changing a Dictionary while
    /// enumerating it throws InvalidOperationException.
    /// </summary>
    private void CleanupContactEntries()
    {
        // Remove old contact entries
        List<EnemyStats> toRemove = new List<EnemyStats>();
        
        foreach (var kvp in enemiesInContact)
        {
            if (kvp.Key == null || kvp.Key.IsKilled || Time.time - kvp.Value > contactTimeout)
            {
                toRemove.Add(kvp.Key);
            }
        }
        
        foreach (var enemy in toRemove)
        {
            enemiesInContact.Remove(enemy);
        }
    }
    
    /// <summary>
    /// Refreshes an enemy's contact timestamp. Killed or destroyed enemies are not added here.
    /// </summary>
    public void RegisterEnemyContact(EnemyStats enemy)
    {
        if (enemy != null && !enemy.IsKilled)
        {
            enemiesInContact[enemy] = Time.time;
        }
    }
    
    /// <summary>
    /// Apply weapon hit (wing/weapon) to an enemy: same knockback/damage/status/score flow.
    /// </summary>
    public void ApplyWeaponHitToEnemy(EnemyStats enemy, Vector2 hitSourcePosition)
    {
        if (!enableContactWeaponHits)
        {
            return;
        }
        if (enemy == null || enemy.IsKilled)
            return;
        ApplyContactHitFromPlayerDamage(enemy, hitSourcePosition);
    }
    
    /// <summary>
    /// Apply weapon hit when hitting a collider tagged as an enemy.
    /// </summary>
    public void ApplyWeaponHitToEnemy(Collider2D col, Vector2 hitSourcePosition)
    {
        if (col == null) return;
        // Only colliders tagged AirEnemy or GroundEnemy pass. EnemyStats must sit on the
        // collider's own GameObject, since GetComponent does not search parents or children.
        if (!col.CompareTag("AirEnemy") && !col.CompareTag("GroundEnemy"))
            return;
        EnemyStats enemy = col.GetComponent<EnemyStats>();
        if (enemy != null)
            ApplyWeaponHitToEnemy(enemy, hitSourcePosition);
    }
    
    /// <summary>
    /// Every branch returns a value, so the nullable result is never null here. Example: an enemy
    /// at (3,4) and a source at (0,0) give (0.6,0.8) when pushed away and (-0.6,-0.8) for
    /// PullToCenter. If the two points coincide, normalized yields the zero vector.
    /// </summary>
    private Vector2? GetKnockbackDirection(KnockbackBehavior behavior, Vector2 enemyPosition, Vector2 hitSourcePosition)
    {
        switch (behavior)
        {
            case KnockbackBehavior.AwayFromWeaponCenter:
                return (enemyPosition - hitSourcePosition).normalized;
                
            // Uses the Player-tagged object's position even when the hit came from another source.
            // It falls back to the hit source only when no player exists.
            case KnockbackBehavior.AwayFromPlayer:
                Transform player = FindPlayerTransform();
                if (player != null)
                {
                    return (enemyPosition - (Vector2)player.position).normalized;
                }
                return (enemyPosition - hitSourcePosition).normalized;
                
            case KnockbackBehavior.PullToCenter:
                // Pull enemies toward the hit source instead of pushing them away
                return (hitSourcePosition - enemyPosition).normalized;
                
            default:
                return (enemyPosition - hitSourcePosition).normalized;
        }
    }
    
    /// <summary>
    /// A tag search runs on every call. One damage event can run it several times: in the handler,
    /// in FindDamagingEnemies, and once per enemy under AwayFromPlayer.
    /// </summary>
    private Transform FindPlayerTransform()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        return player != null ? player.transform : null;
    }
    
    /// <summary>
    /// Entries are kept for twice damageInterval, which is longer than the rate check needs, so
    /// pruning never lifts a block early. With 0.1, an entry stamped at t=1.00 stops blocking at
    /// t=1.10 and is dropped after t=1.20.
    /// </summary>
    private void CleanupLastDamageTimes()
    {
        List<EnemyStats> toRemove = new List<EnemyStats>();
        
        foreach (var kvp in lastDamageTimes)
        {
            if (kvp.Key == null || kvp.Key.IsKilled || Time.time - kvp.Value > damageInterval * 2f)
            {
                toRemove.Add(kvp.Key);
            }
        }
        
        foreach (var enemy in toRemove)
        {
            lastDamageTimes.Remove(enemy);
        }
    }
    
    /// <summary>
    /// The effect is checked again after the wait because it may have been destroyed in the
    /// meantime.
    /// </summary>
    private System.Collections.IEnumerator ReturnEffectToPoolAfterSeconds(ParticleSystem effect, float seconds)
    {
        if (effect == null) yield break;
        yield return new WaitForSeconds(seconds);
        if (EffectPooler.instance != null && effect != null)
        {
            EffectPooler.instance.ReturnToPool(effect);
        }
    }

    private void SpawnContactVfx(Vector3 position)
    {
        Vector3 vfxPosition = position;
        vfxPosition.z = -1f; // slightly in front of enemy
        
        GameObject vfxInstance = Instantiate(contactVfxPrefab, vfxPosition, Quaternion.identity);
        
        float lifetime = contactVfxLifetime > 0f ? contactVfxLifetime : GetVfxDuration(vfxInstance);
        if (lifetime > 0f)
        {
            StartCoroutine(DestroyContactVfxAfterSeconds(vfxInstance, lifetime));
        }
    }
    
    /// <summary>
    /// Adds the largest start lifetime so the last emitted particles can finish. Example: a 1 s
    /// duration with a 0.5 s maximum lifetime gives 1.5 s. A prefab with no ParticleSystem, or with
    /// zero duration, gets 2 s.
    /// </summary>
    private float GetVfxDuration(GameObject vfxInstance)
    {
        var ps = vfxInstance.GetComponentInChildren<ParticleSystem>();
        if (ps != null)
        {
            return ps.main.duration > 0f ? ps.main.duration + ps.main.startLifetime.constantMax : 2f;
        }
        return 2f;
    }
    
    /// <summary>
    /// Destroy is called only if the instance still exists after the wait.
    /// </summary>
    private System.Collections.IEnumerator DestroyContactVfxAfterSeconds(GameObject instance, float seconds)
    {
        if (instance == null) yield break;
        yield return new WaitForSeconds(seconds);
        if (instance != null)
        {
            Destroy(instance);
        }
    }
    
    // Public interface for external control
    public void SetContactWeapon(WeaponScriptableObject weapon)
    {
        // Takes effect on the next hit. Unlike the weapon present at Start, no ScoreManager record
        // is created here.
        contactWeapon = weapon;
    }

    public void SetKnockbackEnabled(bool enabled)
    {
        enableContactWeaponHits = enabled;
    }
    
    /// <summary>
    /// Goes through the enabled check and the rate limit like any other hit. With no player, the
    /// enemy's own position is the source, so the knockback direction passed on is the zero vector.
    /// </summary>
    public void TriggerKnockback(EnemyStats enemy)
    {
        if (enemy == null) return;
        Transform playerTransform = FindPlayerTransform();
        Vector2 hitSource = playerTransform != null ? (Vector2)playerTransform.position : (Vector2)enemy.transform.position;
        ApplyWeaponHitToEnemy(enemy, hitSource);
    }
    
    /// <summary>
    /// The damage line prints the formula text, not a computed number, because the result depends
    /// on the player level at each hit.
    /// </summary>
    public string GetDebugInfo()
    {
        string weaponName = contactWeapon != null ? contactWeapon.WeaponDisplayName : "null";
        return $"Contact Weapon: {weaponName}\n" +
               $"Damage: base * (1 + level*0.3)\n" +
               $"Damage Interval: {damageInterval}\n" +
               $"Tracked: {lastDamageTimes.Count}, In contact: {enemiesInContact.Count}";
    }
}
