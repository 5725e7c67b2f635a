/*
 * Steers and rescues ground enemies near walls. Only objects whose root is tagged GroundEnemy do
 * anything; others report no wall and zero avoidance. Each frame, a fan of rays from the pivot
 * builds AvoidanceDirection and IsNearWall, which movement code can blend into its heading through
 * GetModifiedDirection. Every rescueCheckInterval seconds, a point test at a sample point (the
 * pivot plus a local offset) checks whether the object sits inside a wall collider, and if so
 * moves it to the nearest free spot found by a ring search.
 */
using UnityEngine;

public class WallAvoidanceBehavior : MonoBehaviour
{
    [Header("Detection Settings")]
    [SerializeField] private float rayLength = 1f;
    /// <summary>
    /// Number of evenly spaced detection rays; 8 gives one every 45 degrees.
    /// </summary>
    [SerializeField] private int rayCount = 8;
    [SerializeField] private LayerMask wallLayers;

    [Header("Avoidance Settings")]
    [SerializeField] private float avoidanceForce = 3f;
    [SerializeField] private bool debugMode = true;

    [Header("Rescue Settings")]
    [SerializeField] private float rescueCheckInterval = 0.5f;
    /// <summary>
    /// Outer limit of the rescue search, stepped in 0.5 units; the default 2 tries rings at 0.5, 1,
    /// 1.5 and 2.
    /// </summary>
    [SerializeField] private float rescueSearchRadius = 2f;
    [SerializeField] private bool showDebugRescue = true;

    [Header("Line rescue (visual probes)")]
    [Tooltip("Local offset from this transform to the point used for OverlapPoint (e.g. body center if pivot is at feet). " +
        "Rotates and scales with the object.")]
    [SerializeField] private Vector2 lineRescueSampleOffset = Vector2.zero;
    [Tooltip("Rays drawn in Scene view (detection uses sample point = position + offset).")]
    [SerializeField] private int rescueProbeRayCount = 8;
    [SerializeField] private float rescueProbeRayLength = 0.75f;

    private Vector2[] rayDirections;
    private Vector2[] rescueProbeDirections;
    /// <summary>
    /// Starts at zero, so the first rescue check runs once Time.time reaches rescueCheckInterval.
    /// </summary>
    private float lastRescueCheck;
    private bool _isRootGroundEnemy;

    public Vector2 AvoidanceDirection { get; private set; }
    public bool IsNearWall { get; private set; }

    private void Awake()
    {
        // Read once in Awake; retagging the root later does not change the behavior.
        _isRootGroundEnemy = transform.root.CompareTag("GroundEnemy");
    }

    void Start()
    {
        InitializeRayDirections();
        InitializeRescueProbeDirections();
    }

    /// <summary>World point matching <see cref="lineRescueSampleOffset"/>.</summary>
    private Vector2 GetLineRescueSampleWorldPosition()
    {
        return transform.TransformPoint(lineRescueSampleOffset);
    }

    /// <summary>Sample point if this object's root/pivot were at <paramref name="pivotWorld"/>.</summary>
    private Vector2 GetLineRescueSampleWorldAtPivot(Vector2 pivotWorld)
    {
        // The sample point's offset from the pivot in world space, including current rotation and
        // scale, reused at another pivot so the candidate sample moves rigidly with it.
        Vector2 sampleWs = GetLineRescueSampleWorldPosition() - (Vector2)transform.position;
        return pivotWorld + sampleWs;
    }

