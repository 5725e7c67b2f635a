/*
 * Spawns a ring of prefab instances around the player that follows the player during a first
 * phase, then freezes in place at a second alpha for a second phase and destroys itself. Start
 * finds the player, spawns the ring as children of this object and starts AttackSequence. Update
 * copies the player's position while isFollowingPlayer is true, and the coroutine clears that
 * flag, changes the alpha and ends the object's life.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RingOfFire : MonoBehaviour
{
    [Header("Spawn Settings")]
    [Tooltip("The prefab to spawn around the player")]
    public GameObject prefabToSpawn;
    
    [Tooltip("Number of prefabs to spawn in the ring")]
    public int prefabCount = 8;
    
    [Tooltip("Radius of the ring around the player")]
    public float spawnRadius = 5f;

    [Header("Phase Timing")]
    [Tooltip("Time in seconds for Phase 1 (following player with half alpha)")]
    public float phase1Duration = 2f;
    
    [Tooltip("Time in seconds for Phase 2 (stopped, full alpha)")]
    public float phase2Duration = 3f;

    [Header("Alpha Settings")]
    [Tooltip("Alpha value during Phase 1 (following phase)")]
    [Range(0f, 1f)]
    public float phase1Alpha = 0.5f;
    
    [Tooltip("Alpha value during Phase 2 (stopped phase)")]
    [Range(0f, 1f)]
    public float phase2Alpha = 1f;
    
    private Transform player;
    private List<GameObject> spawnedPrefabs = new List<GameObject>();
    /// <summary>
    /// Every SpriteRenderer under each spawned instance, kept so the phase change can recolor them
    /// all without searching again.
    /// </summary>
    private List<SpriteRenderer> spawnedSpriteRenderers = new List<SpriteRenderer>();
    private bool isFollowingPlayer = true;
    private Coroutine attackSequenceCoroutine;

    void Start()
    {
        // Get player reference
        var players = FindObjectOfType<PlayerMovement>();
        if (players != null)
        {
            player = players.transform;
        }
        else
        {
            Debug.LogError("RingOfFire: Could not find PlayerMovement! Attack will not work correctly.");
            // Without a player nothing is spawned and no sequence starts, so this script never
            // destroys the object.
            return;
        }

        // Spawn the ring of prefabs with half alpha
        SpawnPrefabsInCircle();

        // Start the attack sequence
        attackSequenceCoroutine = StartCoroutine(AttackSequence());
    }

    void Update()
    {
        // Only update position if we're still following the player
        if (isFollowingPlayer && player != null)
        {
            transform.position = player.position;
        }
    }

    void SpawnPrefabsInCircle()
    {
        if (prefabToSpawn == null)
        {
            Debug.LogError("RingOfFire: Prefab to spawn is not assigned!");
            return;
        }

        // With prefabCount 8 the step is 45 degrees, and at radius 5 the second instance sits
        // about (3.54, 3.54) from the centre. A count of 0 makes the loop below run zero times.
        float angleStep = 360f / prefabCount;

        for (int i = 0; i < prefabCount; i++)
        {
            float angle = i * angleStep * Mathf.Deg2Rad; // Convert to radians
            Vector3 offset = new Vector3(
                Mathf.Cos(angle) * spawnRadius,
                Mathf.Sin(angle) * spawnRadius,
                0f
            );

            // Instantiate prefab at circular position, parented to this attack object
            GameObject spawnedObject = Instantiate(
                prefabToSpawn, 
                transform.position + offset, 
                Quaternion.identity,
                transform
            );

            // Add to list for tracking
            spawnedPrefabs.Add(spawnedObject);

            // Get and store SpriteRenderer components
            SpriteRenderer[] renderers = spawnedObject.GetComponentsInChildren<SpriteRenderer>();
            foreach (SpriteRenderer renderer in renderers)
            {
                spawnedSpriteRenderers.Add(renderer);
                
                // Set initial alpha
                Color color = renderer.color;
                // Only alpha is changed; the renderer's existing RGB is kept.
                color.a = phase1Alpha;
                renderer.color = color;
            }
        }
    }

    /// <summary>
    /// Lifetime is phase1Duration plus phase2Duration, 5 seconds with the defaults, counted in
    /// scaled time by WaitForSeconds.
    /// </summary>
    IEnumerator AttackSequence()
    {
        // Phase 1: Following player with half alpha
        yield return new WaitForSeconds(phase1Duration);

        // Transition to phase 2
        isFollowingPlayer = false;
        // Once following stops, the children stay where they are because they move only with this
        // parent.
        SetAllPrefabsAlpha(phase2Alpha);

        // Stay in place with full alpha for phase 2 duration
        yield return new WaitForSeconds(phase2Duration);

        // Destroy the attack object
        Destroy(gameObject);
    }

    void SetAllPrefabsAlpha(float alpha)
    {
        foreach (SpriteRenderer renderer in spawnedSpriteRenderers)
        {
            // Renderers destroyed since spawning compare equal to null in Unity and are skipped.
            if (renderer != null)
            {
                Color color = renderer.color;
                color.a = alpha;
                renderer.color = color;
            }
        }
    }

    void OnDestroy()
    {
        // Ensure we stop any running coroutines
        if (attackSequenceCoroutine != null)
        {
            StopCoroutine(attackSequenceCoroutine);
        }
    }
}
