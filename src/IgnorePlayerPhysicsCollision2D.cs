/*
 * Lets the player pass through this enemy's solid colliders by registering pairwise ignores in
 * Physics2D between the enemy's non-trigger colliders and the player's. Start caches every
 * Collider2D under this object and tries once. If no object tagged Player exists yet, Update keeps
 * retrying until retryDuration after OnEnable has passed. OnDestroy turns the same pairs back on.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes non-trigger enemy collider(s) not block the player.
/// By default ignores enemy non-trigger colliders except "Excluded From Ignore"
/// (e.g. contact damage colliders). If "Enemy Colliders Ignore Only" is set, only those are ignored.
/// Leave the player's Collider2Ds enabled.
/// </summary>
[DisallowMultipleComponent]
public class IgnorePlayerPhysicsCollision2D : MonoBehaviour
{
    const string PlayerTag = "Player";

    [Tooltip("Retry finding the player for this many seconds if not present at startup (e.g. spawn order).")]
    [SerializeField] private float retryDuration = 3f;

    [Tooltip("Enemy non-trigger colliders that must still fully interact with the player (contact damage, etc.). Ignore is not applied to these.")]
    [SerializeField] private Collider2D[] enemyCollidersExcludedFromIgnore;

    [Tooltip("If non-empty, only these enemy non-trigger colliders are ignored with the player (e.g. wall body only). If empty, all enemy non-trigger colliders are used except those in Excluded From Ignore.")]
    [SerializeField] private Collider2D[] enemyCollidersIgnoreOnly;

    /// <summary>
    /// Both lists include colliders on inactive children, because GetComponentsInChildren is called
    /// with includeInactive true.
    /// </summary>
    readonly List<Collider2D> _enemyColliders = new List<Collider2D>(8);
    readonly List<Collider2D> _playerColliders = new List<Collider2D>(8);
    float _retryUntil;
    bool _applied;

    void OnEnable()
    {
        // The retry window restarts each time the component is enabled.
        _retryUntil = Time.time + retryDuration;
    }

    void Start()
    {
        CacheEnemyColliders();
        if (TryApplyIgnore())
            _applied = true;
    }

    void Update()
    {
        // Once applied, or after the window has passed, Update does nothing more, so a player that
        // appears later than retryDuration is never paired.
        if (_applied || Time.time > _retryUntil)
            return;
        if (TryApplyIgnore())
            _applied = true;
    }

    void OnDestroy()
    {
        SetIgnore(false);
    }

    void CacheEnemyColliders()
    {
        _enemyColliders.Clear();
        GetComponentsInChildren(true, _enemyColliders);
    }

    bool TryApplyIgnore()
    {
        var player = GameObject.FindGameObjectWithTag(PlayerTag);
        if (player == null)
            return false;

        _playerColliders.Clear();
        player.GetComponentsInChildren(true, _playerColliders);

        // Recaching covers the case where Start found no colliders.
        if (_enemyColliders.Count == 0)
            CacheEnemyColliders();

        SetIgnore(true);
        return true;
    }

    void SetIgnore(bool ignore)
    {
        for (var i = 0; i < _enemyColliders.Count; i++)
        {
            var c = _enemyColliders[i];
            // Colliders that are disabled or are triggers at the moment of the call are skipped,
            // so the pairs are fixed at apply time and a collider enabled later is not ignored.
            if (c == null || !c.enabled || c.isTrigger)
                continue;
            if (!ShouldIgnoreThisEnemyCollider(c))
                continue;

            for (var j = 0; j < _playerColliders.Count; j++)
            {
                var p = _playerColliders[j];
                if (p == null || !p.enabled || p.isTrigger)
                    continue;
                // Every qualifying enemy collider is paired with every qualifying player collider,
                // so 2 enemy and 3 player colliders give 6 calls.
                Physics2D.IgnoreCollision(c, p, ignore);
            }
        }
    }

    bool ShouldIgnoreThisEnemyCollider(Collider2D c)
    {
        // Exclusion takes priority, so a collider listed in both arrays is not ignored.
        if (ContainsCollider(enemyCollidersExcludedFromIgnore, c))
            return false;
        return (enemyCollidersIgnoreOnly == null || enemyCollidersIgnoreOnly.Length == 0)
               || ContainsCollider(enemyCollidersIgnoreOnly, c);
    }

    static bool ContainsCollider(Collider2D[] list, Collider2D c)
    {
        // A null array counts as containing nothing, so an unset exclusion list excludes no
        // collider.
        if (list == null || c == null)
            return false;
        for (var i = 0; i < list.Length; i++)
            if (list[i] == c)
                return true;
        return false;
    }
}
