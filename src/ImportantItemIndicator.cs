/*
 * Keeps a blinking UI marker at the edge of the HUD, pointing toward this object whenever its
 * offset position is outside the main camera's view. Awake finds the scene object named "HUD" and
 * builds the marker from the prefab or, without one, from a new Image configured by settings; the
 * marker starts hidden. OnEnable and OnDisable start and stop two coroutines. One shows, places
 * and rotates the marker every frame, and the other alternates its alpha between full and half.
 * The marker lives under the HUD rather than under this object, so OnDestroy removes it
 * explicitly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Collider2D))]
public class ImportantItemIndicator : MonoBehaviour
{
    [System.Serializable]
    public class IndicatorSettings
    {
        public Sprite indicatorSprite;
        
        [Header("Visual Settings")]
        public Color indicatorColor = Color.yellow;
        public Vector3 offset = Vector3.zero;
        public float size = 1f;

        [Header("Behavior Settings")]
        public float blinkInterval = 0.5f;
        public float minEdgeDistance = 20f;
        public float smoothSpeed = 10f;
    }

    [Header("Indicator Configuration")]
    [SerializeField] private IndicatorSettings settings;

    [Header("References")]
    [SerializeField] private GameObject indicatorPrefab;
    
    private Transform hudParent;
    private GameObject indicator;
    private Image indicatorImage;
    private RectTransform indicatorRect;
    private Camera mainCamera;
    /// <summary>
    /// SmoothDamp velocity carried from frame to frame; it must persist between calls or the
    /// smoothing restarts every frame.
    /// </summary>
    private Vector2 currentVelocity;
    private Coroutine blinkCoroutine;
    private Coroutine updateCoroutine;

    private void Awake()
    {
        mainCamera = Camera.main;
        hudParent = GameObject.Find("HUD")?.transform;

        if (hudParent == null)
        {
            Debug.LogError("[ImportantItemIndicator] Cannot find GameObject named 'HUD' in scene!");
            // Returning here leaves indicator and indicatorImage null, so the coroutines started
            // in OnEnable idle without touching them.
            return;
        }

        InitializeIndicator();
    }

    private void OnEnable()
    {
        StartIndicatorBehavior();
    }

    private void OnDisable()
    {
        StopIndicatorBehavior();
    }

    private void OnDestroy()
    {
        if (indicator != null)
        {
            Destroy(indicator);
        }
    }

    private void InitializeIndicator()
    {
        if (indicatorPrefab != null)
        {
            indicator = Instantiate(indicatorPrefab, hudParent);
        }
        else
        {
            indicator = new GameObject("ItemIndicator");
            indicator.transform.SetParent(hudParent);
            indicatorImage = indicator.AddComponent<Image>();
            indicatorRect = indicator.GetComponent<RectTransform>();
            
            indicatorImage.sprite = settings.indicatorSprite;
            indicatorImage.color = settings.indicatorColor;
            // sizeDelta is in canvas units, so a size of 1 gives a 1×1 marker unless set larger.
            indicatorRect.sizeDelta = Vector2.one * settings.size;
        }

        // Read again for both branches so a prefab's own Image and RectTransform are used; a
        // prefab without an Image leaves indicatorImage null and the blinking idle.
        indicatorImage = indicator.GetComponent<Image>();
        indicatorRect = indicator.GetComponent<RectTransform>();

        indicator.SetActive(false);
    }

    private void StartIndicatorBehavior()
    {
        // Stopping the old coroutines first keeps a single pair running when
        // SetIndicatorActive(true) is called while already running.
        if (updateCoroutine != null)
        {
            StopCoroutine(updateCoroutine);
        }
        if (blinkCoroutine != null)
        {
            StopCoroutine(blinkCoroutine);
        }

        updateCoroutine = StartCoroutine(UpdateIndicatorPosition());
        blinkCoroutine = StartCoroutine(BlinkIndicator());
    }

    private void StopIndicatorBehavior()
    {
        if (updateCoroutine != null)
        {
            StopCoroutine(updateCoroutine);
            updateCoroutine = null;
        }

        if (blinkCoroutine != null)
        {
            StopCoroutine(blinkCoroutine);
            blinkCoroutine = null;
        }

        if (indicator != null)
        {
            indicator.SetActive(false);
        }
    }

    private IEnumerator UpdateIndicatorPosition()
    {
        while (true)
        {
            // Check if we should be updating
            if (!gameObject.activeInHierarchy || !enabled || indicator == null)
            {
                if (indicator != null)
                {
                    indicator.SetActive(false);
                }
                yield return null;
                continue;
            }

            Vector3 targetPosition = transform.position + settings.offset;
            Vector3 viewportPoint = mainCamera.WorldToViewportPoint(targetPosition);

            // A z below zero means the point is behind the camera, where the projected x and y are
            // not usable, so it counts as off screen.
            bool isOffScreen = viewportPoint.x < 0 || viewportPoint.x > 1 || 
                              viewportPoint.y < 0 || viewportPoint.y > 1 ||
                              viewportPoint.z < 0;

            indicator.SetActive(isOffScreen);

            if (isOffScreen)
            {
                UpdateIndicatorTransform(viewportPoint);
            }

            yield return null;
        }
    }

    private void UpdateIndicatorTransform(Vector3 viewportPoint)
    {
        Vector2 canvasSize = hudParent.GetComponentInParent<Canvas>().GetComponent<RectTransform>().sizeDelta;
        
        // Shifts viewport coordinates (0 to 1) into a canvas-centred space; with a 1920-wide
        // canvas, viewport x 1.5 becomes 1.5 × 1920 − 960 = 1920.
        Vector2 screenPoint = new Vector2(
            viewportPoint.x * canvasSize.x - canvasSize.x * 0.5f,
            viewportPoint.y * canvasSize.y - canvasSize.y * 0.5f
        );

        Vector2 direction = screenPoint.normalized;
        Vector2 edgePoint = CalculateEdgePoint(direction, canvasSize);

        // A smooth time of 1 / smoothSpeed means the default 10 brings the marker to its target in
        // roughly 0.1 s.
        indicatorRect.anchoredPosition = Vector2.SmoothDamp(
            indicatorRect.anchoredPosition,
            edgePoint,
            ref currentVelocity,
            1f / settings.smoothSpeed
        );

        // Rotation is the direction's angle from the positive x axis, so a marker drawn pointing
        // right points at the target.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        indicatorRect.rotation = Quaternion.Euler(0, 0, angle);
    }

    private Vector2 CalculateEdgePoint(Vector2 direction, Vector2 canvasSize)
    {
        float maxX = canvasSize.x * 0.5f - settings.minEdgeDistance;
        float maxY = canvasSize.y * 0.5f - settings.minEdgeDistance;

        Vector2 edgePoint;
        // Compares the direction's slope with the inset rectangle's aspect to decide which edge
        // the ray leaves through. Example: a 1920×1080 canvas with minEdgeDistance 20 gives maxX
        // 940 and maxY 520, a ratio of about 1.81; direction (0.8, 0.6) has a ratio of 1.33, so it
        // meets the top edge at y 520, x = 0.8 / 0.6 × 520 ≈ 693.
        if (Mathf.Abs(direction.x / direction.y) > maxX / maxY)
        {
            edgePoint.x = Mathf.Sign(direction.x) * maxX;
            edgePoint.y = direction.y / direction.x * edgePoint.x;
        }
        else
        {
            edgePoint.y = Mathf.Sign(direction.y) * maxY;
            edgePoint.x = direction.x / direction.y * edgePoint.y;
        }

        return edgePoint;
    }

    private IEnumerator BlinkIndicator()
    {
        while (true)
        {
            // Check if we should be updating
            if (!gameObject.activeInHierarchy || !enabled || indicatorImage == null)
            {
                yield return null;
                continue;
            }

            indicatorImage.color = new Color(
                settings.indicatorColor.r,
                settings.indicatorColor.g,
                settings.indicatorColor.b,
                1f
            );

            // Each half of the cycle lasts blinkInterval seconds, so the default 0.5 gives one
            // full blink per second.
            yield return new WaitForSeconds(settings.blinkInterval);

            // Check again after wait
            if (!gameObject.activeInHierarchy || !enabled || indicatorImage == null)
            {
                yield return null;
                continue;
            }

            indicatorImage.color = new Color(
                settings.indicatorColor.r,
                settings.indicatorColor.g,
                settings.indicatorColor.b,
                0.5f
            );

            yield return new WaitForSeconds(settings.blinkInterval);
        }
    }

    /// <summary>
    /// Public switch that restarts both coroutines, or stops them and hides the marker, without
    /// changing the component's enabled state.
    /// </summary>
    public void SetIndicatorActive(bool active)
    {
        if (active)
        {
            StartIndicatorBehavior();
        }
        else
        {
            StopIndicatorBehavior();
        }
    }
}
