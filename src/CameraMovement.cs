using UnityEngine;
using UnityEngine.Tilemaps;
using System.Collections;

/// <summary>
/// Follows the target inside the used-tile rectangle of the current tilemap. Shake is kept apart
/// from the follow position: basePosition is where the camera should be, shakeOffset is added on
/// top whenever transform.position is written, so shake never feeds back into following or
/// clamping.
/// </summary>
public class CameraMovement : MonoBehaviour
{
    [Tooltip("Fixed Z position for the camera. Keeps the view correct regardless of target Z (e.g. player/boss at 0 or -1).")]
    [SerializeField] private float cameraDepthZ = -10f;
    public static CameraMovement Instance { get; private set; }
    public Transform target;
    public Vector3 offset;
    public Tilemap[] tilemaps;
    public int defaultTilemapIndex;
    public float smoothTime = 1f;
    private Tilemap currentTilemap;
    private Bounds trueTilemapBounds;
    private Vector2 cameraHalfExtents;
    private Coroutine smoothMoveCoroutine;
    private bool isTransitioning = false;
    private bool isInitialized = false; // Track if camera has been initialized
    private Vector3 basePosition; // Store base camera position before shake offset

    [Header("Boss Mode Settings")]
    [SerializeField] private float bossFollowSmoothTime = 0.3f; // SmoothDamp time for following boss
    private bool isBossMode = false;
    private Tilemap previousTilemap = null; // Store previous tilemap when entering boss mode
    private int previousTilemapIndex = -1; // Store previous tilemap index
    private Bounds bossBounds; // Custom bounds for boss room
    private Vector3 bossModeVelocity = Vector3.zero; // Velocity for SmoothDamp in boss mode
    private Vector3 bossOffset = Vector3.zero; // Custom offset used in boss mode (X and Y only)
    private Vector3 previousOffset = Vector3.zero; // Store previous offset when entering boss mode
    private bool isFollowingTarget = true; // Controls whether camera follows target in LateUpdate
    private Vector3 shakeOffset = Vector3.zero; // Shake offset applied on top of base position

    void Start()
    {
        // Ensure only one CameraMovement instance exists (optional)
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Debug.LogWarning("Multiple CameraMovement instances detected!");
        }

