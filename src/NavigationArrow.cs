/*
 * Points a singleton UI arrow toward the current checkpoint whenever that checkpoint is outside
 * the view of the camera named "UI Cam". Update polls CheckpointManager.Instance every frame until
 * one exists. UpdateArrowPosition then hides the arrow while the player is in a dead zone, a
 * custom spawner is active or navigation is suspended. Otherwise it projects the checkpoint,
 * clamps the arrow to an inset canvas rectangle and rotates it toward the target. Visibility runs
 * through the parent CanvasGroup, with a coroutine pulsing its alpha while the arrow is shown. A
 * static hook resets the spawner and suspend counters on every single-mode scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;
using UnityEngine.SceneManagement;

public class NavigationArrow : MonoBehaviour
{
    /// <summary>
    /// Clears cross-scene nav gates (<see cref="CustomSpawner"/> and
    /// <see cref="EnemyMovementNavigationSuspend"/>) when a scene finishes
    /// loading in single mode.
    /// </summary>
    private static void ResetCrossSceneNavGates(Scene scene, LoadSceneMode mode)
    {
        // Additive loads keep the current scene alive, so its spawners and suspenders still count
        // and the gates are left alone.
        if (mode != LoadSceneMode.Single)
        {
            return;
        }

        CustomSpawner.ResetActiveCustomSpawnerCount();
        EnemyMovementNavigationSuspend.ResetActiveNavigationSuspendCount();
    }

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
    private static void RegisterSceneLoadNavGateReset()
    {
        // Removing before adding keeps exactly one subscription even if this method runs more than
        // once in a session.
        SceneManager.sceneLoaded -= ResetCrossSceneNavGates;
        SceneManager.sceneLoaded += ResetCrossSceneNavGates;
    }

    [Header("Configuration")]
    [SerializeField]
    private TMP_Text indicatorLabel;

    [Header("Visibility")]
    private Camera targetCamera;

    [SerializeField]
    private float blinkInterval = 0.5f;

    [SerializeField]
    private float minEdgeDistance = 20f;

    [SerializeField]
    private Vector3 targetOffset = Vector3.zero;

    [SerializeField]
    private float smoothSpeed = 10f;

    [SerializeField]
    private float fadeSpeed = 1f;

    private CanvasGroup canvasGroup;
    private Image arrowImage;
    private RectTransform rectTransform;
    private RectTransform canvasRectTransform;
    private Vector2 currentVelocity;
    private CheckpointManager checkpointManager;
    private Coroutine blinkCoroutine;

    /// <summary>
    /// Set only by the first instance to wake; later instances destroy their whole GameObject.
    /// </summary>
    public static NavigationArrow Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            arrowImage = GetComponent<Image>();
            rectTransform = GetComponent<RectTransform>();
            // GetComponentInParent also finds a CanvasGroup on this object itself, and all showing
            // and hiding works through that group's alpha, so any other UI under the same group
            // fades with the arrow.
            canvasGroup = GetComponentInParent<CanvasGroup>();

            Canvas parentCanvas = GetComponentInParent<Canvas>();
            if (parentCanvas != null)
            {
                canvasRectTransform = parentCanvas.GetComponent<RectTransform>();
            }

            // A failed check disables the component so Update never runs, although Instance still
            // points at it.
            if (!ValidateComponents())
            {
                enabled = false;
                return;
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        checkpointManager = CheckpointManager.Instance;
        if (checkpointManager == null)
        {
            Debug.LogWarning("CheckpointManager not found in the scene! NavigationArrow will retry each frame.");
        }

        HideArrow();
    }

    private void Update()
    {
        if (checkpointManager == null)
        {
            checkpointManager = CheckpointManager.Instance;
        }
        if (checkpointManager != null)
        {
            UpdateArrowPosition();
        }
    }

    private void OnDisable()
    {
        // When the UI is disabled, hide the arrow and stop the coroutine
        HideArrow();
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }

        // Stop the blink coroutine if it's running
        if (blinkCoroutine != null)
        {
            StopCoroutine(blinkCoroutine);
            blinkCoroutine = null;
        }
    }

    private bool ValidateComponents()
    {
        // Try to find UI Cam if not assigned
        if (targetCamera == null)
        {
            GameObject uiCam = GameObject.Find("UI Cam");
            if (uiCam != null)
            {
                targetCamera = uiCam.GetComponent<Camera>();
            }

            // If still not found, log a warning
            if (targetCamera == null)
            {
                Debug.LogWarning("UI Cam not found in the scene! NavigationArrow will be disabled.");
                return false;
            }
        }

        // Check other required components
        if (arrowImage == null || rectTransform == null || canvasRectTransform == null || canvasGroup == null)
        {
            Debug.LogWarning("Required components missing for NavigationArrow!");
            return false;
        }

        return true;
    }

    private void UpdateArrowPosition()
    {
        if (checkpointManager == null)
        {
            HideArrow();
            return;
        }

        // Each gate below hides the arrow for this frame and clears its label; they are checked in
        // order, and the first that applies ends the update.
        if (FrogNavigation.Instance != null && FrogNavigation.Instance.IsPlayerInDeadZone)
        {
            HideArrow();
            return;
        }

        if (CustomSpawner.IsAnyCustomSpawnerActive)
        {
            HideArrow();
            return;
        }

        if (EnemyMovementNavigationSuspend.IsAnySuspendingNavigation)
        {
            HideArrow();
            return;
        }

        // Any exception from the checkpoint lookup or positioning is logged and hides the arrow,
        // and the next frame tries again.
        try
        {
            Checkpoint currentCheckpoint = checkpointManager.GetCurrentCheckpoint();
            if (currentCheckpoint != null && currentCheckpoint.gameObject.activeInHierarchy)
            {
                // Update the label with the current checkpoint's indicator
                if (indicatorLabel != null)
                {
                    indicatorLabel.text = currentCheckpoint.Indicator.ToString();
                }

                Vector3 targetPos = currentCheckpoint.transform.position + targetOffset;
                UpdatePosition(targetPos);
            }
            else
            {
                HideArrow();
            }
        }
        catch (System.Exception e)
        {
            Debug.LogWarning("Error updating arrow position: " + e.Message);
            HideArrow();
        }
    }

    private void UpdatePosition(Vector3 targetPosition)
    {
        // Revalidated every frame so a destroyed camera or canvas hides the arrow instead of
        // throwing.
        if (!ValidateComponents())
        {
            HideArrow();
            return;
        }

        Vector3 viewportPoint = targetCamera.WorldToViewportPoint(targetPosition);

        // A target on screen hides the arrow; a z below zero (behind the camera) counts as off
        // screen.
        if (viewportPoint.x < 0 || viewportPoint.x > 1 || viewportPoint.y < 0 || viewportPoint.y > 1 ||
            viewportPoint.z < 0)
        {
            Vector2 canvasSize = canvasRectTransform.sizeDelta;

            Vector2 screenPoint = new Vector2(viewportPoint.x * canvasSize.x - canvasSize.x * 0.5f,
                viewportPoint.y * canvasSize.y - canvasSize.y * 0.5f);

            Vector2 direction = screenPoint.normalized;

            float maxX = canvasSize.x * 0.5f - minEdgeDistance;
            float maxY = canvasSize.y * 0.5f - minEdgeDistance;

            Vector2 edgePoint;
            // Finds where the ray meets the inset rectangle: a 1920×1080 canvas with
            // minEdgeDistance 20 gives maxX 940 and maxY 520. A direction of (0.8, 0.6) has |x/y|
            // 1.33, under 940/520 ≈ 1.81, so it meets the top edge at about (693, 520).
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

            // A smooth time of 1 / smoothSpeed means the default 10 settles the arrow in about 0.1
            // s.
            Vector2 smoothedPosition =
                Vector2.SmoothDamp(rectTransform.anchoredPosition, edgePoint, ref currentVelocity, 1f / smoothSpeed);

            rectTransform.anchoredPosition = smoothedPosition;

            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            rectTransform.rotation = Quaternion.Euler(0, 0, angle);

            ShowArrow();
        }
        else
        {
            HideArrow();
        }
    }

    private void ShowArrow()
    {
        if (canvasGroup != null)
        {
            // Alpha is set to 1 on every visible frame, but the blink coroutine resumes after
            // Update and overwrites it, so the visible alpha stays between 0.5 and 0.8.
            canvasGroup.alpha = 1f;
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;

            // Started once per visible stretch; HideArrow clears the handle so the next show
            // starts a fresh cycle.
            if (blinkCoroutine == null)
            {
                blinkCoroutine = StartCoroutine(BlinkArrow());
            }
        }
    }

    private void HideArrow()
    {
        if (canvasGroup != null)
        {
            if (indicatorLabel != null)
            {
                indicatorLabel.text = string.Empty;
            }

            canvasGroup.alpha = 0f;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;

            if (blinkCoroutine != null)
            {
                StopCoroutine(blinkCoroutine);
                blinkCoroutine = null;
            }
        }
    }

    private IEnumerator BlinkArrow()
    {
        while (true)
        {
            if (canvasGroup == null)
                yield break;

            float currentTime = 0f;
            while (currentTime < blinkInterval)
            {
                // Each half of the pulse lasts blinkInterval seconds; with 0.5, alpha rises from
                // 0.5 to 0.8 and falls back within one second.
                canvasGroup.alpha = Mathf.Lerp(0.5f, 0.8f, currentTime / blinkInterval);
                currentTime += Time.deltaTime;
                yield return null;
            }

            currentTime = 0f;
            while (currentTime < blinkInterval)
            {
                canvasGroup.alpha = Mathf.Lerp(0.8f, 0.5f, currentTime / blinkInterval);
                currentTime += Time.deltaTime;
                yield return null;
            }
        }
    }

    public void Show(bool show)
    {
        // Ignored while the component is disabled, including after a failed ValidateComponents in
        // Awake.
        if (!enabled)
            return;

        if (show)
        {
            ShowArrow();
        }
        else
        {
            HideArrow();
        }
    }
}
