/*
 * Every checkInterval seconds, tests whether this object's viewport position lies beyond the
 * screen plus a margin. If it does, the object is moved back near the centre of the screen and its
 * 2D rigidbody is stopped.
 */
using UnityEngine;

public class ScreenBoundaryFailSafe : MonoBehaviour
{
    [Header("Settings")]
    [Range(0f, 1f)]
    [Tooltip("How far from screen edge before teleporting (0-1, percentage of screen)")]
    public float screenMargin = 0.1f;

    [Tooltip("How often to check position (seconds)")]
    [SerializeField] private float checkInterval = 0.5f;

    [Header("Teleport Position")]
    [Tooltip("Y offset from screen center when teleporting")]
    [SerializeField] private float centerYOffset = 2f;

    private Camera mainCamera;
    private float timer;
    private Vector3 lastValidPosition;

    void Start()
    {
        mainCamera = Camera.main;
        lastValidPosition = transform.position;
    }

    void Update()
    {
        // Resetting to zero rather than subtracting drops any overshoot, so checks run at least
        // checkInterval apart.
        timer += Time.deltaTime;

        if (timer >= checkInterval)
        {
            timer = 0f;
            CheckPosition();
        }
    }

    void CheckPosition()
    {
        Vector3 screenPoint = mainCamera.WorldToViewportPoint(transform.position);
        // Viewport coordinates run from 0 to 1 across the screen; with a margin of 0.1 the allowed
        // band is -0.1 to 1.1, so x = 1.15 counts as outside.
        bool isOutsideScreen =
            screenPoint.x < -screenMargin ||
            screenPoint.x > 1f + screenMargin ||
            screenPoint.y < -screenMargin ||
            screenPoint.y > 1f + screenMargin;

        if (isOutsideScreen)
        {
            TeleportToCenter();
            Debug.LogWarning($"🚨 {gameObject.name} escaped! Teleporting back to center.");
        }
        else
        {
            lastValidPosition = transform.position;
        }
    }

    void TeleportToCenter()
    {
        // Calculate center position of screen in world space
        Vector3 centerScreen = new Vector3(0.5f, 0.5f, 10f); // 10 is camera distance
        // Converts the viewport centre, 10 units in front of the camera, into world space; z is
        // then overwritten so only x and y change.
        Vector3 centerWorld = mainCamera.ViewportToWorldPoint(centerScreen);
        centerWorld.z = transform.position.z; // Preserve original Z position

        // Apply Y offset
        centerWorld.y += centerYOffset;

        // Teleport
        transform.position = centerWorld;

        // Reset physics if needed
        if (TryGetComponent<Rigidbody2D>(out var rb))
        {
            // Clearing velocity keeps the body from carrying its old motion straight back off
            // screen.
            rb.velocity = Vector2.zero;
        }
    }

    void OnDrawGizmos()
    {
        // The gizmo needs the camera found in Start, so it is only drawn in play mode.
        if (!Application.isPlaying || !mainCamera) return;

        // Draw screen boundary for visualization
        Gizmos.color = Color.red;
        Vector3 bottomLeft = mainCamera.ViewportToWorldPoint(
            new Vector3(-screenMargin, -screenMargin, 10f));
        Vector3 topRight = mainCamera.ViewportToWorldPoint(
            new Vector3(1f + screenMargin, 1f + screenMargin, 10f));
        Vector3 size = topRight - bottomLeft;
        Gizmos.DrawWireCube((bottomLeft + topRight) / 2f, size);
    }
}