        StartCoroutine(InitializeCamera());
    }


    /// <summary>
    /// Camera extents are read one frame after Start, and LateUpdate does nothing until
    /// isInitialized is set at the end of this method. A tilemap switch before then snaps instead
    /// of gliding.
    /// </summary>
    private IEnumerator InitializeCamera()
    {
        // Wait until next frame so main Camera has been initialized
        yield return null;


        float cameraHalfHeight = Camera.main.orthographicSize;
        // With orthographicSize 5 and aspect 16:9, the half extents are about 8.89 by 5 world
        // units.
        float cameraHalfWidth = Camera.main.aspect * cameraHalfHeight;
        cameraHalfExtents = new Vector2(cameraHalfWidth, cameraHalfHeight);

        // Set the initial tilemap and calculate bounds
        if (currentTilemap == null && defaultTilemapIndex >= 0 && defaultTilemapIndex < tilemaps.Length)
        {
            currentTilemap = tilemaps[defaultTilemapIndex];
            trueTilemapBounds = CalculateTilemapUsedBounds(currentTilemap);
        }

        // Always set initial position, regardless of target
        if (target != null)
        {
            Vector3 desiredPosition = target.position + offset;
            basePosition = ClampCameraPosition(desiredPosition);
            transform.position = basePosition + shakeOffset;
        }
        else
        {
            // If no target, set position based on current camera position or default
            basePosition = new Vector3(transform.position.x, transform.position.y, cameraDepthZ);
        }
        
        isInitialized = true;
    }

    void LateUpdate()
    {
        if (!isInitialized) return; // Don't update until properly initialized
        if (target == null)
        {
            Debug.LogError("Target not assigned.");
            return;
        }
        // In boss mode we use boss bounds; tilemap can be null
        if (!isBossMode && currentTilemap == null)
        {
            Debug.LogError("Current tilemap not assigned.");
            return;
        }

        // Only update position automatically if we're not in the middle of a transition
        // AND if we should be following the target
        if (!isTransitioning && isFollowingTarget)
        {
            MoveCameraToTarget();
        }
    }

    public void SetTilemapAtIndex(int index)
    {
        if (index < 0 || index >= tilemaps.Length)
        {
            Debug.LogError("Tilemap index out of range.");
            return;
        }

        // Selecting the same tilemap again returns before the bounds are recalculated or a
        // transition starts.
        if (currentTilemap == tilemaps[index])
        {
            Debug.Log($"Already using tilemap at index {index}, skipping transition.");
            return;
        }

        currentTilemap = tilemaps[index];

        trueTilemapBounds = CalculateTilemapUsedBounds(currentTilemap);

        //Extra safety check
        if (trueTilemapBounds.size == Vector3.zero)
        {
            Debug.LogError($"Invalid bounds calculated for tilemap at index {index}. Aborting transition.");
            return; // Don't move camera if bounds are invalid
        }

        if (smoothMoveCoroutine != null)
        {
            StopCoroutine(smoothMoveCoroutine);
            smoothMoveCoroutine = null; // Clear the reference
        }
        
        // If not properly initialized, snap to the target instead of transitioning
        if (!isInitialized)
        {
            if (target != null)
            {
                // Set proper position without waiting for LateUpdate
                Vector3 desiredPosition = target.position + offset;
                basePosition = ClampCameraPosition(desiredPosition);
                transform.position = basePosition + shakeOffset;
            }
            return;
        }

        // Start smooth camera movement towards the target position
        smoothMoveCoroutine = StartCoroutine(SmoothMoveCamera(target.position + offset));
    }

    /// <summary>
    /// Glides basePosition over smoothTime seconds and sets isTransitioning for the whole run. If
    /// the coroutine is stopped part-way, isTransitioning stays true and LateUpdate stops following
    /// until another transition completes.
    /// </summary>
    private IEnumerator SmoothMoveCamera(Vector3 initialTargetPosition)
    {
        {
            isTransitioning = true;

            // Initialize local variables for interpolation
            Vector3 startBasePosition = basePosition;
            Vector3 initialTargetBasePosition = ClampCameraPosition(initialTargetPosition);

            // Smoothly interpolate from start to target position over time
            float elapsedTime = 0f;
            // A smoothTime of zero or less skips the loop entirely and jumps straight to the final
            // clamp.
            while (elapsedTime < smoothTime)
            {
                elapsedTime += Time.deltaTime;
                float t = elapsedTime / smoothTime;

                // Recalculate target position each frame in case target moved
                Vector3 currentTargetPosition = target != null 
                    ? target.position + offset 
                    : initialTargetPosition;
                Vector3 currentTargetBasePosition = ClampCameraPosition(currentTargetPosition);

                // Apply smooth ease-in-out for better feel
                float smoothT = t * t * (3f - 2f * t);
                // Blends from the clamped start target toward the live target, so a target that
                // moves during the glide is caught by the end instead of causing a jump when the
                // glide finishes.
                Vector3 easedTargetBasePosition = Vector3.Lerp(initialTargetBasePosition, currentTargetBasePosition, smoothT);
                basePosition = Vector3.Lerp(startBasePosition, easedTargetBasePosition, smoothT);
                
                transform.position = basePosition + shakeOffset;
                yield return null;
            }

            // Final update after transition completes
            if (target != null)
            {
                Vector3 finalTargetPosition = target.position + offset;
                basePosition = ClampCameraPosition(finalTargetPosition);
            }
            else
            {
                basePosition = initialTargetBasePosition;
            }
            transform.position = basePosition + shakeOffset;
            isTransitioning = false;
        }
    }

    /// <summary>
    /// Scans every cell in cellBounds because cellBounds can include erased cells. The result
    /// covers only the cells that actually hold tiles.
    /// </summary>
    private Bounds CalculateTilemapUsedBounds(Tilemap tilemap)
    {
        BoundsInt cellBounds = tilemap.cellBounds;
        TileBase[] allTiles = tilemap.GetTilesBlock(cellBounds);

        int minX = int.MaxValue;
        int minY = int.MaxValue;
        int maxX = int.MinValue;
        int maxY = int.MinValue;

        // Loop through each cell in the bounds
        for (int x = 0; x < cellBounds.size.x; x++)
        {
            for (int y = 0; y < cellBounds.size.y; y++)
            {
                // GetTilesBlock returns the tiles x-major within each row, so the index is x plus
                // y times the width.
                if (allTiles[x + y * cellBounds.size.x] != null)
                {
                    minX = Mathf.Min(minX, x + cellBounds.x);
                    maxX = Mathf.Max(maxX, x + cellBounds.x);
                    minY = Mathf.Min(minY, y + cellBounds.y);
                    maxY = Mathf.Max(maxY, y + cellBounds.y);
                }
            }
        }

        if (minX == int.MaxValue || minY == int.MaxValue || maxX == int.MinValue || maxY == int.MinValue)
        {
            Debug.LogWarning("No tiles found in tilemap.");
            return new Bounds(Vector3.zero, Vector3.zero);
        }

        Vector3 worldMin = tilemap.CellToWorld(new Vector3Int(minX, minY, 0));
        // CellToWorld gives a cell's corner. For used cells 0..9 with cell size 1, the max corner
        // is at 10, so the width is 10.
        Vector3 worldMax = tilemap.CellToWorld(new Vector3Int(maxX + 1, maxY + 1, 0)); // +1 to include full cell space

        Vector3 center = (worldMax + worldMin) * 0.5f;
        Vector3 size = worldMax - worldMin;

        return new Bounds(center, size);
    }

    /// <summary>
    /// Keeps the whole view inside trueTilemapBounds. On an axis where the room is no larger than
    /// the view, the camera centres on the room. The result always uses cameraDepthZ, whatever the
    /// input Z is.
    /// </summary>
    private Vector3 ClampCameraPosition(Vector3 position)
    {
        float camWidth = cameraHalfExtents.x * 2f;
        float camHeight = cameraHalfExtents.y * 2f;

        float tilemapWidth = trueTilemapBounds.size.x;
        float tilemapHeight = trueTilemapBounds.size.y;

        float clampedX, clampedY;

        // X-axis
        if (camWidth >= tilemapWidth)
        {
            clampedX = trueTilemapBounds.center.x;
        }
        else
        {
            float minX = trueTilemapBounds.min.x + cameraHalfExtents.x;
            float maxX = trueTilemapBounds.max.x - cameraHalfExtents.x;
            clampedX = Mathf.Clamp(position.x, minX, maxX);
        }

        // Y-axis
        if (camHeight >= tilemapHeight)
        {
            clampedY = trueTilemapBounds.center.y;
        }
        else
        {
            float minY = trueTilemapBounds.min.y + cameraHalfExtents.y;
            float maxY = trueTilemapBounds.max.y - cameraHalfExtents.y;
            clampedY = Mathf.Clamp(position.y, minY, maxY);
        }

        return new Vector3(clampedX, clampedY, cameraDepthZ);
    }


    private void MoveCameraToTarget()
    {
        // In boss mode, use boss-specific offset; otherwise use normal offset
        Vector3 effectiveOffset = isBossMode ? new Vector3(bossOffset.x, bossOffset.y, 0f) : offset;
        
        Vector3 desiredTargetPosition = target.position + effectiveOffset;
        Vector3 clampedTargetPosition = ClampCameraPosition(desiredTargetPosition);

        // In boss mode, use SmoothDamp for smoother peering around corners
        if (isBossMode)
        {
            // bossModeVelocity carries over between frames, so it is reset on every boss-mode
            // entry and exit and on every target change to avoid a lurch.
            basePosition = Vector3.SmoothDamp(basePosition, clampedTargetPosition, ref bossModeVelocity, bossFollowSmoothTime);
        }
        else
        {
            // Normal mode: instant update
            basePosition = clampedTargetPosition;
        }
        
        transform.position = basePosition + shakeOffset;
    }

    /// <summary>
    /// The glide is clamped to the current bounds, so a room-cam position outside them is never
    /// reached.
    /// </summary>
    public void TransitionToRoomCam(Transform roomCamTransform)
    {
        // Stop any ongoing smooth transition and start a new one
        if (smoothMoveCoroutine != null)
        {
            StopCoroutine(smoothMoveCoroutine);
        }
        smoothMoveCoroutine = StartCoroutine(SmoothMoveCamera(roomCamTransform.position));
    }
    
    public void PauseCameraFollowing()
    {
        isFollowingTarget = false;
    }
    
    public void ResumeCameraFollowing()
    {
        isFollowingTarget = true;
        // Immediately update position when resuming follow
        if (!isTransitioning)
        {
            MoveCameraToTarget();
        }
    }
    
    /// <summary>
    /// Called every frame during shake. Each call writes transform.position immediately, but the
    /// next LateUpdate or glide frame re-adds the offset, so the shake persists until it is reset
    /// to zero.
    /// </summary>
    public void SetShakeOffset(Vector3 offset)
    {
        shakeOffset = offset;
        Debug.Log($"CameraMovement: SetShakeOffset called with {offset}, basePosition: {basePosition}");
        
        // Always apply the shake offset immediately if we're initialized
        if (isInitialized)
        {
            Vector3 finalPosition = basePosition + shakeOffset;
            transform.position = finalPosition;
            Debug.Log($"CameraMovement: Applied final position: {finalPosition}");
        }
        else
        {
            Debug.LogWarning("CameraMovement: SetShakeOffset called but not initialized yet");
        }
    }
    
    public Vector3 GetBasePosition()
    {
        return basePosition;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
    
    /// <summary>
    /// Enters boss mode: Camera centers on boss and uses room bounds
    /// </summary>
    public void EnterBossMode(Tilemap bossBoundsTilemap)
    {
        EnterBossMode(bossBoundsTilemap, Vector3.zero);
    }
    
    /// <summary>
    /// Enters boss mode with custom directional offset
    /// </summary>
    /// <param name="bossBoundsTilemap">Tilemap that defines the boss room boundaries</param>
    /// <param name="bossCameraOffset">Custom offset for boss mode (X = right, Y = up, Z ignored)</param>
    public void EnterBossMode(Tilemap bossBoundsTilemap, Vector3 bossCameraOffset)
    {
        if (!isInitialized)
        {
            Debug.LogWarning("CameraMovement: Camera not initialized yet! Cannot enter boss mode.");
            return;
        }
        
        if (isBossMode)
        {
            Debug.LogWarning("CameraMovement: Already in boss mode!");
            return;
        }

        // Store previous state
        previousTilemap = currentTilemap;
        previousTilemapIndex = GetCurrentTilemapIndex();
        previousOffset = offset;

        // Set boss offset (store X and Y, ignore Z for 2D camera)
        bossOffset = new Vector3(bossCameraOffset.x, bossCameraOffset.y, 0f);

        // Calculate boss room bounds
        if (bossBoundsTilemap != null)
        {
            bossBounds = CalculateTilemapUsedBounds(bossBoundsTilemap);
            // Use boss tilemap bounds for clamping
            currentTilemap = bossBoundsTilemap;
            trueTilemapBounds = bossBounds;
            isBossMode = true;
            bossModeVelocity = Vector3.zero; // Reset velocity for smooth entry
            
            // Immediately center camera on boss
            if (target != null)
            {
                // Use boss offset for initial positioning if set, otherwise use normal offset
                Vector3 initialOffset = (bossOffset != Vector3.zero) ? bossOffset : new Vector3(offset.x, offset.y, 0f);
                Vector3 bossPosition = target.position + initialOffset;
                basePosition = ClampCameraPosition(bossPosition);
                transform.position = basePosition + shakeOffset;
            }
            
            Debug.Log($"CameraMovement: Entered boss mode with bounds - Center: {bossBounds.center}, Size: {bossBounds.size}, Offset: {bossOffset}");
        }
        else
        {
            Debug.LogError("CameraMovement: Boss bounds tilemap is null! Cannot enter boss mode.");
        }
    }
    
    /// <summary>
    /// Enters boss mode using custom world space bounds
    /// </summary>
    public void EnterBossMode(Vector2 boundsCenter, Vector2 boundsSize)
    {
        EnterBossMode(boundsCenter, boundsSize, Vector3.zero);
    }
    
    /// <summary>
    /// Enters boss mode with custom bounds and directional offset
    /// </summary>
    /// <param name="boundsCenter">World space center of boss room bounds</param>
    /// <param name="boundsSize">World space size of boss room bounds</param>
    /// <param name="bossCameraOffset">Custom offset for boss mode (X = right, Y = up, Z ignored)</param>
    public void EnterBossMode(Vector2 boundsCenter, Vector2 boundsSize, Vector3 bossCameraOffset)
    {
        if (!isInitialized)
        {
            Debug.LogWarning("CameraMovement: Camera not initialized yet! Cannot enter boss mode.");
            return;
        }
        
        if (isBossMode)
        {
            Debug.LogWarning("CameraMovement: Already in boss mode!");
            return;
        }

        // Store previous state
        previousTilemap = currentTilemap;
        previousTilemapIndex = GetCurrentTilemapIndex();
        previousOffset = offset;

        // Set boss offset (store X and Y, ignore Z for 2D camera)
        bossOffset = new Vector3(bossCameraOffset.x, bossCameraOffset.y, 0f);

        // Set custom boss bounds
        bossBounds = new Bounds(boundsCenter, boundsSize);
        trueTilemapBounds = bossBounds;
        isBossMode = true;
        bossModeVelocity = Vector3.zero; // Reset velocity for smooth entry
        
        // Immediately center camera on boss
        if (target != null)
        {
            // Use boss offset for initial positioning if set, otherwise use normal offset
            Vector3 initialOffset = (bossOffset != Vector3.zero) ? bossOffset : offset;
            Vector3 bossPosition = target.position + initialOffset;
            basePosition = ClampCameraPosition(bossPosition);
            transform.position = basePosition + shakeOffset;
        }
        
        Debug.Log($"CameraMovement: Entered boss mode with custom bounds - Center: {boundsCenter}, Size: {boundsSize}, Offset: {bossOffset}");
    }
    
    /// <summary>
    /// Exits boss mode and returns to default camera behavior
    /// </summary>
    public void ExitBossMode()
    {
        if (!isBossMode)
        {
            Debug.LogWarning("CameraMovement: Not in boss mode! Cannot exit.");
            return;
        }

        isBossMode = false;
        bossModeVelocity = Vector3.zero; // Reset velocity
        bossOffset = Vector3.zero; // Reset boss offset

        // Restore previous state
        if (previousTilemap != null)
        {
            currentTilemap = previousTilemap;
            trueTilemapBounds = CalculateTilemapUsedBounds(previousTilemap);
            
            // Smoothly transition back to previous offset position
            if (target != null && isInitialized)
            {
                // Any glide already running is not stopped here; its reference is simply
                // overwritten.
                smoothMoveCoroutine = StartCoroutine(SmoothMoveCamera(target.position + offset));
            }
            
            Debug.Log("CameraMovement: Exited boss mode, restored previous tilemap");
        }
        else if (previousTilemapIndex >= 0 && previousTilemapIndex < tilemaps.Length)
        {
            SetTilemapAtIndex(previousTilemapIndex);
            Debug.Log($"CameraMovement: Exited boss mode, restored tilemap at index {previousTilemapIndex}");
        }
        else
        {
            Debug.LogWarning("CameraMovement: Exited boss mode but could not restore previous state!");
        }

        // Reset boss mode state
        previousTilemap = null;
        previousTilemapIndex = -1;
    }

    /// <summary>
    /// Helper method to get current tilemap index
    /// </summary>
    private int GetCurrentTilemapIndex()
    {
        if (currentTilemap == null) return -1;
        
        for (int i = 0; i < tilemaps.Length; i++)
        {
            if (tilemaps[i] == currentTilemap)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Updates the target that the camera should follow (useful when swapping to boss)
    /// Resets boss mode velocity to prevent jerkiness when boss becomes the target
    /// </summary>
    public void SetTarget(Transform newTarget)
    {
        // Changing the target does not trigger a transition. In normal mode the camera snaps to
        // the new target on the next LateUpdate.
        if (target != newTarget)
        {
            target = newTarget;
            // Reset boss mode velocity when changing targets to prevent jerkiness
            bossModeVelocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Checks if camera is currently in boss mode
    /// </summary>
    public bool IsInBossMode()
    {
        return isBossMode;
    }
    
    /// <summary>
    /// Sets the boss camera offset at runtime
    /// </summary>
    /// <param name="bossCameraOffset">New boss offset (X = horizontal, Y = vertical, Z ignored for 2D)</param>
    public void SetBossOffset(Vector3 bossCameraOffset)
    {
        bossOffset = new Vector3(bossCameraOffset.x, bossCameraOffset.y, 0f);
        
        // If already in boss mode, update camera position immediately
        if (isBossMode && target != null && isInitialized)
        {
            // Repositions instantly, bypassing SmoothDamp. The velocity is left untouched.
            Vector3 newOffset = (bossOffset != Vector3.zero) ? bossOffset : new Vector3(offset.x, offset.y, 0f);
            Vector3 bossPosition = target.position + newOffset;
            basePosition = ClampCameraPosition(bossPosition);
            transform.position = basePosition + shakeOffset;
        }
        Debug.Log($"CameraMovement: Boss offset set to {bossOffset}");
    }

    /// <summary>
    /// Debugs and visualizes camera bounds and position in the Scene view.
    /// </summary>
    void OnDrawGizmos()
    {
        if (currentTilemap != null)
        {
            // Draw tilemap bounds
            Gizmos.color = isBossMode ? Color.blue : Color.red;
            Gizmos.DrawWireCube(trueTilemapBounds.center, trueTilemapBounds.size);
        }
    }

}
