/*
 * Draws a two-point line between this object and its parent, using a LineRenderer created in Start
 * and refreshed every frame in Update. OnDestroy removes that renderer.
 */
using UnityEngine;

public class RopeRenderer : MonoBehaviour
{
    private LineRenderer lineRenderer;
    private Transform parentTransform; // The parent object where the line starts

    private void Start()
    {
        parentTransform = transform.parent;

        if (parentTransform == null)
        {
            Debug.LogError("Parent transform is not set correctly.");
            return;
        }

        // The renderer is added at runtime, so the object needs none beforehand.
        lineRenderer = gameObject.AddComponent<LineRenderer>();

        lineRenderer.startWidth = 0.06f;
        lineRenderer.endWidth = 0.06f;

        lineRenderer.material = new Material(Shader.Find("Sprites/Default"));
        lineRenderer.startColor = new Color(150 / 255f, 98 / 255f, 59 / 255f);
        lineRenderer.endColor = new Color(150 / 255f, 98 / 255f, 59 / 255f);

        lineRenderer.sortingLayerName = "PlayerBulletBottom";
        lineRenderer.sortingOrder = 0;

        lineRenderer.positionCount = 2;
        lineRenderer.SetPosition(0, transform.position);
        lineRenderer.SetPosition(1, parentTransform.position);
    }

    private void Update()
    {
        // If Start returned early because there was no parent, lineRenderer stays null and this
        // guard skips the update.
        if (lineRenderer != null && parentTransform != null)
        {
            // Update puts the parent at point 0 and this object at point 1; equal widths and
            // colours make both ends look the same.
            lineRenderer.SetPosition(1, transform.position);
            lineRenderer.SetPosition(0, parentTransform.position);
        }
    }

    private void OnDestroy()
    {
        if (lineRenderer != null)
        {
            Destroy(lineRenderer);
        }
    }
}
