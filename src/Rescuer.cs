/*
 * Pushes this object away from nearby tagged blockers and toward the player. Each frame, Update
 * first finds the player by tag. It then either runs the pre-rescue countdown or scans a circle of
 * detectionDistance for colliders whose tag is in blockingTags, and the closest such collider sets
 * the push direction. With the timer enabled, a found blocker starts a countdown that is cancelled
 * if all blockers leave the circle; otherwise the rescue starts at once. While rescuing, the
 * object is moved each frame until no blocker is within minimumDistanceFromObstacle or two seconds
 * have passed since the rescue began.
 */
using UnityEngine;

public class Rescuer : MonoBehaviour
{
    [Header("Detection Settings")]
    [SerializeField]
    private float detectionDistance = 1.5f;

    [SerializeField]
    private string[] blockingTags = new string[] { "Wall", "Water", "Obstacle" };

    [SerializeField]
    private string playerTag = "Player";

    [Header("Movement Settings")]
    [SerializeField]
    private float rescueSpeed = 5.0f;

    [SerializeField]
    private float rescueForce = 10.0f;

    [SerializeField]
    private float minimumDistanceFromObstacle = 2.0f;

    [Header("Debug Settings")]
    [SerializeField]
    private bool showDebugGizmos = true;

    [SerializeField]
    private Color detectionGizmoColor = Color.yellow;

    [SerializeField]
    private Color rescueDirectionColor = Color.green;

    [Header("Safety Settings")]
    [SerializeField]
    private float maxRescueAttempts = 10;

    [SerializeField]
    private float rescueCooldown = 0.1f;

    [Header("Pre-Rescue Timer")]
    [SerializeField]
    private float preRescueTimer = 2.0f;

    [SerializeField]
    private bool enablePreRescueTimer = true;

    private Transform playerTransform;
    private Rigidbody2D rb2d;
    private bool isRescuing;
    /// <summary>
    /// Unit push direction chosen when a rescue starts; StopRescue sets it back to zero.
    /// </summary>
    private Vector2 lastRescueDirection = Vector2.zero;
    /// <summary>
    /// Time.time when the latest rescue started. It drives the cooldown, the attempt reset and the
    /// two-second rescue timeout.
    /// </summary>
    private float lastRescueTime;
    private int rescueAttempts;
    private bool isPreRescueActive;
    private float preRescueStartTime;
    /// <summary>
    /// Direction captured when the countdown starts. It is used unchanged when the countdown
    /// expires, even if the blockers have moved since.
    /// </summary>
    private Vector2 preRescueObstacleDirection = Vector2.zero;

    public bool IsRescuing => isRescuing;
    public bool IsPreRescueActive => isPreRescueActive;
    public float DetectionDistance => detectionDistance;
    /// <summary>
    /// Example: with a 2 s timer started at time 10 and the clock at 11.5, this gives 0.5. Past the
    /// end it clamps to 0, and it is 0 when no countdown is running.
    /// </summary>
    public float PreRescueTimeRemaining => isPreRescueActive ? Mathf.Max(0, preRescueTimer - (Time.time - preRescueStartTime)) : 0f;

    private void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();

