/*
 * Mirrors each live particle of the ParticleSystem on this object with an instance of
 * prefabToSpawn. Every LateUpdate reads the particles, spawns an instance for each untracked
 * particle, and moves, rotates, scales and optionally sets the velocity of tracked ones; instances
 * whose particle has vanished are pooled or destroyed. Instances are keyed by particle randomSeed,
 * and their base scale is kept in originalScales. On disable or destroy, tracking stops for good
 * and instances are either removed or left in the scene at their last scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabParticleEmitter : MonoBehaviour
{
    [Header("Prefab Settings")]
    [SerializeField] private GameObject prefabToSpawn;
    /// <summary>
    /// Only the Z angle is copied, through Quaternion.Euler(0, 0, rotation), which suits particles
    /// turning in the XY plane.
    /// </summary>
    [SerializeField] private bool matchParticleRotation = true;
    [SerializeField] private bool matchParticleVelocity = false;
    [SerializeField] private bool matchParticleSize = true; // Match prefab size to particle size
    /// <summary>
    /// Left at Vector3.one, the instance's own localScale at its first spawn becomes its base
    /// instead; any other value overrides that.
    /// </summary>
    [SerializeField] private Vector3 basePrefabScale = Vector3.one; // Base scale of the prefab
    [SerializeField] private bool parentToParticleSystem = false;
    /// <summary>
    /// Read only in HandleEmitterDestruction: true pools or destroys every tracked instance, false
    /// leaves them where they are.
    /// </summary>
    [SerializeField] private bool destroyPrefabsWhenEmitterDestroyed = false;

    [Header("Lifetime Settings")]
    [SerializeField] private bool destroyWhenParticleDies = true;
    [SerializeField] private bool useParticleLifetime = true;
    
    [Header("Pooling (Optional)")]
    [SerializeField] private bool useObjectPooling = false;
    /// <summary>
    /// Number of inactive instances made in Awake; instances created later when the queue is empty
    /// are also enqueued on release, so the queue can grow past this.
    /// </summary>
    [SerializeField] private int poolSize = 50;
    
    private ParticleSystem particleSystem;
    private ParticleSystem.Particle[] particles;
    /// <summary>
    /// Particle randomSeed to spawned instance, one entry per particle seen and not yet released.
    /// </summary>
    private Dictionary<uint, GameObject> activeParticleObjects;
    /// <summary>
    /// Written once per instance at its first spawn, so a pooled instance keeps that base on reuse;
    /// the entry is dropped only when the instance is destroyed.
    /// </summary>
    private Dictionary<GameObject, Vector3> originalScales; // Track original scales to restore on despawn
    /// <summary>
    /// Written only in HandleEmitterDestruction, for instances whose particle is still alive at
    /// that moment.
    /// </summary>
    private Dictionary<GameObject, Vector3> finalScales; // Store final scales when emitter destroyed
    private Queue<GameObject> objectPool;
    private ParticleSystemSimulationSpace simulationSpace;
    /// <summary>
    /// Set on the first disable or destroy and never cleared, so LateUpdate stays idle afterwards
    /// even if the component is enabled again.
    /// </summary>
    private bool isDestroying = false; // Flag to prevent interference during destroy handling
    
    void Awake()
    {
        particleSystem = GetComponent<ParticleSystem>();
        if (particleSystem == null)
        {
            Debug.LogError("PrefabParticleEmitter: No ParticleSystem found on this GameObject!");
            enabled = false;
            return;
        }
        
        // Sized to maxParticles at Awake, so one GetParticles call can copy every live particle.
        particles = new ParticleSystem.Particle[particleSystem.main.maxParticles];
        activeParticleObjects = new Dictionary<uint, GameObject>();
        originalScales = new Dictionary<GameObject, Vector3>();
        finalScales = new Dictionary<GameObject, Vector3>();
        simulationSpace = particleSystem.main.simulationSpace;
        
        // The pool is built only if a prefab is assigned at Awake; without it every spawn
        // instantiates.
        if (useObjectPooling && prefabToSpawn != null)
        {
            InitializePool();
        }
    }
    
    private void InitializePool()
    {
        objectPool = new Queue<GameObject>();
        for (int i = 0; i < poolSize; i++)
        {
            GameObject obj = Instantiate(prefabToSpawn);
            obj.SetActive(false);
            if (parentToParticleSystem)
            {
                obj.transform.SetParent(transform);
            }
            objectPool.Enqueue(obj);
        }
    }
    
    void LateUpdate()
    {
        if (prefabToSpawn == null || particleSystem == null || isDestroying)
            return;
            
        // Returns how many live particles were copied; only indices below that count hold this
        // frame's data.
        int particleCount = particleSystem.GetParticles(particles);
        // Seeds seen this frame; a tracked seed missing here belongs to a particle that has died.
        HashSet<uint> activeParticleIds = new HashSet<uint>();
        
        // Update existing particle objects and create new ones
        for (int i = 0; i < particleCount; i++)
        {
            // A particle keeps the same randomSeed for its whole life, which lets one instance
            // follow it frame after frame.
            uint particleId = particles[i].randomSeed; // Use randomSeed as unique ID
            activeParticleIds.Add(particleId);
            
            if (activeParticleObjects.ContainsKey(particleId))
            {
                // Update existing object
                GameObject obj = activeParticleObjects[particleId];
                if (obj != null)
                {
                    // Update position
                    Vector3 worldPosition = GetWorldPosition(particles[i].position);
                    obj.transform.position = worldPosition;
                    
                    // Update rotation if needed
                    if (matchParticleRotation)
                    {
                        obj.transform.rotation = Quaternion.Euler(0, 0, particles[i].rotation);
                    }
                    
                    // Update velocity if needed
                    if (matchParticleVelocity)
                    {
                        // The 3D body is tried first; for Rigidbody2D the Vector3 velocity
                        // converts to Vector2 and drops Z.
                        Rigidbody rb = obj.GetComponent<Rigidbody>();
                        if (rb != null)
                        {
                            rb.velocity = particles[i].velocity;
                        }
                        else
                        {
                            Rigidbody2D rb2D = obj.GetComponent<Rigidbody2D>();
                            if (rb2D != null)
                            {
                                rb2D.velocity = particles[i].velocity;
                            }
                        }
                    }
                    
                    // Update scale based on particle size
                    if (matchParticleSize)
                    {
                        float particleSize = particles[i].GetCurrentSize(particleSystem);
                        // Example: base (2, 2, 1) and particle size 0.5 give localScale (1, 1,
                        // 0.5); basePrefabScale is only a fallback when no base was recorded.
                        Vector3 originalScale = originalScales.ContainsKey(obj) ? originalScales[obj] : basePrefabScale;
                        obj.transform.localScale = originalScale * particleSize;
                    }
                }
            }
            else
            {
                // Spawn new object for this particle
                SpawnPrefabForParticle(particles[i], particleId);
            }
        }
        
        // Remove objects for dead particles
        if (destroyWhenParticleDies)
        {
            // Keys are gathered first because removing from a Dictionary while enumerating it
            // throws.
            List<uint> particlesToRemove = new List<uint>();
            foreach (var kvp in activeParticleObjects)
            {
                if (!activeParticleIds.Contains(kvp.Key))
                {
                    particlesToRemove.Add(kvp.Key);
                }
            }
            
            foreach (uint particleId in particlesToRemove)
            {
                DestroyParticleObject(particleId);
            }
        }
    }
    
    private void SpawnPrefabForParticle(ParticleSystem.Particle particle, uint particleId)
    {
        GameObject instance;
        
        // Pooling with an empty queue, or no pool at all, falls back to a fresh Instantiate.
        if (useObjectPooling && objectPool != null && objectPool.Count > 0)
        {
            instance = objectPool.Dequeue();
            instance.SetActive(true);
        }
        else
        {
            instance = Instantiate(prefabToSpawn);
            if (parentToParticleSystem)
            {
                instance.transform.SetParent(transform);
            }
        }
        
        // Set position based on simulation space
        Vector3 worldPosition = GetWorldPosition(particle.position);
        instance.transform.position = worldPosition;
        
        // Set rotation if needed
        if (matchParticleRotation)
        {
            instance.transform.rotation = Quaternion.Euler(0, 0, particle.rotation);
        }
        
        // Set velocity if needed
        if (matchParticleVelocity)
        {
            Rigidbody rb = instance.GetComponent<Rigidbody>();
            if (rb != null)
            {
                rb.velocity = particle.velocity;
            }
            else
            {
                Rigidbody2D rb2D = instance.GetComponent<Rigidbody2D>();
                if (rb2D != null)
                {
                    rb2D.velocity = particle.velocity;
                }
            }
        }
        
        // Store original scale and set initial scale based on particle size
        if (!originalScales.ContainsKey(instance))
        {
            // Recorded only on the first spawn; a pooled instance is reset to this base on
            // release, so reuse does not compound the scaling.
            Vector3 prefabOriginalScale = basePrefabScale != Vector3.one ? basePrefabScale : instance.transform.localScale;
            originalScales[instance] = prefabOriginalScale;
        }
        
        if (matchParticleSize)
        {
            float particleSize = particle.GetCurrentSize(particleSystem);
            Vector3 originalScale = originalScales[instance];
            instance.transform.localScale = originalScale * particleSize;
        }
        
        activeParticleObjects[particleId] = instance;
    }
    
    private Vector3 GetWorldPosition(Vector3 particlePosition)
    {
        // In World simulation space particle positions are already world coordinates; every other
        // space goes through this object's TransformPoint.
        if (simulationSpace == ParticleSystemSimulationSpace.World)
        {
            return particlePosition;
        }
        else
        {
            // Local space - convert to world coordinates
            return transform.TransformPoint(particlePosition);
        }
    }
    
    private void DestroyParticleObject(uint particleId)
    {
        if (activeParticleObjects.TryGetValue(particleId, out GameObject obj))
        {
            if (obj != null)
            {
                // Every tracked instance got an originalScales entry in SpawnPrefabForParticle, so
                // its base scale can be restored before it is queued.
                if (useObjectPooling && objectPool != null && originalScales.ContainsKey(obj))
                {
                    // Reset scale before pooling
                    obj.transform.localScale = originalScales[obj];
                    obj.SetActive(false);
                    objectPool.Enqueue(obj);
                }
                else
                {
                    // Clean up original scale entry
                    if (originalScales.ContainsKey(obj))
                    {
                        // Dropping the entry keeps the dictionary from holding destroyed objects
                        // as keys.
                        originalScales.Remove(obj);
                    }
                    Destroy(obj);
                }
                activeParticleObjects.Remove(particleId);
            }
        }
    }
    
    // Handle destruction or disabling of the particle emitter
    private void OnDisable()
    {
        // Unity calls OnDisable before OnDestroy when a component is destroyed, so the
        // isDestroying guard lets the teardown run once.
        HandleEmitterDestruction();
    }
    
    private void OnDestroy()
    {
        HandleEmitterDestruction();
    }
    
    private void HandleEmitterDestruction()
    {
        if (isDestroying)
            return; // Prevent multiple calls
            
        isDestroying = true; // Stop updating particle objects during destruction
        
        // Store final scales for all active particle objects before stopping updates
        if (particleSystem != null)
        {
            // Reads the particles again so only instances whose particle is alive right now get a
            // final scale stored.
            int particleCount = particleSystem.GetParticles(particles);
            for (int i = 0; i < particleCount; i++)
            {
                uint particleId = particles[i].randomSeed;
                if (activeParticleObjects.TryGetValue(particleId, out GameObject obj))
                {
                    if (obj != null && matchParticleSize)
                    {
                        // Store the current scale as final scale
                        finalScales[obj] = obj.transform.localScale;
                    }
                }
            }
        }
        
        if (destroyPrefabsWhenEmitterDestroyed)
        {
            // Destroy all active particle objects when emitter is destroyed
            foreach (var kvp in activeParticleObjects)
            {
                if (kvp.Value != null)
                {
                    if (useObjectPooling && objectPool != null)
                    {
                        // Reset scale before pooling
                        if (originalScales.ContainsKey(kvp.Value))
                        {
                            kvp.Value.transform.localScale = originalScales[kvp.Value];
                        }
                        kvp.Value.SetActive(false);
                        objectPool.Enqueue(kvp.Value);
                    }
                    else
                    {
                        Destroy(kvp.Value);
                    }
                }
            }
            activeParticleObjects.Clear();
        }
        else
        {
            // Leave the objects in place with the scales they had when the emitter was destroyed
            foreach (var kvp in activeParticleObjects)
            {
                if (kvp.Value != null && matchParticleSize && finalScales.ContainsKey(kvp.Value))
                {
                    kvp.Value.transform.localScale = finalScales[kvp.Value];
                }
            }
            
            // Stop tracking the remaining objects
            activeParticleObjects.Clear();
        }
    }
}
