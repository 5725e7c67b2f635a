/*
 * Moves this object left at a constant speed and wraps the offset every tilemap width, so a child
 * tilemap appears to scroll without end. The width comes from the tilemap's compressed bounds at
 * Start. Update looks up the main camera again each frame until one exists.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class InfiniteScroller : MonoBehaviour
{
    public float speed = 5f;
    public bool isScrolling = true;
    private float tilemapWidth;
    private Transform cameraTransform;
    private Vector3 startPosition;
    private Tilemap tilemap;

    void Start()
    {
        startPosition = transform.position;
        tilemap = GetComponentInChildren<Tilemap>();

        if (tilemap != null)
        {
            // Shrinks the bounds to the painted cells so the width measures the tiles and not
            // empty space.
            tilemap.CompressBounds();
            tilemapWidth = tilemap.localBounds.size.x;
        }
        else
        {
            Debug.LogError("Tilemap component not found!");
        }

        if (Camera.main != null)
        {
            cameraTransform = Camera.main.transform;
        }
        else
        {
            Debug.LogError("Main camera not found!");
        }
    }

    void Update()
    {
        if (cameraTransform == null)
        {

            if (Camera.main != null)
            {
                cameraTransform = Camera.main.transform;
            }
            else
            {
                return;
            }
        }

        if (isScrolling)
        {

            // The offset comes from total elapsed time and is not accumulated. With speed 5 and
            // width 20, 6 s gives 30, which wraps to 10. Stopping and restarting therefore jumps
            // to the time-based spot.
            float offset = Mathf.Repeat(Time.time * speed, tilemapWidth);
            transform.position = startPosition + Vector3.left * offset;

            // When the camera's x has passed the tilemap's right edge, the object moves one width
            // to the right.
            if (cameraTransform.position.x - (transform.position.x + tilemapWidth) > 0)
            {
                transform.position += Vector3.right * tilemapWidth;
            }
        }
    }

    public void StopScrolling()
    {
        isScrolling = false;
    }

    public void StartScrolling()
    {
        isScrolling = true;
    }
}
