using UnityEngine;
using AudioEnums;

/// <summary>
/// Moves toward the Formation-tagged object only while combat is in Gameplay, and grants expValue when
/// touched by a Player-tagged collider.
/// </summary>
public class ExpOrb : MonoBehaviour
{
    public int expValue = 10;
    public float maxSpeed = 5f;
    public float acceleration = 10f;

    private Transform formationTransform;
    private Vector3 velocity = Vector3.zero;
	[SerializeField]
    AudioClip[] collectSounds = new AudioClip[4];

    void Start()
    {
        GameObject formationObject = GameObject.FindWithTag("Formation");
        if (formationObject != null)
        {
            formationTransform = formationObject.transform;
        }
        else
        {
            Debug.LogError("❌ No object with 'Formation' tag found!");
        }

        SizeWithExp();
    }

    // Update is called once per frame
    void Update()
    {
        // Without the combat manager the combat state is unknown, so the orb holds still.
        if (CombatManager.instance == null)
        {
            Debug.LogWarning("❌ CombatManager not found!");
            return;
        }

       if (CombatManager.instance.currentState == CombatManager.GameState.Gameplay)
        {
            if (formationTransform != null)
            {
                CalculateMovement();
                ApplyMovement();
            }
            else
            {
                Debug.LogWarning("⚠️ Formation reference lost!");
                // Retries the tag lookup every frame until found, logging a warning each frame
                // meanwhile.
                formationTransform = GameObject.FindWithTag("Formation")?.transform; // Try finding it again
            }
        }
    }

    void CalculateMovement()
    {
        Vector3 directionToFormation = (formationTransform.position - transform.position);
        float distanceToFormation = directionToFormation.magnitude;

        // A zero distance has no direction to normalize, so the orb stops.
        if (distanceToFormation == 0) // Prevent division by zero
        {
            velocity = Vector3.zero;
            return;
        }

        Vector3 directionNormalized = directionToFormation.normalized;

        // Dynamically adjust max speed based on distance
        float dynamicMaxSpeed = maxSpeed;
        // Within 1 unit the speed cap scales with distance, e.g. 0.5 units away gives 5 * 0.5 =
        // 2.5, so the orb slows instead of overshooting.
        if (distanceToFormation < 1f)
        {
            dynamicMaxSpeed *= distanceToFormation; // Pull value toward zero when close
        }

        // **Target Velocity**: The speed we WANT to move at
        Vector3 targetVelocity = directionNormalized * dynamicMaxSpeed;

        // **Acceleration Force**: Difference between current and target velocity
        Vector3 accelerationForce = Vector3.zero;
        // A paused frame has a zero deltaTime, so acceleration is left at zero.
        if (Time.deltaTime > 0) // Ensure we don't divide by zero
        {
            accelerationForce = (targetVelocity - velocity) / Time.deltaTime;
        }

        // **Gradually change velocity based on acceleration**
        velocity += Vector3.ClampMagnitude(accelerationForce, acceleration) * Time.deltaTime;

        // Ensure velocity doesn't exceed dynamic max speed
        velocity = Vector3.ClampMagnitude(velocity, dynamicMaxSpeed);
    }

    void ApplyMovement()
    {
        // A NaN component would corrupt the transform position, so that frame's movement is
        // skipped.
        if (!float.IsNaN(velocity.x) && !float.IsNaN(velocity.y) && !float.IsNaN(velocity.z))
        {
            Vector3 newPosition = velocity * Time.deltaTime;

            transform.position += newPosition;
        }
        else
        {
            Debug.LogWarning("⚠️ Invalid velocity detected!");
        }
    }

    public void Collect(GameObject player)
    {
        if (collectSounds != null && collectSounds.Length > 0)
        {
            // The int overload of Random.Range excludes the max, so any index in the array can be
            // chosen.
            AudioClip soundToPlay = collectSounds[Random.Range(0, collectSounds.Length)];
            SoundManager.Instance.PlaySound(
                    clip: soundToPlay,
                    category: SoundCategory.SFX,
                    volume: 0.4f
                );
        }

        // Experience is granted before Destroy, which takes effect at end of frame.
        LevelingStat.Instance.IncreaseExperience(expValue);

        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Check if combat is active and the collider is our player
        if (CombatManager.instance.currentState == CombatManager.GameState.Gameplay && col.CompareTag("Player"))
        {
            Collect(col.gameObject);
        }
    }

    void SizeWithExp()
    {
        float minScale = 0.3f;  // Minimum scale for very low EXP orbs
        float maxScale = 1f;  // Maximum scale for 1000 EXP orbs
        float minExp = 10f;   // Define the min EXP value
        float maxExp = 1000f; // Define the max EXP value

        // Clamp EXP value into the range
        float clampedExp = Mathf.Clamp(expValue, minExp, maxExp);

        // Normalize EXP value into a 0-1 range
        float normalizedExp = (clampedExp - minExp) / (maxExp - minExp);

        // Calculate scale based on normalized EXP value (linear interpolation)
        float calculatedScale = Mathf.Lerp(minScale, maxScale, normalizedExp);

        // Apply the calculated scale to the GameObject
        transform.localScale = new Vector3(calculatedScale, calculatedScale, 1f);
    }
}
