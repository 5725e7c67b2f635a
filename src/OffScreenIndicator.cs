/*
 * Points a UI arrow image toward a world target while that target is outside the main camera's
 * view, and hides the arrow while the target is visible. Each frame the target is projected to
 * viewport space and converted to coordinates around the parent canvas centre. The arrow is then
 * eased to where that direction meets a rectangle inset from the canvas edges, and rotated to face
 * it. Nothing happens until SetTarget supplies a target.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffScreenIndicator : MonoBehaviour
{
    [System.Serializable]
    public class IndicatorSettings
    {
        public Color indicatorColor = Color.yellow;
        public float minEdgeDistance = 20f;
        public float smoothSpeed = 10f;
        public Vector3 offset = Vector3.zero;
    }

    [SerializeField] private IndicatorSettings settings;
    private Transform target;
    private Image arrowImage;
    private RectTransform rectTransform;
    private Camera mainCamera;
    private bool isIndicatorVisible = true;
    private Vector2 currentVelocity;

    private void Awake()
    {
        mainCamera = Camera.main;
        arrowImage = GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();
    }

    public void SetTarget(Transform newTarget)
    {
        target = newTarget;
        if (target != null) {
            // Enables the image and marks it visible; the next UpdatePosition hides it again if the
            // target is on screen.
            StartTracking();
        }
    }

    private void StartTracking()
    {
        isIndicatorVisible = true;
        arrowImage.enabled = true;
    }

    private void Update()
    {
        if (target == null) return;
        UpdatePosition();
    }

    private void UpdatePosition()
    {
        if (target == null) return;

        Vector3 targetPos = target.position + settings.offset;
        Vector3 posOnScreen = mainCamera.WorldToViewportPoint(targetPos);
        
        // A z below zero means the point is behind the camera, where x and y can fall inside 0..1
        // even though the target is not visible.
        bool isOffScreen = posOnScreen.x < 0f || posOnScreen.x > 1f || 
                          posOnScreen.y < 0f || posOnScreen.y > 1f || 
                          posOnScreen.z < 0f;

        if (isOffScreen != isIndicatorVisible)
        {
            isIndicatorVisible = isOffScreen;
            arrowImage.enabled = isOffScreen;
        }

        if (!isOffScreen) return;

        // Get the Canvas component to access its reference size
        Canvas canvas = GetComponentInParent<Canvas>();
        if (canvas == null) return;

        RectTransform canvasRect = canvas.GetComponent<RectTransform>();
        Vector2 canvasSize = canvasRect.sizeDelta;

        // Convert viewport position to canvas space
        Vector2 normalizedPosition = new Vector2(
            posOnScreen.x * canvasSize.x - (canvasSize.x * 0.5f),
            posOnScreen.y * canvasSize.y - (canvasSize.y * 0.5f)
        );

        // Example: on a 1920x1080 canvas, viewport (1.5, 0.5) gives (1920, 0). So dir is (1, 0),
        // the arrow lands on the right edge, and its angle is 0.
        Vector2 dir = normalizedPosition.normalized;
        Vector2 edgePoint = CalculateEdgePoint(dir, canvasSize);

        // The smooth time of 1/smoothSpeed (0.1 s at the default 10) eases the arrow toward the
        // edge point, and currentVelocity carries over between frames.
        rectTransform.anchoredPosition = Vector2.SmoothDamp(
            rectTransform.anchoredPosition,
            edgePoint,
            ref currentVelocity,
            1f / settings.smoothSpeed
        );

        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        rectTransform.rotation = Quaternion.Euler(0, 0, angle);
    }

    /// <summary>
    /// Compares the direction's slope with the inset rectangle's aspect ratio to pick the side it
    /// exits through, then scales along the direction to that side. Example: a 1920x1080 canvas
    /// with minEdgeDistance 20 gives half extents 940 and 520. For dir (0.6, 0.8), |x/y| is 0.75,
    /// below 1.81, so y = 520 and x = 0.75 * 520 = 390.
    /// </summary>
    private Vector2 CalculateEdgePoint(Vector2 direction, Vector2 canvasSize)
    {
        float halfWidth = (canvasSize.x * 0.5f) - settings.minEdgeDistance;
        float halfHeight = (canvasSize.y * 0.5f) - settings.minEdgeDistance;

        if (Mathf.Abs(direction.x / direction.y) > halfWidth / halfHeight)
        {
            float x = Mathf.Sign(direction.x) * halfWidth;
            return new Vector2(x, direction.y / direction.x * x);
        }
        else
        {
            float y = Mathf.Sign(direction.y) * halfHeight;
            return new Vector2(direction.x / direction.y * y, y);
        }
    }
}
