using UnityEngine;

/// <summary>
/// A specialized version of EnemyStats that is designed for enemies
/// whose visual components (SpriteRenderer, etc.) are placed in CHILD objects
/// instead of on the same object as EnemyStats.
/// </summary>
public class EnemyStatsWithChildRenderer : EnemyStats
{
    [SerializeField]
    private SpriteRenderer childSpriteRenderer;

    /// <summary>
    /// Runs in the editor when values change, filling the reference automatically so it is
    /// serialised with the prefab.
    /// </summary>
    protected virtual void OnValidate()
    {
        if (childSpriteRenderer == null)
        {
            childSpriteRenderer = GetComponentInChildren<SpriteRenderer>();
            if (childSpriteRenderer == null)
            {
                Debug.LogWarning("🚨 No SpriteRenderer found in children!");
            }
        }
    }

    /// <summary>
    /// Unity calls this Start on the subclass. sr is assigned before base.Start runs the rest of
    /// the start-up.
    /// </summary>
    protected void Start()
    {
        if (childSpriteRenderer == null)
        {
            childSpriteRenderer = GetComponentInChildren<SpriteRenderer>();
        }

        sr = childSpriteRenderer;
        base.Start();
    }
}
