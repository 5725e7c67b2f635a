using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manages in-stage navigation using a UI arrow.
/// Keeps track of the current checkpoint and passes it on to the CheckpointManager.
/// The arrow is hidden while the player is inside any configured dead zone collider.
/// </summary>
public class FrogNavigation : MonoBehaviour
{
    [Header("Default destination")]
    [Tooltip("Checkpoint used as navigation target at start.")]
    [SerializeField] Checkpoint defaultCheckpoint;

    [Header("Player (optional)")]
    [Tooltip("Leave empty to auto-find by tag \"Player\".")]
    [SerializeField] private Transform playerTransform;

    [Header("Dead zones")]
    [Tooltip("While the player is inside any of these colliders, the navigation arrow is hidden.")]
    [SerializeField] private List<Collider2D> deadZoneColliders = new List<Collider2D>();

    private Checkpoint currentCheckpoint;
    private CheckpointManager checkpointManager;
    private bool cachedInDeadZone;

    public static FrogNavigation Instance { get; private set; }   // Singleton instance

    /// <summary>
    /// True when the player overlaps any configured dead zone collider (last evaluated this frame).
    /// </summary>
    public bool IsPlayerInDeadZone => cachedInDeadZone;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // ✅ Get CheckpointManager
        checkpointManager = CheckpointManager.Instance;
        if (checkpointManager == null)
        {
            Debug.LogError("FrogNavigation: CheckpointManager not found in scene. Disabling.");
            enabled = false;
            return;
        }

        if (playerTransform == null)
        {
            GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
            if (playerObj == null)
            {
                // Fallback lookup by object name when no object carries the Player tag.
                playerObj = GameObject.Find("Joey");
            }
            if (playerObj != null)
            {
                playerTransform = playerObj.transform;
            }
        }

        if (playerTransform == null)
        {
            Debug.LogWarning("FrogNavigation: Player not found (tag 'Player' or name 'Joey'). Dead zone checks will be skipped.");
        }

        // Start at default checkpoint
        currentCheckpoint = defaultCheckpoint;

        if (currentCheckpoint != null)
        {
            checkpointManager.SetCurrentCheckpoint(currentCheckpoint);
        }

        // The dead-zone state is evaluated once here so IsPlayerInDeadZone is valid before the
        // first Update.
        cachedInDeadZone = IsPlayerInAnyDeadZone();
        UpdateArrowVisibility();
    }

    private void Update()
    {
        cachedInDeadZone = IsPlayerInAnyDeadZone();
        UpdateArrowVisibility();
    }

    private bool IsPlayerInAnyDeadZone()
    {
        if (playerTransform == null || deadZoneColliders == null)
        {
            return false;
        }

        Vector2 p = playerTransform.position;
        for (int i = 0; i < deadZoneColliders.Count; i++)
        {
            Collider2D col = deadZoneColliders[i];
            // Disabled colliders, and colliders on inactive objects, do not count as dead zones.
            if (col == null || !col.enabled || !col.gameObject.activeInHierarchy)
            {
                continue;
            }

            // Checks only the player's pivot point, not the player's collider, so the arrow hides
            // only once that point is inside a zone.
            if (col.OverlapPoint(p))
            {
                return true;
            }
        }

        return false;
    }

    private void UpdateArrowVisibility()
    {
        if (NavigationArrow.Instance == null)
            return;

        // This only ever hides the arrow. Showing it again when the player leaves a zone is left
        // to NavigationArrow.
        if (IsPlayerInAnyDeadZone())
        {
            NavigationArrow.Instance.Show(false);
        }
    }

    /// <summary>
    /// Change the current checkpoint (in case a new one is activated).
    /// </summary>
    public void SetCurrentCheckpoint(Checkpoint checkpoint)
    {
        // Null is ignored, so the current target cannot be cleared through this method.
        if (checkpoint == null) return;

        currentCheckpoint = checkpoint;

        if (checkpointManager != null)
        {
            checkpointManager.SetCurrentCheckpoint(checkpoint);
        }
    }



    /// <summary>
    /// Get current checkpoint
    /// </summary>
    public Checkpoint GetCurrentCheckpoint()
    {

        return currentCheckpoint;

    }
}
