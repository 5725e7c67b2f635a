/*
 * Switches the camera's active tilemap according to which painted bounds region contains the
 * object named JOEY_NAME. Start finds the CameraMovement and that object once. Each Update, if
 * setup is valid, picks the highest-priority tilemap with a tile under the object's position. Only
 * when its cameraIndex differs from the last applied one does it call SetTilemapAtIndex and then
 * optionally set or clear the CheckpointManager checkpoint. Outside every region nothing changes,
 * so the last camera setting stays in effect.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class BoundsController : MonoBehaviour
{
    /// <summary>
    /// One region: the painted tiles of boundsTilemap mark where it applies, and cameraIndex
    /// selects the camera tilemap used there.
    /// </summary>
    [System.Serializable]
    public class BoundData
    {
        public Tilemap boundsTilemap;
        public int cameraIndex;
        /// <summary>
        /// Higher wins where regions overlap; on a tie the earlier array entry is kept, since only
        /// a strictly greater priority replaces it.
        /// </summary>
        public int priority;
        /// <summary>
        /// Applied on each switch when updateCheckpoints is on; a null value clears the current
        /// checkpoint instead.
        /// </summary>
        public Checkpoint associatedCheckpoint;
    }

    [Header("Bounds Configuration")]
    [SerializeField] private BoundData[] bounds;
    [SerializeField] private bool debugMode = false;
    [Header("Checkpoint Control")]
    [Tooltip("When false, only camera bounds are updated; checkpoint is never set or cleared. Use this when FrogNavigation (or another system) owns the checkpoint.")]
    [SerializeField] private bool updateCheckpoints = true;
    
    private CameraMovement cameraMovement;
    private Transform joeyTransform;
    /// <summary>
    /// -1 matches no valid index, so the first region entered always triggers a switch.
    /// </summary>
    private int currentCameraIndex = -1;
    private const string JOEY_NAME = "Joey";

    private void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        cameraMovement = FindObjectOfType<CameraMovement>();
        
        // GameObject.Find matches by name and returns only active objects; the lookup runs once,
        // so an object created later is not found.
        var joeyObject = GameObject.Find(JOEY_NAME);
        if (joeyObject != null)
        {
            joeyTransform = joeyObject.transform;
            if (debugMode)
            {
                Debug.Log("✅ Found Joey successfully!");
            }
        }

        ValidateSetup();
    }

    private void ValidateSetup()
    {
        if (cameraMovement == null)
        {
            Debug.LogError("⚠️ BoundsController: CameraMovement component not found!");
        }

        if (joeyTransform == null)
        {
            Debug.LogError("⚠️ BoundsController: Joey object not found in scene!");
        }

        if (bounds == null || bounds.Length == 0)
        {
            Debug.LogError("⚠️ BoundsController: No bounds configured!");
        }
    }

    private void Update()
    {
        // Does nothing when setup is invalid; the reasons are logged only once, by ValidateSetup.
        if (!IsSetupValid()) return;
        CheckJoeyBounds();
    }

    private bool IsSetupValid()
    {
        return cameraMovement != null && 
               joeyTransform != null && 
               bounds != null && 
               bounds.Length > 0;
    }

    private void CheckJoeyBounds()
    {
        BoundData highestPriorityBound = null;
        // Starts at int.MinValue so any region's priority, even a negative one, beats it.
        int highestPriority = int.MinValue;

        foreach (BoundData boundData in bounds)
        {
            if (boundData.boundsTilemap == null) continue;

            // WorldToCell maps the position to that tilemap's grid cell; HasTile then reports
            // whether that cell is painted.
            Vector3Int boundsPos = boundData.boundsTilemap.WorldToCell(joeyTransform.position);
            
            if (boundData.boundsTilemap.HasTile(boundsPos))
            {
                if (boundData.priority > highestPriority)
                {
                    highestPriority = boundData.priority;
                    highestPriorityBound = boundData;
                }

                if (debugMode)
                {
                    Debug.Log($"🎯 Joey is inside bounds: {boundData.boundsTilemap.name} (Priority: {boundData.priority})");
                }
            }
        }

        // Acting only on a change keeps SetTilemapAtIndex and the checkpoint update to once per
        // region entry, not once per frame.
        if (highestPriorityBound != null && currentCameraIndex != highestPriorityBound.cameraIndex)
        {
            // The upper limit is checked only when tilemaps is non-null. Returning leaves
            // currentCameraIndex unchanged, so the error repeats each frame while the object stays
            // in that region.
            if (highestPriorityBound.cameraIndex < 0 || 
                (cameraMovement.tilemaps != null && 
                 highestPriorityBound.cameraIndex >= cameraMovement.tilemaps.Length))
            {
                Debug.LogError($"⚠️ Invalid camera index {highestPriorityBound.cameraIndex} for bound {highestPriorityBound.boundsTilemap.name}");
                return;
            }

            if (debugMode)
            {
                Debug.Log($"🎥 Attempting camera switch from index {currentCameraIndex} to {highestPriorityBound.cameraIndex} (Bound: {highestPriorityBound.boundsTilemap.name})");
            }
            
            // Set before the call so a failed switch can be undone below.
            currentCameraIndex = highestPriorityBound.cameraIndex;

            try 
            {
                cameraMovement.SetTilemapAtIndex(currentCameraIndex);
            }
            catch (System.Exception e)
            {
                Debug.LogError($"⚠️ Camera transition failed: {e.Message}");
                // Reset to -1 so the next frame retries the switch instead of treating it as done.
                currentCameraIndex = -1;
                return;
            }

            // Skipped when updateCheckpoints is false or no CheckpointManager exists; the camera
            // switch has already happened either way.
            if (updateCheckpoints && CheckpointManager.Instance != null)
            {
                try
                {
                    if (highestPriorityBound.associatedCheckpoint != null)
                    {
                        CheckpointManager.Instance.SetCurrentCheckpoint(highestPriorityBound.associatedCheckpoint);
                        if (debugMode)
                        {
                            Debug.Log($"📍 Checkpoint set to: {highestPriorityBound.associatedCheckpoint.checkpointName}");
                        }
                    }
                    else
                    {
                        CheckpointManager.Instance.ClearCheckpoint();
                        if (debugMode)
                        {
                            Debug.Log("📍 No checkpoint assigned to bound - checkpoint cleared");
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogError($"⚠️ Checkpoint update failed: {e.Message}");
                }
            }
            
            if (debugMode)
            {
                Debug.Log($"✅ Camera successfully switched to index {currentCameraIndex} (Bound: {highestPriorityBound.boundsTilemap.name})");
            }
        }
    }
}
