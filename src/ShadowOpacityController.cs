/*
 * Keeps a shadow sprite's alpha tied to a host sprite's alpha, with a floor. Start takes the
 * parent's SpriteRenderer as the host when none is assigned. Update then sets the shadow alpha
 * each frame to the larger of the host alpha and minimumOpacity, leaving the shadow's RGB
 * untouched.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class ShadowOpacityController : MonoBehaviour
{
    [Header("Configuration")]
    [Tooltip("Manually assign the sprite renderer to follow. If left empty, will try to find on parent.")]
    [SerializeField]
    private SpriteRenderer hostSpriteRenderer;

    [SerializeField]
    [Tooltip("Minimum opacity the shadow will maintain")]
    private float minimumOpacity = 0.3f;

    private SpriteRenderer shadowSpriteRenderer;

    private void Start()
    {
        shadowSpriteRenderer = GetComponent<SpriteRenderer>();

        // With no parent, nothing is logged and Update does nothing until SetHostRenderer supplies
        // a host.
        if (hostSpriteRenderer == null)
        {
            if (transform.parent != null)
            {
                hostSpriteRenderer = transform.parent.GetComponent<SpriteRenderer>();

                if (hostSpriteRenderer == null)
                {
                    Debug.LogWarning(
                        "ShadowOpacityController on " + gameObject.name + ": No host SpriteRenderer found on parent. Please assign manually! ⚠\uFE0F"
                    );
                    return;
                }

                Debug.Log(
                    "ShadowOpacityController on " + gameObject.name + ": Successfully found host SpriteRenderer on parent ✅"
                );
            }
        }
    }

    private void Update()
    {
        if (hostSpriteRenderer != null && shadowSpriteRenderer != null)
        {
            Color shadowColor = shadowSpriteRenderer.color;
            // Example: host alpha 0.1 with a 0.3 floor gives 0.3; host alpha 0.8 gives 0.8.
            shadowColor.a = Mathf.Max(hostSpriteRenderer.color.a, minimumOpacity);
            shadowSpriteRenderer.color = shadowColor;
        }
    }

    /// <summary>
    /// Passing null stops the per-frame update and leaves the shadow at its current alpha.
    /// </summary>
    public void SetHostRenderer(SpriteRenderer newHost)
    {
        hostSpriteRenderer = newHost;
        Debug.Log(
            "ShadowOpacityController on " + gameObject.name + ": Host SpriteRenderer manually set to " + (newHost != null ? newHost.gameObject.name : "null") + " ✅"
        );
    }

    private void OnValidate()
    {
        // Keeps the floor within 0 to 1 when it is edited in the inspector.
        minimumOpacity = Mathf.Clamp01(minimumOpacity);
    }
}
