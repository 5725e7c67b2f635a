/*
 * Scrolls the object upward at a fixed speed, pauses at configured heights, and keeps the player
 * inside the visible area of the main orthographic camera. It also keeps tracked enemies from
 * falling below the bottom edge. Each LateUpdate either scrolls and checks stop points or counts
 * down the current pause. It then rebuilds the bound fields from the current position before
 * clamping the player and then the enemies, so both clamps and the public bound queries read the
 * same frame's edges. The half-screen size is measured once in Awake, and the enemy list is filled
 * by tag in Start and can be edited through the public register methods.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// One pause along the scroll; serializable so the list can be edited in the Inspector.
/// </summary>
[System.Serializable]
public class CameraStopPoint
{
    /// <summary>
    /// World Y that the scrolling object's position must reach; on arrival the position is snapped
    /// to exactly this value.
    /// </summary>
    public float yPosition;
    /// <summary>
    /// Set once the point fires so it cannot fire again; only ResetStopPoints clears it.
    /// </summary>
    public bool isTriggered;
    public UnityEvent onReachStop;
    public float waitTime = 3f; // Time to wait at this stop point
}

public class AutoScrollCamera : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private Transform player;

    [Header("Scroll Settings")]
    [SerializeField] private float scrollSpeed = 2f;
    
    [Header("Push Settings")]
    [SerializeField] private float pushSpeed = 3f;
    [SerializeField] private float pushThreshold = 0.1f;

    [Header("Stop Points")]
    [SerializeField] private List<CameraStopPoint> stopPoints = new List<CameraStopPoint>();

    [Header("Enemy Boundaries")]
    [SerializeField] private bool enforceEnemyBoundaries = true;
    /// <summary>
    /// Filled from tagged objects in Start and by RegisterEnemy; destroyed entries are pruned
    /// during EnforceEnemyBoundaries.
    /// </summary>
    private List<Transform> trackedEnemies = new List<Transform>();

    /// <summary>
    /// Serialized, so its value shows in the Inspector; while true, LateUpdate stops scrolling and
    /// runs HandleStopPoint instead.
    /// </summary>
    [SerializeField] private bool isWaitingAtStop = false;
    /// <summary>
    /// Seconds left at the current stop; copied from waitTime when the stop fires and decreased
    /// each frame.
    /// </summary>
    private float currentWaitTime = 0f;
    private CameraStopPoint currentStopPoint;

    private Camera mainCamera;
    private Rigidbody2D playerRb;
    /// <summary>
    /// Half the visible width and height in world units, measured around the camera's centre.
    /// </summary>
    private Vector2 screenBounds;
    /// <summary>
    /// Together with objectWidth this holds half the player's sprite size, so the bounds are inset
    /// and the whole sprite, not just its pivot, stays on screen; both stay zero without a
    /// SpriteRenderer.
    /// </summary>
    private float objectHeight;
    private float objectWidth;
    /// <summary>
    /// Edges of the area the player's position may occupy, recomputed every LateUpdate by
    /// UpdateBoundaries.
    /// </summary>
    private float leftBound;
    private float rightBound;
    private float topBound;
    private float bottomBound;

    /// <summary>
    /// Holds the first instance to run Awake; later instances destroy their GameObject.
    /// </summary>
    public static AutoScrollCamera Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // Destroys the duplicate's whole GameObject, and the return skips initialization so it
            // never touches the shared state.
            Destroy(gameObject);
            return;
        }

        // Camera.main is the camera tagged MainCamera; its size, not necessarily this object's,
        // defines the bounds.
        mainCamera = Camera.main;
        InitializeComponents();
    }

    private void Start()
    {
        // Runs in Start, after objects present at scene load have run Awake; objects spawned later
        // are tracked only through RegisterEnemy or RefreshEnemyList.
        FindAndTrackEnemies();
    }

    private void InitializeComponents()
    {
        if (player != null)
        {
            playerRb = player.GetComponent<Rigidbody2D>();
            SpriteRenderer characterSprite = player.GetComponent<SpriteRenderer>();
            if (characterSprite != null)
            {
                // bounds.size is the world-space size, so scale is included; halving gives the
                // inset from each edge.
                objectHeight = characterSprite.bounds.size.y / 2f;
                objectWidth = characterSprite.bounds.size.x / 2f;
            }
        }
        else
        {
            // Without a player the bounds use a zero inset and EnforcePlayerBoundaries returns
            // early.
            Debug.LogError("Player reference not set in AutoScrollCamera!");
        }

        CalculateScreenBounds();
    }

    private void FindAndTrackEnemies()
    {
        // Find enemies with tags
        GameObject[] airEnemies = GameObject.FindGameObjectsWithTag("AirEnemy");
        GameObject[] groundEnemies = GameObject.FindGameObjectsWithTag("GroundEnemy");

        // Cleared first, so a refresh replaces the list; enemies added with RegisterEnemy that
        // carry neither tag are dropped.
        trackedEnemies.Clear();
        
        // Add enemies to tracking list
        foreach (GameObject enemy in airEnemies)
        {
            trackedEnemies.Add(enemy.transform);
        }
        
        foreach (GameObject enemy in groundEnemies)
        {
            trackedEnemies.Add(enemy.transform);
        }
    }

    private void CalculateScreenBounds()
    {
        // Example: orthographicSize 5 and aspect 16:9 give a 10 by 17.78 world view, so
        // screenBounds becomes (8.89, 5). This runs only from Awake, so later changes to size or
        // aspect are not reflected.
        float worldScreenHeight = 2f * mainCamera.orthographicSize;
        float worldScreenWidth = worldScreenHeight * mainCamera.aspect;
        screenBounds = new Vector2(worldScreenWidth / 2f, worldScreenHeight / 2f);
    }

    private void LateUpdate()
    {
        if (!isWaitingAtStop)
        {
            // Checked before moving, so a camera that passed a stop point during the last frame is
            // snapped back to it before it moves further.
            CheckStopPoints();
            transform.Translate(Vector3.up * scrollSpeed * Time.deltaTime);
        }
        else
        {
            HandleStopPoint();
        }

        // Bounds follow this frame's final position, after scrolling or snapping, and must be set
        // before the two clamps read them.
        UpdateBoundaries();
        EnforcePlayerBoundaries();
        EnforceEnemyBoundaries();
    }

    private void UpdateBoundaries()
    {
        Vector3 cameraPos = transform.position;
        // Example: camera at (0, 20), screenBounds (8.89, 5) and a 1-unit square sprite give left
        // -8.39, right 8.39, bottom 15.5 and top 24.5.
        leftBound = cameraPos.x - screenBounds.x + objectWidth;
        rightBound = cameraPos.x + screenBounds.x - objectWidth;
        bottomBound = cameraPos.y - screenBounds.y + objectHeight;
        topBound = cameraPos.y + screenBounds.y - objectHeight;
    }

    private void EnforcePlayerBoundaries()
    {
        if (player == null) return;

        Vector3 pos = player.position;
        Vector3 newPos = pos;
        bool boundaryHit = false;

        if (pos.x < leftBound)
        {
            newPos.x = leftBound;
            boundaryHit = true;
        }
        else if (pos.x > rightBound)
        {
            newPos.x = rightBound;
            boundaryHit = true;
        }

        if (pos.y < bottomBound)
        {
            newPos.y = bottomBound;
            // Lifts the player above the bottom edge by one frame of scroll plus push. Example:
            // scrollSpeed 2, pushSpeed 3 and a 0.02 s frame add 0.1, so a player at 15.2 with a
            // bottom of 15.5 moves to 15.6.
            newPos.y += (scrollSpeed + pushSpeed) * Time.deltaTime;
            boundaryHit = true;
        }
        else if (pos.y > topBound)
        {
            newPos.y = topBound;
            boundaryHit = true;
        }

        // The clamp is applied only through the Rigidbody2D, whose MovePosition takes effect on
        // the next physics step; without one the player is not moved.
        if (boundaryHit && playerRb != null) 
        {
            playerRb.MovePosition(newPos);
        }
    }

    private void EnforceEnemyBoundaries()
    {
        if (!enforceEnemyBoundaries) return;

        // Remove destroyed enemies from tracking
        for (int i = trackedEnemies.Count - 1; i >= 0; i--)
        {
            // Unity's == also reports destroyed objects as null, so enemies destroyed elsewhere
            // are pruned here.
            if (trackedEnemies[i] == null)
            {
                trackedEnemies.RemoveAt(i);
                continue;
            }

            Vector3 pos = trackedEnemies[i].position;
            Vector3 newPos = pos;
            bool enemyOutOfBounds = false;

            // Check and push enemies only, allowing them to move freely left/right
            if (pos.y < bottomBound)
            {
                newPos.y = bottomBound;
                enemyOutOfBounds = true;
            }

            if (enemyOutOfBounds)
            {
                // Enemies with a Rigidbody2D move through the physics step; others have their
                // transform set at once.
                Rigidbody2D enemyRb = trackedEnemies[i].GetComponent<Rigidbody2D>();
                if (enemyRb != null)
                {
                    enemyRb.MovePosition(newPos);
                }
                else
                {
                    trackedEnemies[i].position = newPos;
                }
            }
        }
    }

    private void CheckStopPoints()
    {
        // Walks the list in order and stops at the first untriggered point at or below the current
        // height, so at most one stop fires per frame.
        foreach (var stopPoint in stopPoints)
        {
            if (!stopPoint.isTriggered && transform.position.y >= stopPoint.yPosition)
            {
                stopPoint.isTriggered = true;
                isWaitingAtStop = true;
                currentStopPoint = stopPoint;
                currentWaitTime = stopPoint.waitTime;

                Vector3 newPos = transform.position;
                // Example: a camera at 10.03 reaching a stop at 10 is set back to 10 before the
                // event runs.
                newPos.y = stopPoint.yPosition;
                transform.position = newPos;

                // Runs after the waiting state is set, so a handler calling ResumeCameraMovement
                // ends the pause at once.
                stopPoint.onReachStop?.Invoke();
                break;
            }
        }
    }

    private void HandleStopPoint()
    {
        if (currentStopPoint == null) return;

        // If wait time is negative, wait indefinitely
        if (currentStopPoint.waitTime < 0)
        {
            // Do nothing, wait indefinitely until ResumeCameraMovement is called
            return;
        }
        
        // Example: waitTime 3 at 60 frames per second ends after about 180 frames; a waitTime of 0
        // ends on the first frame of waiting.
        currentWaitTime -= Time.deltaTime;
        if (currentWaitTime <= 0)
        {
            isWaitingAtStop = false;
            currentStopPoint = null;
        }
    }

    // Public method to resume camera movement
    public void ResumeCameraMovement()
    {
        // Does nothing unless a stop is active, whether timed or indefinite.
        if (currentStopPoint != null && isWaitingAtStop)
        {
            isWaitingAtStop = false;
            currentStopPoint = null;
        }
    }

    // Public method to reset stop points (useful for restarting the level)
    public void ResetStopPoints()
    {
        // Only the flags are cleared; the position stays, so any point at or below it fires again
        // on the next LateUpdate.
        foreach (var stopPoint in stopPoints)
        {
            stopPoint.isTriggered = false;
        }
        isWaitingAtStop = false;
        currentStopPoint = null;
    }

    // Public method to add stop point
    public void AddStopPoint(float yPosition, float waitTime = 3f)
    {
        // Appended, so the new point comes after existing ones in CheckStopPoints' order;
        // isTriggered starts false.
        stopPoints.Add(new CameraStopPoint
        {
            yPosition = yPosition,
            waitTime = waitTime
        });
    }

    // Public method to manually add enemy to tracking
    public void RegisterEnemy(Transform enemy)
    {
        // Contains keeps one entry per transform, so repeated calls have no effect.
        if (!trackedEnemies.Contains(enemy))
        {
            trackedEnemies.Add(enemy);
        }
    }

    // Public method to manually remove enemy from tracking
    public void UnregisterEnemy(Transform enemy)
    {
        trackedEnemies.Remove(enemy);
    }

    // Public method to refresh enemy list
    public void RefreshEnemyList()
    {
        FindAndTrackEnemies();
    }

    // Public method to check if a position is within bounds
    public bool IsPositionInBounds(Vector3 position)
    {
        // Edges are inclusive, and the area is inset by the player's half size, as of the most
        // recent LateUpdate.
        return position.x >= leftBound && position.x <= rightBound &&
               position.y >= bottomBound && position.y <= topBound;
    }

    // Public method to get current bounds
    public Rect GetCameraBounds()
    {
        // Rect takes x, y, width, height; the example bounds give (-8.39, 15.5, 16.78, 9).
        return new Rect(leftBound, bottomBound, rightBound - leftBound, topBound - bottomBound);
    }

    private void OnDrawGizmos()
    {
        // Outside Play mode the bound fields are still zero, so nothing is drawn.
        if (!Application.isPlaying) return;

        // Draw boundaries
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(new Vector3((leftBound + rightBound) / 2, (topBound + bottomBound) / 2, 0),
                            new Vector3(rightBound - leftBound, topBound - bottomBound, 0));

        // Draw stop points
        Gizmos.color = Color.red;
        foreach (var stopPoint in stopPoints)
        {
            Vector3 pos = transform.position;
            pos.y = stopPoint.yPosition;
            // Each stop line spans the full screen width around the current X, not the inset
            // bounds.
            Gizmos.DrawLine(pos - Vector3.right * screenBounds.x, pos + Vector3.right * screenBounds.x);
        }

        // Draw bottom boundary line
        Gizmos.color = Color.red;
        Vector3 leftPoint = new Vector3(leftBound, bottomBound, 0);
        Vector3 rightPoint = new Vector3(rightBound, bottomBound, 0);
        Gizmos.DrawLine(leftPoint, rightPoint);

        // Draw enemy boundaries
        if (enforceEnemyBoundaries)
        {
            Gizmos.color = Color.cyan;
            foreach (var enemy in trackedEnemies)
            {
                if (enemy != null)
                {
                    Gizmos.DrawWireSphere(enemy.position, 0.5f);
                }
            }
        }
    }
} 
