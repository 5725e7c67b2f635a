using UnityEngine;
using Rewired;

/// <summary>
/// Drives the Move and Dash animator flags and flips the sprite toward the dash or facing
/// direction. Only the SpriteRenderer is required; without Animator or PlayerMovement the matching
/// features are skipped.
/// </summary>
public class PlayerAnimator : MonoBehaviour
{
    Animator am;
    PlayerMovement pm;
    SpriteRenderer sr;
    Quaternion rotation;
    bool enableDirectionCheck = true;
    bool wasLastDashing;

    [Header("Dash Effect Settings")] [SerializeField]
    GameObject dashEffectPrefab;

    [SerializeField] Vector2 dashEffectOffset = new Vector2(0.5f, 0f); // More horizontal offset for side dash effect

    [SerializeField]
    float effectDestroyDelay = 0.5f; // Delay in seconds before destroying effect (immediate destruction)

    bool isInitialized = false;
    bool followerScriptControlsFacing = false;
    static readonly int IsMoving = Animator.StringToHash("Move");
    static readonly int IsDashing = Animator.StringToHash("Dash");

    private void Awake()
    {
        // AUTOMATIC FIX: Ensure rotation.z = 0 to prevent head/accessory offset issues
        // This fixes the common problem where rotation.z causes misalignment
        CorrectRotationToZeroZ();
        
        // Captured after the z correction so LateUpdate re-applies the corrected rotation every
        // frame.
        rotation = transform.rotation;
    }
    
    /// <summary>
    /// Normalizes z into [0, 360) so that, for example, -0.005 and 359.995 both count as zero and
    /// are left alone, while 90 is reset.
    /// </summary>
    private void CorrectRotationToZeroZ()
    {
        Vector3 currentEuler = transform.eulerAngles;
        float currentZ = currentEuler.z;
        
        // Normalize Z rotation to 0-360 range
        while (currentZ < 0f) currentZ += 360f;
        while (currentZ >= 360f) currentZ -= 360f;
        
        // If z-rotation is not 0 (or close to 0/360), fix it
        if (currentZ > 0.01f && currentZ < 359.99f)
        {
            Vector3 correctedRotation = new Vector3(currentEuler.x, currentEuler.y, 0f);
            transform.rotation = Quaternion.Euler(correctedRotation);
            
            Debug.Log($"PlayerAnimator: Auto-corrected rotation from z={currentEuler.z:F2}° to z=0° 🔧");
        }
    }

    void Start()
    {
        InitializeComponents();
    }

    private void InitializeComponents()
    {
        am = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();

        pm = GetComponentInParent<PlayerMovement>();
        // Fallback for a PlayerMovement on the grandparent.
        if (pm == null && transform.parent != null && transform.parent.parent != null)
        {
            pm = transform.parent.parent.GetComponent<PlayerMovement>();
        }

        // Disabling the component when the SpriteRenderer is missing stops Update and LateUpdate
        // from running against a null renderer.
        isInitialized = sr != null; // Only SpriteRenderer is essential

        if (!isInitialized)
        {
            Debug.LogWarning("PlayerAnimator: Missing essential SpriteRenderer component! 🚫");
            enabled = false;
            return;
        }

        if (am == null)
        {
            Debug.Log("PlayerAnimator: Animator not found - animation features disabled 🎬");
        }

        if (pm == null)
        {
            Debug.Log("PlayerAnimator: PlayerMovement not found - movement features disabled 🎮");
        }

        // Check if this animator is being followed by another script that should control facing
        NPCFollowing npcFollowing = GetComponent<NPCFollowing>();
        BasicFollowing basicFollowing = GetComponent<BasicFollowing>();
        // When a following script is present, it owns the flip and this component leaves flipX
        // untouched.
        followerScriptControlsFacing = npcFollowing != null || basicFollowing != null;
    }

    void Update()
    {
        if (!isInitialized) return;

        // Nothing updates until a CombatManager exists, and while canMove is false the animator
        // flags and flipX keep their last values.
        if (CombatManager.instance == null)
        {
            return;
        }

        if (CombatManager.instance.canMove)
        {
            if (pm != null)
            {
                bool isDashing = pm.IsDashing();
                // Exact comparison, so any nonzero input counts as moving.
                bool isMoving = pm.moveDir.x != 0 || pm.moveDir.y != 0;

                if (am != null)
                {
                    am.SetBool("Move", isMoving);
                    am.SetBool("Dash", isDashing);
                }

                // Spawn dash effect when dashing starts
                if (isDashing && !wasLastDashing)
                {
                    SpawnDashEffect();
                }

                // Store the last dash state
                wasLastDashing = isDashing;

                // Only handle sprite rotation if not controlled by another script
                if (!followerScriptControlsFacing)
                {
                    if (isDashing)
                    {
                        Vector2 dashDirection = pm.GetDashDirection();
                        // A dash with x exactly 0 faces right.
                        sr.flipX = dashDirection.x < 0;
                    }
                    else if (enableDirectionCheck)
                    {
                        SpriteDirectionChecker();
                    }
                }
            }
            else if (enableDirectionCheck && !followerScriptControlsFacing)
            {
                SpriteDirectionChecker();
            }
        }
    }

    private void SpawnDashEffect()
    {
        if (dashEffectPrefab == null)
        {
            Debug.LogWarning("Dash effect prefab not assigned! 🚫");
            return;
        }

        // Calculate effect position with horizontal offset
        Vector2 effectOffset = dashEffectOffset;
        // Adjust offset based on player's facing direction
        if (sr.flipX) // If player is facing left
        {
            effectOffset.x *= -1; // Flip the horizontal offset
        }

        Vector3 effectPosition = transform.position + new Vector3(effectOffset.x, effectOffset.y, 0f);

        // Instantiate dash effect with player's rotation
        GameObject dashEffect = Instantiate(dashEffectPrefab, effectPosition, transform.rotation);

        // Destroy the effect immediately (after a short delay for visual feedback)
        Destroy(dashEffect, effectDestroyDelay);

        Debug.Log("Dash effect spawned! 💨");
    }

    /// <summary>
    /// Runs after Update and animation each frame, so any rotation change made during the frame is
    /// overwritten with the stored one.
    /// </summary>
    void LateUpdate()
    {
        // Lock player rotation to prevent unwanted rotation
        transform.rotation = rotation;
    }

    /// <summary>
    /// Reads the root's z rotation; with this object's rotation locked, the root is what turns to
    /// face movement.
    /// </summary>
    void SpriteDirectionChecker()
    {
        float currentRotation = transform.root.eulerAngles.z;

        // Normalize rotation to be in the -180 to 180 degree range
        if (currentRotation > 180f)
        {
            // For example, 270 becomes -90, which means no flip, while 90 means flipped.
            currentRotation -= 360f;
        }

        // Check if the normalized rotation is greater than 0 degrees to handle the sprite flip
        sr.flipX = currentRotation > 0;
    }

    /// <summary>
    /// Can be called externally to disable the sprite direction checker
    /// </summary>
    public void DisableSpriteDirectionChecker()
    {
        enableDirectionCheck = false;
    }

    /// <summary>
    /// Can be called externally to enable the sprite direction checker
    /// </summary>
    public void EnableSpriteDirectionChecker()
    {
        enableDirectionCheck = true;
    }
}
