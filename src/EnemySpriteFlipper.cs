/*
 * Keeps the enemy facing the player by setting the sign of its local x scale every frame.
 * defaultFacingRight says which way the unflipped art faces. OnEnable fixes the facing at once on
 * each enable, such as reuse from a pool, and finds the player and renderer itself when they are
 * not set yet. Start looks them up again. Update does nothing while either is missing, and the
 * SpriteRenderer is only checked for presence, since the flip is done through scale.
 */
using UnityEngine;

public class EnemySpriteFlipper : MonoBehaviour
{
    [Header("Sprite Facing")]
    [Tooltip("Set to true if the sprite's default orientation is facing right, false if facing left.")]
    [SerializeField] private bool defaultFacingRight = true;

    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = false;

    private Transform player;
    private SpriteRenderer spriteRenderer;

    private void OnEnable()
    {
        if (player == null)
        {
            player = FindObjectOfType<PlayerMovement>()?.transform;
            if (player == null)
            {
                Debug.LogWarning("⚠️ Player not found for EnemySpriteFlipper!");
                return;
            }
        }

        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            if (spriteRenderer == null)
            {
                Debug.LogError("❌ No SpriteRenderer found on this object!");
                return;
            }
        }

        // Force sprite direction when re-enabled from the pool
        bool playerIsOnLeft = player.position.x < transform.position.x;
        // A flip is a negative x scale. With defaultFacingRight true, the scale is negative when
        // the player is on the left.
        bool shouldFlip = defaultFacingRight ? playerIsOnLeft : !playerIsOnLeft;

        Vector3 localScale = transform.localScale;
        // When both x positions are equal, playerIsOnLeft is false, so an art that faces right
        // keeps a positive scale.
        float newScaleX = Mathf.Abs(localScale.x) * (shouldFlip ? -1 : 1);
        transform.localScale = new Vector3(newScaleX, localScale.y, localScale.z);

        if (showDebugLogs)
        {
            Debug.Log($"🔄 OnEnable: Forced sprite direction to {(shouldFlip ? (defaultFacingRight ? "left ⬅️" : "right ➡️") : (defaultFacingRight ? "right ➡️" : "left ⬅️"))}");
        }
    }

    private void Start()
    {
        player = FindObjectOfType<PlayerMovement>()?.transform;

        if (player == null)
        {
            Debug.LogWarning("⚠️ Player not found for EnemySpriteFlipper!");
        }

        spriteRenderer = GetComponent<SpriteRenderer>();

        if (spriteRenderer == null)
        {
            Debug.LogError("❌ No SpriteRenderer found on this object!");
        }
    }

    private void Update()
    {
        FlipSprite();
    }

    private void FlipSprite()
    {
        if (player == null || spriteRenderer == null) return;

        bool playerIsOnLeft = player.position.x < transform.position.x;

        // Determine if we want to flip
        bool shouldFlip = defaultFacingRight ? playerIsOnLeft : !playerIsOnLeft;

        Vector3 localScale = transform.localScale;
        float newScaleX = Mathf.Abs(localScale.x) * (shouldFlip ? -1 : 1);

        // The scale is written only when the sign actually changes, so a log line appears only on
        // a real flip.
        if (localScale.x != newScaleX)
        {
            transform.localScale = new Vector3(newScaleX, localScale.y, localScale.z);
            if (showDebugLogs)
            {
                Debug.Log($"🔄 Sprite flipped {(shouldFlip ? (defaultFacingRight ? "left ⬅️" : "right ➡️") : (defaultFacingRight ? "right ➡️" : "left ⬅️"))}");
            }
        }
    }
}
