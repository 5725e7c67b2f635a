using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class SepiaOverlay : MonoBehaviour
{
    [Header("Sepia Settings")]
    [Tooltip("Intensity of the sepia effect (0 = no effect, 1 = full sepia)")]
    [Range(0f, 1f)]
    [SerializeField] private float intensity = 1f;
    
    [Tooltip("Color tint applied to the sepia effect")]
    [SerializeField] private Color tintColor = Color.white;

    private Image overlayImage;
    private Material sepiaMaterial;
    /// <summary>
    /// Static, so one template material is built per session and each overlay copies it; it is
    /// never destroyed here.
    /// </summary>
    private static Material sharedMaterial;

    // Shader property IDs for better performance
    private static readonly int IntensityId = Shader.PropertyToID("_Intensity");
    private static readonly int ColorId = Shader.PropertyToID("_Color");

    void Awake()
    {
        overlayImage = GetComponent<Image>();
        SetupMaterial();
    }

    void SetupMaterial()
    {
        // Create a shared material instance so all overlays use the same shader
        if (sharedMaterial == null)
        {
            Shader sepiaShader = Shader.Find("Custom/SepiaOverlay");
            if (sepiaShader == null)
            {
                Debug.LogError("SepiaOverlay shader not found! Make sure 'Custom/SepiaOverlay' shader exists.");
                // Without the shader sepiaMaterial stays null, and every setter and
                // UpdateProperties silently does nothing.
                return;
            }
            sharedMaterial = new Material(sepiaShader);
            // Keep the shared material from being saved
            sharedMaterial.hideFlags = HideFlags.DontSave;
        }

        // Create an instance of the shared material for this overlay
        sepiaMaterial = new Material(sharedMaterial);
        overlayImage.material = sepiaMaterial;

        // Apply initial settings
        UpdateProperties();
    }

    void UpdateProperties()
    {
        if (sepiaMaterial != null)
        {
            sepiaMaterial.SetFloat(IntensityId, intensity);
            sepiaMaterial.SetColor(ColorId, tintColor);
        }
    }

    // Called automatically when values change in the inspector
    void OnValidate()
    {
        // Edit-mode changes are not pushed; the material only exists after Awake in play mode.
        if (Application.isPlaying && sepiaMaterial != null)
        {
            UpdateProperties();
        }
    }

    /// <summary>
    /// Sets the intensity of the sepia effect.
    /// </summary>
    /// <param name="newIntensity">Intensity value from 0 (no effect) to 1 (full sepia)</param>
    public void SetIntensity(float newIntensity)
    {
        // Clamped here because the inspector Range does not guard script calls; e.g. 1.4 becomes
        // 1.
        intensity = Mathf.Clamp01(newIntensity);
        if (sepiaMaterial != null)
        {
            sepiaMaterial.SetFloat(IntensityId, intensity);
        }
    }

    /// <summary>
    /// Sets the tint color of the sepia effect.
    /// </summary>
    /// <param name="newColor">Color to tint the sepia effect with</param>
    public void SetTintColor(Color newColor)
    {
        tintColor = newColor;
        if (sepiaMaterial != null)
        {
            sepiaMaterial.SetColor(ColorId, tintColor);
        }
    }

    /// <summary>
    /// Enables or disables the sepia effect.
    /// </summary>
    /// <param name="enabled">True to enable, false to disable</param>
    public void SetEnabled(bool enabled)
    {
        gameObject.SetActive(enabled);
    }

    void OnDestroy()
    {
        // Clean up material instance
        if (sepiaMaterial != null)
        {
            // Destroy is deferred and only valid in play mode; DestroyImmediate covers edit-mode
            // teardown.
            if (Application.isPlaying)
                Destroy(sepiaMaterial);
            else
                DestroyImmediate(sepiaMaterial);
        }
    }
}
