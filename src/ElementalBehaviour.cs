/*
 * A screen-bouncing elemental. Each frame it moves by a stored velocity, reflects off the camera
 * viewport edges with a small random nudge, mirrors its sprite toward its horizontal travel and
 * rescales the velocity back to `speed`. Once a second it resizes to `originalScale` times the
 * global attack-size multiplier. Every frame it sets speed from the value captured in Start times
 * the global cooldown-speed multiplier. A static count caps how many exist at once, and an
 * instance over the cap destroys itself in Start.
 */
using UnityEngine;

public class ElementalBehaviour : MeleeWeaponBehaviour
{
    /// <summary>
    /// Shared by all ElementalBehaviour instances, while MaxElementals is per instance; with
    /// MaxElementals 1 and one elemental alive, the next one's Start sees 1 &gt;= 1 and destroys
    /// itself.
    /// </summary>
    public static int NumberOfElementals = 0;
    public int MaxElementals = 1;

    public float speed = 5f;
    public float deviation = 0.2f;

    private Vector2 velocity;

    private float scaleCheckTimer = 0f;
    private float scaleCheckInterval = 1f;
    private Vector3 originalScale;
    private float originalSpeed;
    /// <summary>
    /// Set only when this instance incremented the static count, so an instance rejected in Start
    /// does not decrement it in OnDestroy.
    /// </summary>
    private bool isCounted;
    /// <summary>
    /// Lets a scale given to SetOriginalScale before Start survive instead of being replaced by
    /// Vector3.one.
    /// </summary>
    private bool hasOriginalScale;

    protected override void Start()
    {
        if (NumberOfElementals >= MaxElementals)
        {
            Destroy(gameObject);
            return;
        }
        NumberOfElementals++;
        isCounted = true;

        // Initialize properties without needing direction
        if (!hasOriginalScale)
            originalScale = Vector3.one;
        originalSpeed = speed;
        // Heading is taken from the object's rotation at this moment; the rotation is then
        // cleared, so only the X-scale flip in UpdateOrientation shows direction.
        velocity = transform.right * speed;
        transform.rotation = Quaternion.identity;
    }

    private void OnDestroy()
    {
        if (isCounted)
            NumberOfElementals--;
    }

    public void SetOriginalScale(Vector3 scale)
    {
        originalScale = scale;
        hasOriginalScale = true;
    }

    private void Update()
    {
        MoveElemental();
        // Runs right after the move, so an edge crossed this frame is handled before
        // EnsureConsistentSpeed restores the magnitude changed by the bounce nudge.
        CheckBoundsAndReflect();
        UpdateOrientation();
        EnsureConsistentSpeed();
        CheckAndUpdateScale();
        CheckAndUpdateSpeed();
    }

    void MoveElemental()
    {
        transform.Translate(velocity * Time.deltaTime, Space.World);
    }

    void CheckBoundsAndReflect()
    {
        Vector3 viewportPos = Camera.main.WorldToViewportPoint(transform.position);
        bool hasBounced = false;

        // Viewport coordinates run 0 to 1 across the view, so touching or passing an edge flips
        // that axis; a corner flips both.
        if (viewportPos.x <= 0f || viewportPos.x >= 1f)
        {
            velocity.x = -velocity.x;
            hasBounced = true;
        }

        if (viewportPos.y <= 0f || viewportPos.y >= 1f)
        {
            velocity.y = -velocity.y;
            hasBounced = true;
        }

        if (hasBounced)
        {
            // Add slight random deviation to the velocity
            velocity += new Vector2(
                Random.Range(-deviation, deviation),
                Random.Range(-deviation, deviation)
            );

            // Clamp velocity magnitude to prevent excessive speed
            velocity = Vector2.ClampMagnitude(velocity, speed * 1.2f);

            // Clamp viewport position
            viewportPos.x = Mathf.Clamp(viewportPos.x, 0.01f, 0.99f);
            // Keeping the position inside 0.01..0.99 stops the next frame's check from seeing the
            // edge again and flipping the velocity back.
            viewportPos.y = Mathf.Clamp(viewportPos.y, 0.01f, 0.99f);

            // Reposition within the screen bounds
            transform.position = Camera.main.ViewportToWorldPoint(viewportPos);

            // Explicitly set Z position to zero to avoid depth issues
            transform.position = new Vector3(
                transform.position.x,
                transform.position.y,
                0f
            );
        }
    }

    void UpdateOrientation()
    {
        // Flip the sprite's X scale based on movement direction
        Vector3 scale = transform.localScale;
        // Zero horizontal velocity counts as facing right.
        float flipX = velocity.x < 0 ? -1f : 1f;
        transform.localScale = new Vector3(Mathf.Abs(scale.x) * flipX, scale.y, scale.z);
    }

    private void EnsureConsistentSpeed()
    {
        // Adjust the velocity vector to maintain the speed
        if (velocity.magnitude != speed)
        {
            // E.g. speed 5 and velocity (-4.9, -0.2) after a bounce becomes about (-4.996,
            // -0.204); a zero velocity stays zero because normalized returns zero.
            velocity = velocity.normalized * speed;
        }
    }

    private void CheckAndUpdateScale()
    {
        // Increment the timer
        scaleCheckTimer += Time.deltaTime;

        // The timer resets to zero rather than subtracting the interval, so at most one resize
        // happens per check and leftover time is dropped.
        if (scaleCheckTimer >= scaleCheckInterval)
        {
            // Reset the timer
            scaleCheckTimer = 0f;

            if (BaseStats.instance != null)
            {
                float scaleMultiplier = BaseStats.instance.CurrentAttackSize;
                Vector3 newScale = originalScale * scaleMultiplier;

                Vector3 currentScale = transform.localScale;
                // Signs come from the current scale so the facing flip survives; originalScale
                // (1,1,1), multiplier 1.5 and current x -1 give (-1.5, 1.5, 1.5).
                newScale.x = Mathf.Abs(newScale.x) * Mathf.Sign(currentScale.x);
                newScale.y = Mathf.Abs(newScale.y) * Mathf.Sign(currentScale.y);
                newScale.z = Mathf.Abs(newScale.z) * Mathf.Sign(currentScale.z);

                // Debug: Log the scaling information
                Debug.Log($"Elemental Scale Update - AoE Multiplier: {scaleMultiplier}, Original Scale: {originalScale}, New Scale: {newScale}");

                transform.localScale = newScale;
            }
            else
            {
                Debug.LogWarning("BaseStats.instance is null in ElementalBehaviour.CheckAndUpdateScale()");
            }
        }
    }

    private void CheckAndUpdateSpeed()
    {
        if (BaseStats.instance != null)
        {
            float cooldownSpeedMultiplier = BaseStats.instance.CurrentCooldownSpeed;
            // originalSpeed is fixed in Start, so multipliers never compound; 5 * 1.2 gives 6,
            // logged only on the frame the value changes.
            float newSpeed = originalSpeed * cooldownSpeedMultiplier;

            if (speed != newSpeed)
            {
                speed = newSpeed;

                if (velocity.magnitude > 0)
                {
                    velocity = velocity.normalized * speed;
                }

                // Debug: Log the speed update
                Debug.Log($"Elemental Speed Update - CooldownSpeed Multiplier: {cooldownSpeedMultiplier}, Original Speed: {originalSpeed}, New Speed: {newSpeed}");
            }
        }
        else
        {
            Debug.LogWarning("BaseStats.instance is null in ElementalBehaviour.CheckAndUpdateSpeed()");
        }
    }
}
