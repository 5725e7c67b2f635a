/*
 * Simulates and draws sprite particles by hand: Awake builds a child container and fills a queue
 * of inactive particle objects, Play resets the clocks, and each Update advances system time,
 * emits by rate and by bursts up to maxParticles, then ages, moves, scales, colours and places
 * every live particle. Particle positions are kept in the emitter's local space and converted with
 * TransformPoint every frame, so live particles follow the emitter when it moves. Dead particles
 * are deactivated and queued for reuse rather than destroyed. Material and sorting settings are
 * applied only when a particle object is created, while most other settings are read at emission
 * or every frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Custom Sprite-based Particle System that doesn't use the built-in Shuriken system.
/// Each particle is rendered as an individual GameObject with a SpriteRenderer.
/// </summary>
public class SpriteBasedParticleSystem : MonoBehaviour
{
    /// <summary>
    /// Holds one particle's state; the object, renderer and transform references are set once at
    /// creation, while the other fields are rewritten by EmitParticle each time the particle is
    /// reused.
    /// </summary>
    [System.Serializable]
    public class Particle
    {
        public GameObject gameObject;
        public SpriteRenderer spriteRenderer;
        public Transform transform;
        
        // Particle properties
        public Vector3 position;
        /// <summary>
        /// Velocity in local units per simulated second; each frame gravity is added, damping is
        /// applied, and then position (also in the emitter's local space) moves by it.
        /// </summary>
        public Vector3 velocity;
        /// <summary>
        /// Counts down from maxLifetime in simulated seconds; at zero or below isAlive is false,
        /// and the remaining fraction drives size, colour and fade.
        /// </summary>
        public float lifetime;
        public float maxLifetime;
        public float size;
        public Color color;
        /// <summary>
        /// Degrees about Z, advanced by rotationSpeed each frame.
        /// </summary>
        public float rotation;
        public float rotationSpeed;
        
        // State tracking
        public bool isAlive => lifetime > 0;
    }

    /// <summary>
    /// The emission interval is 1 / rate, so 10 gives one particle every 0.1 s; zero or less turns
    /// continuous emission off.
    /// </summary>
    [Header("Emission Settings")]
    [Tooltip("Particles emitted per second")]
    public float rateOverTime = 10f;
    /// <summary>
    /// With burstInterval at 0, Play emits this many once; with a positive interval, Update repeats
    /// the burst.
    /// </summary>
    [Tooltip("Burst emission (particles at once)")]
    public int burstCount = 0;
    [Tooltip("Time between bursts (0 = single burst)")]
    public float burstInterval = 0f;
    
    [Header("Particle Properties")]
    [Tooltip("Lifetime of particles")]
    public float startLifetime = 1f;
    [Tooltip("Starting speed")]
    public float startSpeed = 1f;
    /// <summary>
    /// The start value is multiplied by 1 plus a random amount in ±variation, so startLifetime 1
    /// with variation 0.2 gives 0.8 to 1.2 s; speed and size variation work the same way.
    /// </summary>
    [Tooltip("Lifetime variation (0-1)")]
    public float lifetimeVariation = 0f;
    [Tooltip("Speed variation (0-1)")]
    public float speedVariation = 0f;
    [Header("Velocity Settings")]
    [Tooltip("Gravity force applied to particles")]
    public Vector3 gravity = Vector3.zero;
    /// <summary>
    /// Multiplied into velocity once per frame, not per second, so 0.98 leaves about 0.98^60 ≈ 0.30
    /// of the speed after 60 frames.
    /// </summary>
    [Tooltip("Velocity damping (0-1, lower = more damping)")]
    public float velocityDamping = 1f;
    
    [Tooltip("Starting size")]
    public float startSize = 1f;
    [Tooltip("Size variation (0-1)")]
    public float sizeVariation = 0f;
    /// <summary>
    /// Evaluated at the age ratio (0 at birth, 1 at death) and multiplied by the particle's rolled
    /// size.
    /// </summary>
    [Header("Size Over Lifetime")]
    public AnimationCurve sizeOverLifetime = AnimationCurve.Linear(0, 1, 1, 1);
    
    [Tooltip("Starting color")]
    public Color startColor = Color.white;
    /// <summary>
    /// Used only when some key differs from opaque white; it then replaces the particle colour
    /// fully, alpha included.
    /// </summary>
    [Tooltip("Color over lifetime (optional)")]
    public Gradient colorOverLifetime;
    
    [Header("Shape Settings")]
    public ShapeType shapeType = ShapeType.Circle;
    /// <summary>
    /// For Box this is a half-extent, so the box spans -r to r on both axes.
    /// </summary>
    [Tooltip("Radius for circle, size for box")]
    public float shapeRadius = 1f;
    /// <summary>
    /// Full cone width in degrees, split evenly on both sides of +Y.
    /// </summary>
    [Tooltip("Angle for cone")]
    public float shapeAngle = 25f;
    /// <summary>
    /// Cone spawns at distance 0 to this; Edge spans this full length along X, centred on the
    /// emitter.
    /// </summary>
    [Tooltip("Length for cone/edge")]
    public float shapeLength = 5f;
    /// <summary>
    /// Only Circle uses this; angles start at +X and run counter-clockwise.
    /// </summary>
    [Tooltip("Arc angle (0-360)")]
    public float shapeArc = 360f;
    
    [Header("Rotation Settings")]
    [Tooltip("Starting rotation (degrees)")]
    public float startRotation = 0f;
    [Tooltip("Rotation variation (degrees)")]
    public float rotationVariation = 0f;
    [Tooltip("Rotation speed (degrees per second)")]
    public float rotationSpeed = 0f;
    [Tooltip("Rotation speed variation")]
    public float rotationSpeedVariation = 0f;
    
    [Header("Sprite Settings")]
    [Tooltip("Sprite to use for particles")]
    public Sprite particleSprite;
    [Tooltip("Material for particles")]
    public Material particleMaterial;
    [Tooltip("Sorting layer name")]
    public string sortingLayerName = "";
    [Tooltip("Sorting order")]
    public int sortingOrder = 0;
    
    [Header("System Settings")]
    [Tooltip("Maximum number of particles")]
    public int maxParticles = 100;
    [Tooltip("Loop the particle system")]
    public bool looping = true;
    [Tooltip("Play on awake")]
    public bool playOnAwake = true;
    /// <summary>
    /// When looping, systemTime wraps to zero; otherwise emission stops and Stop runs once the last
    /// particle has died. Zero or less never ends.
    /// </summary>
    [Tooltip("Duration of the system (0 = infinite)")]
    public float duration = 5f;
    /// <summary>
    /// Scales the delta used for timers, lifetimes and movement alike.
    /// </summary>
    [Tooltip("Simulation speed multiplier")]
    public float simulationSpeed = 1f;
    
    public enum ShapeType
    {
        Circle,
        Cone,
        Box,
        Edge
    }

    // Private fields
    private List<Particle> particles = new List<Particle>();
    private Queue<Particle> particlePool = new Queue<Particle>();
    /// <summary>
    /// Carries leftover time between frames so fractional intervals are not lost.
    /// </summary>
    private float emissionTimer = 0f;
    private float burstTimer = 0f;
    private float systemTime = 0f;
    private bool isPlaying = false;
    private Transform particleParent;

    /// <summary>
    /// The container sits at identity under the emitter, so the local positions EmitParticle writes
    /// match the TransformPoint used in Update. Filling the pool here happens before Start can call
    /// Play.
    /// </summary>
    void Awake()
    {
        // Create particle parent
        particleParent = new GameObject("Particles").transform;
        particleParent.SetParent(transform);
        particleParent.localPosition = Vector3.zero;
        particleParent.localRotation = Quaternion.identity;
        particleParent.localScale = Vector3.one;
        
        // Pre-populate particle pool
        for (int i = 0; i < maxParticles; i++)
        {
            CreateParticleObject();
        }
    }

    void Start()
    {
        if (playOnAwake)
        {
            Play();
        }
    }

    void Update()
    {
        if (!isPlaying) return;
        
        // Every timer and movement below uses this scaled delta.
        float deltaTime = Time.deltaTime * simulationSpeed;
        systemTime += deltaTime;
        bool emitting = true;
        
        // Check duration
        if (duration > 0 && systemTime >= duration)
        {
            if (looping)
            {
                // Only systemTime wraps; emission and burst timers keep running across the loop.
                systemTime = 0f;
            }
            else
            {
                emitting = false;
                // A non-looping system keeps updating its remaining particles and stops only when
                // none are left.
                if (particles.Count == 0)
                {
                    Stop();
                    return;
                }
            }
        }
        
        // Emit particles
        if (emitting && rateOverTime > 0)
        {
            emissionTimer += deltaTime;
            float emissionInterval = 1f / rateOverTime;
            
            // Catches up after a long frame: rate 10 with a 0.35 s frame emits 3 and keeps 0.05 s.
            // If the cap ends the loop, the unspent time stays in emissionTimer and is emitted at
            // once when particles free up.
            while (emissionTimer >= emissionInterval && particles.Count < maxParticles)
            {
                EmitParticle();
                emissionTimer -= emissionInterval;
            }
        }
        
        // Burst emission
        if (emitting && burstCount > 0 && burstInterval > 0)
        {
            burstTimer += deltaTime;
            if (burstTimer >= burstInterval)
            {
                for (int i = 0; i < burstCount && particles.Count < maxParticles; i++)
                {
                    EmitParticle();
                }
                // Resetting to zero rather than subtracting drops any overshoot past the interval.
                burstTimer = 0f;
            }
        }
        
        // The inspector always holds a gradient; its untouched default (opaque white throughout)
        // leaves the start colour to the fade-out below.
        bool useColorOverLifetime = colorOverLifetime != null && (System.Array.Exists(colorOverLifetime.colorKeys, k => k.color != Color.white)
            || System.Array.Exists(colorOverLifetime.alphaKeys, k => k.alpha < 1f));

        // Update particles
        for (int i = particles.Count - 1; i >= 0; i--)
        {
            // Walking backwards lets RemoveAt drop the current entry without skipping any
            // unvisited one.
            Particle particle = particles[i];
            
            // Update lifetime
            particle.lifetime -= deltaTime;
            
            // Remove dead particles
            if (!particle.isAlive)
            {
                // The particle expired this frame, so it is hidden before any movement or drawing.
                ReturnParticleToPool(particle);
                particles.RemoveAt(i);
                continue;
            }
            
            // Update physics
            particle.velocity += gravity * deltaTime;
            particle.velocity *= velocityDamping;
            particle.position += particle.velocity * deltaTime;
            
            // Update rotation
            particle.rotation += particle.rotationSpeed * deltaTime;
            
            // Update visual properties
            float lifetimeRatio = 1f - (particle.lifetime / particle.maxLifetime);
            
            // Size
            float sizeMultiplier = sizeOverLifetime.Evaluate(lifetimeRatio);
            // lifetimeRatio rises from 0 to 1; lifetime 0.25 of a maxLifetime of 1 gives 0.75.
            float currentSize = particle.size * sizeMultiplier;
            particle.transform.localScale = Vector3.one * currentSize;
            
            // Color
            if (useColorOverLifetime)
            {
                particle.color = colorOverLifetime.Evaluate(lifetimeRatio);
            }
            else
            {
                // Fade out over lifetime
                Color fadeColor = particle.color;
                // Alpha becomes the remaining fraction, so startColor's alpha is replaced from the
                // first update; RGB stays.
                fadeColor.a = particle.lifetime / particle.maxLifetime;
                particle.color = fadeColor;
            }
            particle.spriteRenderer.color = particle.color;
            
            // Position and rotation
            particle.transform.position = transform.TransformPoint(particle.position);
            // World rotation is set absolutely, so the emitter's rotation turns particle paths but
            // not the sprites themselves.
            particle.transform.rotation = Quaternion.Euler(0, 0, particle.rotation);
        }
    }
    
    /// <summary>
    /// Takes a pooled particle, rolls its starting values from the settings and shape, shows it and
    /// adds it to the live list.
    /// </summary>
    void EmitParticle()
    {
        Particle particle = GetParticleFromPool();
        if (particle == null) return;
        
        // Set spawn position based on shape
        Vector3 spawnPosition = GetSpawnPosition();
        // Direction is derived from the spawn point, so Circle and Cone particles fly outward from
        // the emitter's origin.
        Vector3 spawnDirection = GetSpawnDirection(spawnPosition);
        
        // Initialize particle properties
        particle.position = spawnPosition;
        particle.velocity = spawnDirection * (startSpeed * (1f + Random.Range(-speedVariation, speedVariation)));
        particle.maxLifetime = startLifetime * (1f + Random.Range(-lifetimeVariation, lifetimeVariation));
        particle.lifetime = particle.maxLifetime;
        particle.size = startSize * (1f + Random.Range(-sizeVariation, sizeVariation));
        particle.color = startColor;
        particle.rotation = startRotation + Random.Range(-rotationVariation, rotationVariation);
        particle.rotationSpeed = rotationSpeed + Random.Range(-rotationSpeedVariation, rotationSpeedVariation);
        
        // Setup sprite renderer
        particle.spriteRenderer.sprite = particleSprite;
        particle.spriteRenderer.color = particle.color;
        particle.transform.localScale = Vector3.one * particle.size;
        // Initial placement under the container; from the next Update on, the world position is
        // set from particle.position instead.
        particle.transform.localPosition = particle.position;
        particle.transform.localRotation = Quaternion.Euler(0, 0, particle.rotation);
        
        // Activate particle
        particle.gameObject.SetActive(true);
        
        particles.Add(particle);
    }
    
    /// <summary>
    /// Returns a point in the emitter's local XY plane. Circle picks the radius uniformly, which
    /// crowds points toward the centre; a shapeArc of 180 limits spawns to the upper half.
    /// </summary>
    Vector3 GetSpawnPosition()
    {
        switch (shapeType)
        {
            case ShapeType.Circle:
                float angle = Random.Range(0f, shapeArc * Mathf.Deg2Rad);
                float radius = Random.Range(0f, shapeRadius);
                return new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0);
                
            case ShapeType.Cone:
                float coneAngle = Random.Range(-shapeAngle * 0.5f, shapeAngle * 0.5f) * Mathf.Deg2Rad;
                float coneLength = Random.Range(0f, shapeLength);
                // Sine on X and cosine on Y aim the cone along +Y: shapeAngle 25 spreads spawns
                // ±12.5° from it.
                return new Vector3(Mathf.Sin(coneAngle) * coneLength, Mathf.Cos(coneAngle) * coneLength, 0);
                
            case ShapeType.Box:
                return new Vector3(
                    Random.Range(-shapeRadius, shapeRadius),
                    Random.Range(-shapeRadius, shapeRadius),
                    0
                );
                
            case ShapeType.Edge:
                return new Vector3(
                    Random.Range(-shapeLength * 0.5f, shapeLength * 0.5f),
                    0,
                    0
                );
                
            default:
                return Vector3.zero;
        }
    }
    
    /// <summary>
    /// Circle and Cone point away from the origin; a point within 0.001 of it would have no usable
    /// normal, so a random direction (within the cone for Cone) is rolled instead. Box and Edge use
    /// any direction.
    /// </summary>
    Vector3 GetSpawnDirection(Vector3 position)
    {
        switch (shapeType)
        {
            case ShapeType.Circle:
                if (position.magnitude < 0.001f)
                {
                    float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
                    return new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0);
                }
                return position.normalized;
                
            case ShapeType.Cone:
                if (position.magnitude < 0.001f)
                {
                    float coneAngle = Random.Range(-shapeAngle * 0.5f, shapeAngle * 0.5f) * Mathf.Deg2Rad;
                    return new Vector3(Mathf.Sin(coneAngle), Mathf.Cos(coneAngle), 0);
                }
                return position.normalized;
                
            case ShapeType.Box:
            case ShapeType.Edge:
                // Random direction for box/edge
                float dirAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
                return new Vector3(Mathf.Cos(dirAngle), Mathf.Sin(dirAngle), 0);
                
            default:
                // Reached only for values outside the four shapes.
                return Vector3.up;
        }
    }
    
    Particle GetParticleFromPool()
    {
        if (particlePool.Count > 0)
        {
            return particlePool.Dequeue();
        }
        
        // When the queue is empty, a new particle object is built.
        return CreateParticleObject();
    }
    
    /// <summary>
    /// Builds an inactive particle object under the container with its renderer's sprite, material
    /// and sorting set once.
    /// </summary>
    Particle CreateParticleObject()
    {
        GameObject particleObject = new GameObject("Particle");
        particleObject.transform.SetParent(particleParent);
        particleObject.SetActive(false);
        
        SpriteRenderer spriteRenderer = particleObject.AddComponent<SpriteRenderer>();
        spriteRenderer.sprite = particleSprite;
        
        if (particleMaterial != null)
        {
            spriteRenderer.material = particleMaterial;
        }
        else
        {
            // Default sprite material
            spriteRenderer.material = new Material(Shader.Find("Sprites/Default"));
        }
        
        // An empty name leaves the renderer on its default sorting layer.
        if (!string.IsNullOrEmpty(sortingLayerName))
        {
            spriteRenderer.sortingLayerName = sortingLayerName;
        }
        spriteRenderer.sortingOrder = sortingOrder;
        
        Particle particle = new Particle
        {
            gameObject = particleObject,
            spriteRenderer = spriteRenderer,
            transform = particleObject.transform
        };
        
        // Enqueueing here is what fills the pool when Awake calls this.
        particlePool.Enqueue(particle);
        return particle;
    }
    
    void ReturnParticleToPool(Particle particle)
    {
        // Deactivating hides the particle; its fields stay stale until EmitParticle rolls new
        // ones.
        particle.gameObject.SetActive(false);
        particlePool.Enqueue(particle);
    }
    
    // Public control methods
    public void Play()
    {
        // Resets the clocks but keeps any live particles, which carry on from where they were.
        isPlaying = true;
        systemTime = 0f;
        emissionTimer = 0f;
        burstTimer = 0f;
        
        // Support burst-only mode
        if (burstCount > 0 && burstInterval == 0)
        {
            for (int i = 0; i < burstCount && particles.Count < maxParticles; i++)
            {
                EmitParticle();
            }
        }
    }
    
    /// <summary>
    /// Stop and Pause both only clear isPlaying: live particles stay visible and frozen until
    /// Clear, or until Play resumes updating them.
    /// </summary>
    public void Stop()
    {
        isPlaying = false;
    }
    
    public void Pause()
    {
        isPlaying = false;
    }
    
    public void Clear()
    {
        // Returns every live particle to the queue hidden; isPlaying is left unchanged.
        for (int i = particles.Count - 1; i >= 0; i--)
        {
            ReturnParticleToPool(particles[i]);
        }
        particles.Clear();
    }
    
    void OnDestroy()
    {
        // Dead particles are hidden and queued first, then the container and every particle object
        // under it are destroyed.
        Clear();
        if (particleParent != null)
        {
            Destroy(particleParent.gameObject);
        }
    }
}
