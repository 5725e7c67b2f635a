/*
 * Draws a flat circle outline with a LineRenderer that this component adds to its own GameObject,
 * and shows or hides the circle by toggling that GameObject. Awake builds the renderer from the
 * property defaults, and SetCircleProperties changes every setting and redraws.
 */
using UnityEngine;

public class AttackMarker : MonoBehaviour
{
    private LineRenderer lineRenderer;

    public float Radius { get; set; } = 1f;
    public int Segments { get; set; } = 50;
    public Color CircleColor { get; set; } = Color.red;
    public float LineWidth { get; set; } = 0.05f;

    private void Awake()
    {
        lineRenderer = gameObject.AddComponent<LineRenderer>();
        lineRenderer.material = new Material(Shader.Find("Sprites/Default"));
        lineRenderer.startColor = lineRenderer.endColor = CircleColor;
        lineRenderer.startWidth = lineRenderer.endWidth = LineWidth;
        lineRenderer.positionCount = Segments + 1;
        lineRenderer.useWorldSpace = false;

        DrawCircle();
    }

    private void DrawCircle()
    {
        // Steps once per segment and writes one extra point. With Segments 4 the step is π/2, so
        // points land at 0, π/2, π, 3π/2 and 2π, and the last point repeats the first to close the
        // loop. Segments must be above zero.
        float angle = 2f * Mathf.PI / Segments;
        float theta = 0f;

        for (int i = 0; i < Segments + 1; i++)
        {
            float x = Radius * Mathf.Cos(theta);
            float y = Radius * Mathf.Sin(theta);
            // The circle lies in the local XZ plane and follows the object's transform.
            Vector3 position = new Vector3(x, 0f, y);
            lineRenderer.SetPosition(i, position);
            theta += angle;
        }
    }

    /// <summary>
    /// Setting Radius or Segments through the properties alone does not redraw. This method does,
    /// and it needs Awake to have created the renderer first.
    /// </summary>
    public void SetCircleProperties(float radius, int segments, Color color, float lineWidth)
    {
        Radius = radius;
        Segments = segments;
        CircleColor = color;
        LineWidth = lineWidth;

        // Update LineRenderer properties
        lineRenderer.startColor = lineRenderer.endColor = CircleColor;
        lineRenderer.startWidth = lineRenderer.endWidth = LineWidth;
        lineRenderer.positionCount = Segments + 1;

        DrawCircle();
    }

    public void Show() => gameObject.SetActive(true);
    public void Hide() => gameObject.SetActive(false);
}