    private void InitializeRayDirections()
    {
        rayDirections = new Vector2[rayCount];
        for (int i = 0; i < rayCount; i++)
        {
            float angle = i * (360f / rayCount) * Mathf.Deg2Rad;
            rayDirections[i] = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)).normalized;
        }
    }

    private void InitializeRescueProbeDirections()
    {
        // At least three directions, even if the serialized count is lower.
        int n = Mathf.Max(3, rescueProbeRayCount);
        rescueProbeDirections = new Vector2[n];
        for (int i = 0; i < n; i++)
        {
            float angle = i * (360f / n) * Mathf.Deg2Rad;
            rescueProbeDirections[i] = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)).normalized;
        }
    }

    void OnValidate()
    {
        rescueProbeRayCount = Mathf.Max(3, rescueProbeRayCount);
        rescueProbeRayLength = Mathf.Max(0.05f, rescueProbeRayLength);
        // Rebuilds only when the array size no longer matches rayCount, so inspector edits to the
        // count take effect without restarting.
        if (rayDirections == null || rayDirections.Length != rayCount)
        {
            InitializeRayDirections();
        }

        int n = Mathf.Max(3, rescueProbeRayCount);
        if (rescueProbeDirections == null || rescueProbeDirections.Length != n)
        {
            InitializeRescueProbeDirections();
        }
    }

    void Update()
    {
        if (!_isRootGroundEnemy)
        {
            // Non-ground objects clear both outputs, so callers see no wall.
            IsNearWall = false;
            AvoidanceDirection = Vector2.zero;
            return;
        }

        CalculateWallAvoidance();
        
        // Periodic rescue check
        if (Time.time - lastRescueCheck >= rescueCheckInterval)
        {
            lastRescueCheck = Time.time;
            CheckIfStuckInWall();
        }
    }

    private void CalculateWallAvoidance()
    {
        Vector2 totalAvoidanceForce = Vector2.zero;
        int hitCount = 0;
        float closestHitDistance = rayLength;

        foreach (Vector2 dir in rayDirections)
        {
            RaycastHit2D hit = Physics2D.Raycast(transform.position, dir, rayLength, wallLayers);
            if (hit.collider != null)
            {
                float hitDistance = hit.distance;
                // Closer hits weigh more, quadratically. A hit at half the ray length gives ratio
                // 0.5 and weight 0.25, and a hit at the origin gives 1.
                float distanceRatio = 1 - (hitDistance / rayLength);
                float forceMultiplier = Mathf.Pow(distanceRatio, 2f);
                
                // Pushes from the hit point back toward the pivot rather than simply opposite the
                // ray.
                Vector2 avoidDirection = (Vector2)transform.position - hit.point;
                totalAvoidanceForce += avoidDirection.normalized * forceMultiplier;
                hitCount++;
                
                closestHitDistance = Mathf.Min(closestHitDistance, hitDistance);
            }
        }

        IsNearWall = hitCount > 0;
        if (hitCount > 0)
        {
            // Scales strength from 1x to 2x avoidanceForce as the nearest hit moves from the ray
            // end to the pivot. For example, with rayLength 1 and the nearest hit at 0.25, the
            // multiplier is 1.75 and the magnitude is 5.25 at force 3. If opposite hits cancel
            // exactly, normalized yields zero although IsNearWall stays true.
            float intensityMultiplier = Mathf.Lerp(1f, 2f, 1f - (closestHitDistance / rayLength));
            AvoidanceDirection = (totalAvoidanceForce / hitCount).normalized * (avoidanceForce * intensityMultiplier);
        }
        else
        {
            AvoidanceDirection = Vector2.zero;
        }
    }

    public Vector2 GetModifiedDirection(Vector2 originalDirection)
    {
        if (!_isRootGroundEnemy) return originalDirection;
        if (!IsNearWall) return originalDirection;

        // Adjust blend strength based on whether we're moving towards or away from wall
        float blendStrength = Vector2.Dot(originalDirection.normalized, AvoidanceDirection.normalized) > 0 
            ? Mathf.Lerp(0.5f, 1f, AvoidanceDirection.magnitude / avoidanceForce) // More avoidance when moving towards wall
            : Mathf.Lerp(0.3f, 0.7f, AvoidanceDirection.magnitude / avoidanceForce); // Less avoidance when moving away from wall
            
        // When nonzero, AvoidanceDirection's magnitude is 1 to 2 times avoidanceForce, and
        // Mathf.Lerp clamps its t to 1. Each branch therefore uses its upper weight: 1 (pure
        // avoidance) when heading and avoidance agree, and 0.7 otherwise.
        return Vector2.Lerp(originalDirection, AvoidanceDirection, blendStrength).normalized;
    }

    private void CheckIfStuckInWall()
    {
        // Check if we're currently inside a wall (point at sample position)
        Collider2D inWall = Physics2D.OverlapPoint(GetLineRescueSampleWorldPosition(), wallLayers);
        // The offset sample point, not the pivot, is tested.
        if (inWall != null)
        {
            RescueFromWall();
        }
    }

    /// <summary>
    /// Tries rings from the inside out, eight directions each starting east and going
    /// counterclockwise, and teleports to the first candidate whose sample point is outside every
    /// wall collider. Only that single point is tested, not the path or the whole collider. If none
    /// is free, nothing moves and the next periodic check tries again.
    /// </summary>
    private void RescueFromWall()
    {
        Vector2 currentPos = (Vector2)transform.position;
        
        // Try to find a free radial line: pivot moves along a ray by distance; inner sample matches
        // lineRescueSampleOffset rotated by the same heading as this transform (not zero when straight).
        for (float distance = 0.5f; distance <= rescueSearchRadius; distance += 0.5f)
        {
            for (int i = 0; i < 8; i++)
            {
                float angle = i * 45f * Mathf.Deg2Rad;
                Vector2 rescuePos = currentPos + new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * distance;

                // Check if this specific line is free
                bool lineFree = !Physics2D.OverlapPoint(GetLineRescueSampleWorldAtPivot(rescuePos), wallLayers);

                if (lineFree)
                {
                    transform.position = rescuePos;
                    if (showDebugRescue)
                    {
                        Debug.Log($"Rescued {name} from wall (line rescue search).");
                    }
                    return;
                }
            }
        }
    }

} 
