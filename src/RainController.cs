using UnityEngine;
/// <summary>
/// Spawns rocks in a box spanning the camera width above (or at a set height near) the view; the
/// emission rate scales with that width.
/// </summary>
public class RainController : MonoBehaviour
{
    [Header("Particle Settings")]
    [SerializeField] private float spawnRate = 25f; // Rocks per second
    [SerializeField] private float rockSpeed = 8f; // Fall speed
    [SerializeField] private float minRockSize = 0.3f; // Minimum rock size
    [SerializeField] private float maxRockSize = 0.8f; // Maximum rock size

    [Header("Spawn Position")]
    [SerializeField] private bool useManualYPosition = false; // Use manual or automatic Y position
    [SerializeField] private float manualYPosition = 5f; // Manual Y position (set to your desired value)
    [SerializeField] private float spawnHeightOffset = 2f; // Height above camera top
    [SerializeField] private Sprite rockSprite; // Assign your rock sprite here

    private ParticleSystem rockParticleSystem;
    private Camera mainCamera;

    /// <summary>
    /// Camera.main must exist and be orthographic, since AdjustToScreenSize reads orthographicSize
    /// and dereferences it without a null check.
    /// </summary>
    void Start()
    {
        // Get components
        mainCamera = Camera.main;
        rockParticleSystem = GetComponent<ParticleSystem>();

        if (rockParticleSystem == null)
        {
            // A ParticleSystem added at runtime starts with default modules; SetupParticleSystem
            // overwrites the ones this effect relies on.
            rockParticleSystem = gameObject.AddComponent<ParticleSystem>();
        }

        SetupParticleSystem();
        AdjustToScreenSize();

        // Start the effect
        rockParticleSystem.Clear();
        rockParticleSystem.Play();
    }

    void SetupParticleSystem()
    {
        // Main module settings
        var main = rockParticleSystem.main;
        main.loop = true;
        // At the default speed of 8 units per second, 3 seconds carries a rock 24 units before it
        // dies.
        main.startLifetime = 3f; // Long enough to cross screen
        main.startSpeed = rockSpeed;
        main.startSize = new ParticleSystem.MinMaxCurve(minRockSize, maxRockSize);
        main.startRotation = new ParticleSystem.MinMaxCurve(0, 360); // Random rotation
        // World space keeps rocks that are already falling in place when this object or the camera
        // moves.
        main.simulationSpace = ParticleSystemSimulationSpace.World; // World space for moving camera

        // Emission module
        var emission = rockParticleSystem.emission;
        // Overwritten by AdjustToScreenSize, which runs next and scales this rate by screen width.
        emission.rateOverTime = spawnRate;

        // Rotation over lifetime for tumbling effect
        var rotationOverLifetime = rockParticleSystem.rotationOverLifetime;
        rotationOverLifetime.enabled = true;
        rotationOverLifetime.z = new ParticleSystem.MinMaxCurve(-90f * Mathf.Deg2Rad, 90f * Mathf.Deg2Rad);

        // Renderer settings for sprite support
        var renderer = GetComponent<ParticleSystemRenderer>();
        if (renderer != null)
        {
            renderer.renderMode = ParticleSystemRenderMode.Billboard;

            if (rockSprite != null)
            {
                // Create material for sprite if no material exists
                Material spriteMaterial = new Material(Shader.Find("Particles/Standard Unlit"));
                spriteMaterial.mainTexture = rockSprite.texture;
                renderer.material = spriteMaterial;
            }
        }
    }

    void AdjustToScreenSize()
    {
        // Orthographic size is half the view height, so a size of 5 gives a 10 unit tall view.
        float screenHeight = 2f * mainCamera.orthographicSize;
        float screenWidth = screenHeight * mainCamera.aspect;

        var shape = rockParticleSystem.shape;
        shape.shapeType = ParticleSystemShapeType.Box;

        // Position spawn area using either manual or automatic Y position
        float spawnYPosition;

        if (useManualYPosition)
        {
            // Use the manually set Y position
            spawnYPosition = manualYPosition;
            Debug.Log($"📍 Using manual Y position: {spawnYPosition}");
        }
        else
        {
            // Calculate Y position automatically (above camera)
            spawnYPosition = mainCamera.transform.position.y + (screenHeight / 2) + spawnHeightOffset;
            Debug.Log($"📍 Using automatic Y position: {spawnYPosition}");
        }

        // shape.position is relative to this object's transform, so a nonzero object position
        // shifts the spawn line too.
        shape.position = new Vector3(0, spawnYPosition, 0);
        shape.scale = new Vector3(screenWidth, 1, 1);

        // Adjust spawn rate based on screen width
        var emission = rockParticleSystem.emission;
        // spawnRate is per 10 world units of width: a 17.8 wide view at 25 gives 44.5 rocks per
        // second.
        emission.rateOverTime = screenWidth * (spawnRate / 10f);
    }

    // Public method to update spawn position if needed at runtime
    public void UpdateSpawnHeight(float newOffset)
    {
        spawnHeightOffset = newOffset;
        AdjustToScreenSize();
    }

    // Method to set rock speed
    public void SetRockSpeed(float speed)
    {
        // Only the main module changes; rockSpeed is not updated, so later calls to
        // AdjustToScreenSize keep this speed.
        var main = rockParticleSystem.main;
        main.startSpeed = speed;
    }

    // Method to set spawn rate
    public void SetSpawnRate(float rate)
    {
        spawnRate = rate;
        AdjustToScreenSize();
    }

    // Method to set manual Y position
    public void SetManualYPosition(float yPos)
    {
        manualYPosition = yPos;
        useManualYPosition = true;
        AdjustToScreenSize();
    }

    // Method to switch back to automatic positioning
    public void UseAutomaticYPosition()
    {
        useManualYPosition = false;
        AdjustToScreenSize();
    }

    // Handle screen resize
    void OnRectTransformDimensionsChange()
    {
        AdjustToScreenSize();
    }
}