        // ApplyRescueMovement's force needs a body, so one is added rather than leaving rb2d null.
        if (rb2d == null)
        {
            Debug.LogWarning(
                "[Rescuer] No Rigidbody2D found on " + gameObject.name + ". Adding one automatically."
            );
            rb2d = gameObject.AddComponent<Rigidbody2D>();
        }
    }

    private void Start()
    {
        FindPlayer();
    }

    private void Update()
    {
        // The lookup is retried every frame until a player is found, logging a warning on each
        // miss. No detection happens meanwhile.
        if (playerTransform == null)
        {
            FindPlayer();
            return;
        }

        // The countdown and the scan are exclusive: while a countdown is pending, no new scan runs
        // and no rescue continues.
        if (isPreRescueActive)
        {
            HandlePreRescueTimer();
            return;
        }

        CheckForBlockingObstacles();
    }

    private void FindPlayer()
    {
        GameObject playerObj = GameObject.FindGameObjectWithTag(playerTag);

        if (playerObj != null)
        {
            playerTransform = playerObj.transform;
        }
        else
        {
            Debug.LogWarning("[Rescuer] Player with tag '" + playerTag + "' not found!");
        }
    }

    /// <summary>
    /// Exact, case-sensitive comparison against each entry; a null or empty list matches nothing.
    /// </summary>
    private bool IsBlockingTag(string tag)
    {
        if (blockingTags == null || blockingTags.Length == 0)
        {
            return false;
        }

        foreach (string blockingTag in blockingTags)
        {
            if (tag == blockingTag)
            {
                return true;
            }
        }

        return false;
    }

    private void HandlePreRescueTimer()
    {
        // Expiry is checked before presence, so once the time is up the rescue starts with the
        // stored direction without rechecking blockers on this frame.
        if (Time.time - preRescueStartTime >= preRescueTimer)
        {
            StartRescue(preRescueObstacleDirection);
            isPreRescueActive = false;
            return;
        }

        // Cancellation checks the detectionDistance circle, not the minimumDistanceFromObstacle
        // circle that ContinueRescue uses.
        Collider2D[] nearbyColliders = Physics2D.OverlapCircleAll(transform.position, detectionDistance);

        bool obstacleStillPresent = false;

        foreach (Collider2D col in nearbyColliders)
        {
            if (IsBlockingTag(col.tag))
            {
                obstacleStillPresent = true;
                break;
            }
        }

        if (!obstacleStillPresent)
        {
            isPreRescueActive = false;
            Debug.Log("[Rescuer] Pre-rescue timer cancelled for " + gameObject.name + " - obstacle cleared naturally");
        }
    }

    /// <summary>
    /// Both starting a rescue and continuing an active one are driven from here, once per frame
    /// outside a countdown.
    /// </summary>
    private void CheckForBlockingObstacles()
    {
        // Example: a rescue started at time 5.00 with a 0.1 s cooldown skips every call until
        // 5.10, so movement begins after the cooldown.
        if (isRescuing && Time.time - lastRescueTime < rescueCooldown)
        {
            return;
        }

        Collider2D[] nearbyColliders = Physics2D.OverlapCircleAll(transform.position, detectionDistance);

        bool obstacleFound = false;
        Vector2 obstacleDirection = Vector2.zero;
        // Tracks the nearest blocker so that only its direction is used when several blockers are
        // in range.
        float closestDistance = float.MaxValue;

        foreach (Collider2D col in nearbyColliders)
        {
            if (IsBlockingTag(col.tag))
            {
                obstacleFound = true;
                // Points from the blocker's transform position to this object, so the push is away
                // from it. The collider's pivot is used, not its closest surface point.
                Vector2 directionToObstacle = (Vector2)transform.position - (Vector2)col.transform.position;
                float distance = directionToObstacle.magnitude;

                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    obstacleDirection = directionToObstacle.normalized;
                }
            }
        }

        // Attempts reset only once no blocker is in range and twice the cooldown (0.2 s with
        // 0.1 s) has passed since the last rescue began, so repeated rescues against a blocker
        // stop at maxRescueAttempts.
        if (!obstacleFound && Time.time - lastRescueTime > rescueCooldown * 2)
        {
            rescueAttempts = 0;
        }

        // A new rescue or countdown needs no active rescue, no pending countdown and attempts
        // below the cap. The else branch continues an active rescue even when this scan found
        // nothing, because ContinueRescue does its own check with a different radius.
        if (obstacleFound && !isRescuing && !isPreRescueActive && rescueAttempts < maxRescueAttempts)
        {
            if (enablePreRescueTimer)
            {
                StartPreRescueTimer(obstacleDirection);
            }
            else
            {
                StartRescue(obstacleDirection);
            }
        }
        else if (isRescuing)
        {
            ContinueRescue();
        }
    }

    /// <summary>
    /// Starting the countdown does not count an attempt; only StartRescue increments
    /// rescueAttempts.
    /// </summary>
    private void StartPreRescueTimer(Vector2 obstacleDirection)
    {
        isPreRescueActive = true;
        preRescueStartTime = Time.time;
        preRescueObstacleDirection = obstacleDirection;
        Debug.Log(
            "[Rescuer] Starting pre-rescue timer for " + gameObject.name + ". Timer: " + preRescueTimer + "s"
        );
    }

    private void StartRescue(Vector2 obstacleDirection)
    {
        isRescuing = true;
        rescueAttempts++;
        lastRescueTime = Time.time;

        // Without a player, the pull falls back to world right.
        Vector2 playerDirection = playerTransform != null
            ? ((Vector2)playerTransform.position - (Vector2)transform.position).normalized
            : Vector2.right;

        // Example: away-from-blocker (1,0) plus toward-player (0,1) gives about (0.707, 0.707). If
        // the two are exactly opposite, the sum is zero and normalizes to Vector2.zero, so no
        // movement occurs until blockers clear or the timeout hits.
        lastRescueDirection = (obstacleDirection + playerDirection).normalized;
        Debug.Log(
            "[Rescuer] Starting rescue for " + gameObject.name + ". Direction: " + lastRescueDirection
        );
    }

    private void ContinueRescue()
    {
        // Uses the 2.0 minimumDistanceFromObstacle radius, wider than the 1.5 detection circle by
        // default. This keeps the rescue going until the object is that far from every blocker
        // pivot.
        Collider2D[] nearbyColliders = Physics2D.OverlapCircleAll(transform.position, minimumDistanceFromObstacle);

        bool obstacleStillPresent = false;

        foreach (Collider2D col in nearbyColliders)
        {
            if (IsBlockingTag(col.tag))
            {
                obstacleStillPresent = true;
                break;
            }
        }

        if (!obstacleStillPresent)
        {
            StopRescue();
            return;
        }

        ApplyRescueMovement();

        // The two-second limit is measured from the rescue start. Movement has already been
        // applied on the frame the limit is reached.
        if (Time.time - lastRescueTime > 2.0f)
        {
            Debug.LogWarning("[Rescuer] Rescue timeout for " + gameObject.name + ". Stopping rescue.");
            StopRescue();
        }
    }

    /// <summary>
    /// With a body present, both a force and a direct position step are applied. Example: speed 5
    /// at deltaTime 0.02 moves the position 0.1 units per frame, on top of whatever the force adds.
    /// </summary>
    private void ApplyRescueMovement()
    {
        if (rb2d != null)
        {
            Vector2 movement = lastRescueDirection * rescueForce;
            rb2d.AddForce(movement, ForceMode2D.Force);

            Vector2 continuousMovement = lastRescueDirection * rescueSpeed * Time.deltaTime;
            transform.position = (Vector2)transform.position + continuousMovement;
        }
        else
        {
            Vector2 movement = lastRescueDirection * rescueSpeed * Time.deltaTime;
            transform.position = (Vector2)transform.position + movement;
        }
    }

    /// <summary>
    /// Velocity is zeroed so the added force does not keep carrying the object. rescueAttempts is
    /// kept, so back-to-back rescues still count toward the cap.
    /// </summary>
    private void StopRescue()
    {
        isRescuing = false;
        lastRescueDirection = Vector2.zero;

        if (rb2d != null)
        {
            rb2d.velocity = Vector2.zero;
        }

        Debug.Log("[Rescuer] Rescue completed for " + gameObject.name);
    }

    /// <summary>
    /// Runs one scan immediately under the same rules, including the attempt cap and the cooldown.
    /// </summary>
    public void TriggerRescue()
    {
        if (!isRescuing && !isPreRescueActive)
        {
            CheckForBlockingObstacles();
        }
    }

    public void CancelPreRescueTimer()
    {
        if (isPreRescueActive)
        {
            isPreRescueActive = false;
            Debug.Log("[Rescuer] Pre-rescue timer cancelled for " + gameObject.name);
        }
    }

    /// <summary>
    /// A negative value becomes 0, so a pending countdown expires on its next update.
    /// </summary>
    public void SetPreRescueTimer(float newTimer)
    {
        preRescueTimer = Mathf.Max(0, newTimer);
    }

    public void SetPreRescueTimerEnabled(bool enabled)
    {
        enablePreRescueTimer = enabled;
        if (!enabled && isPreRescueActive)
        {
            CancelPreRescueTimer();
        }
    }

    /// <summary>
    /// Always logs a completed rescue, even when none was running.
    /// </summary>
    public void StopRescueOperation()
    {
        StopRescue();
        CancelPreRescueTimer();
    }

    public void SetDetectionDistance(float newDistance)
    {
        detectionDistance = Mathf.Max(0.1f, newDistance);
    }

    public void SetRescueSpeed(float newSpeed)
    {
        rescueSpeed = Mathf.Max(0.1f, newSpeed);
    }

    /// <summary>
    /// Skips empty names and tags already present, then copies into a new array one slot longer.
    /// </summary>
    public void AddBlockingTag(string newTag)
    {
        if (string.IsNullOrEmpty(newTag))
        {
            return;
        }

        if (IsBlockingTag(newTag))
        {
            return;
        }

        string[] newTags = new string[blockingTags.Length + 1];

        for (int i = 0; i < blockingTags.Length; i++)
        {
            newTags[i] = blockingTags[i];
        }

        newTags[blockingTags.Length] = newTag;
        blockingTags = newTags;
        Debug.Log("[Rescuer] Added blocking tag: " + newTag);
    }

    /// <summary>
    /// Only the first matching entry is removed; duplicates set through SetBlockingTags stay.
    /// </summary>
    public void RemoveBlockingTag(string tagToRemove)
    {
        if (string.IsNullOrEmpty(tagToRemove))
        {
            return;
        }

        int indexToRemove = -1;

        for (int i = 0; i < blockingTags.Length; i++)
        {
            if (blockingTags[i] == tagToRemove)
            {
                indexToRemove = i;
                break;
            }
        }

        if (indexToRemove == -1)
        {
            return;
        }

        string[] newTags = new string[blockingTags.Length - 1];
        int newIndex = 0;

        for (int i = 0; i < blockingTags.Length; i++)
        {
            if (i != indexToRemove)
            {
                newTags[newIndex] = blockingTags[i];
                newIndex++;
            }
        }

        blockingTags = newTags;
        Debug.Log("[Rescuer] Removed blocking tag: " + tagToRemove);
    }

    /// <summary>
    /// Returns a copy, so callers cannot change the live list.
    /// </summary>
    public string[] GetBlockingTags()
    {
        return (string[])blockingTags.Clone();
    }

    /// <summary>
    /// Null becomes an empty list, which makes every tag check fail and stops detection.
    /// </summary>
    public void SetBlockingTags(string[] newTags)
    {
        blockingTags = newTags != null ? (string[])newTags.Clone() : new string[0];
        Debug.Log("[Rescuer] Set blocking tags: " + string.Join(", ", blockingTags));
    }

    /// <summary>
    /// Draws the detection circle, the red minimum-distance circle, a 2-unit green ray along the
    /// rescue direction, an orange marker above the object during a countdown, and a blue line to
    /// the player.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (!showDebugGizmos)
        {
            return;
        }

        Gizmos.color = detectionGizmoColor;
        Gizmos.DrawWireSphere(transform.position, detectionDistance);

        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, minimumDistanceFromObstacle);

        if (isRescuing && lastRescueDirection != Vector2.zero)
        {
            Gizmos.color = rescueDirectionColor;
            Gizmos.DrawRay(transform.position, (Vector3)(lastRescueDirection * 2.0f));
        }

        if (isPreRescueActive)
        {
            Gizmos.color = new Color(1f, 0.5f, 0f);
            Gizmos.DrawWireSphere(transform.position + Vector3.up * (detectionDistance + 0.5f), 0.2f);
        }

        if (playerTransform != null)
        {
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(transform.position, playerTransform.position);
        }
    }

    /// <summary>
    /// Draws the detection circle in white plus eight rays spaced 45 degrees apart.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        if (!showDebugGizmos)
        {
            return;
        }

        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(transform.position, detectionDistance);

        int numDirections = 8;

        for (int i = 0; i < numDirections; i++)
        {
            // Example: i = 2 gives 360 / 8 × 2 = 90 degrees, a ray straight up.
            float angle = 360f / numDirections * i;
            Vector2 direction = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));
            Gizmos.color = Color.yellow;
            Gizmos.DrawRay(transform.position, (Vector3)(direction * detectionDistance));
        }
    }
}
