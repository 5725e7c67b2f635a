using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Swaps a Toggle's Image between two sprites and raises separate on and off events. It needs a
/// Toggle on the same GameObject.
/// </summary>
public class SpriteToggle : MonoBehaviour
{
    [Header("Toggle Events")]
    [Tooltip("Invoked when the toggle is turned on")]
    public UnityEvent onToggleOn;

    [Tooltip("Invoked when the toggle is turned off")]
    public UnityEvent onToggleOff;

    [Header("Sprite Settings")]
    [Tooltip("The Image component whose sprite will be changed. If null, will try to get it from this GameObject.")]
    public Image targetImage;

    [Tooltip("The sprite to display when the toggle is ON")]
    public Sprite onSprite;

    [Tooltip("The sprite to display when the toggle is OFF")]
    public Sprite offSprite;

    private Toggle toggle;

    private void Awake()
    {
        // Get the Toggle component
        toggle = GetComponent<Toggle>();
        
        // Without a Toggle the component disables itself, so RefreshSprite and Update do nothing.
        if (toggle != null)
        {
            if (targetImage == null)
            {
                // Try to get the Image component from this GameObject
                targetImage = GetComponent<Image>();
                if (targetImage == null)
                {
                    Debug.LogWarning($"SpriteToggle: No Image component found on {gameObject.name}. Please assign targetImage in the inspector.");
                }
            }

            // Match the sprite to the current toggle state
            UpdateSprite(toggle.isOn);

            // Add listener for when the toggle value changes
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }
        else
        {
            Debug.LogError($"SpriteToggle: No Toggle component found on {gameObject.name}!");
            enabled = false;
        }
    }

    private void OnToggleValueChanged(bool isOn)
    {
        // The sprite changes before the events fire, so listeners see the new image.
        UpdateSprite(isOn);
        
        // Invoke appropriate unity event based on toggle state
        if (isOn)
            onToggleOn.Invoke();
        else
            onToggleOff.Invoke();
    }

    private void UpdateSprite(bool isOn)
    {
        if (targetImage == null)
        {
            Debug.LogWarning($"SpriteToggle: Target image is not assigned on {gameObject.name}!");
            return;
        }

        Sprite newSprite = isOn ? onSprite : offSprite;
        
        // A missing sprite leaves the current one in place instead of blanking the image.
        if (newSprite != null)
        {
            targetImage.sprite = newSprite;
        }
        else
        {
            Debug.LogWarning($"SpriteToggle: {(isOn ? "On" : "Off")} sprite is not assigned on {gameObject.name}!");
        }
    }

    /// <summary>
    /// Method you can call via a button event to refresh the sprite based on current toggle state
    /// </summary>
    public void RefreshSprite()
    {
        if (toggle != null)
        {
            UpdateSprite(toggle.isOn);
        }
    }

    /// <summary>
    /// Method you can call via a button event to add the onclick listener
    /// </summary>
    public void AddListener()
    {
        // Get the Toggle component if not already available
        if (toggle == null)
        {
            toggle = GetComponent<Toggle>();
        }
        if (toggle != null)
        {
            // Remove existing listener to prevent duplicates
            toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
            
            // Add the listener again
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }
    }

}
