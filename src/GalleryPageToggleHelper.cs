using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helper component to automatically save gallery page when color toggle is activated.
/// This allows gallery persistence without modifying TitleScreenManager code.
/// 
/// USAGE: Add this component to each pink/color toggle GameObject (Color_Ahh, Color_Cute, Color_Funny, etc.)
/// Set the pageIndex in the Inspector to match each toggle's position in the arrays.
/// </summary>
[RequireComponent(typeof(Toggle))]
public class GalleryPageToggleHelper : MonoBehaviour
{
    [Tooltip("The page index this toggle represents (0-5). Must match the order in TitleScreenManager arrays.")]
    [SerializeField] private int pageIndex = 0;
    
    private Toggle toggle;

    private void Awake()
    {
        toggle = GetComponent<Toggle>();
        if (toggle == null)
        {
            Debug.LogError($"[GalleryPageToggleHelper] No Toggle component found on {gameObject.name}!");
            return;
        }
    }

    /// <summary>
    /// Subscribed in OnEnable and removed in OnDisable, so an inactive toggle never saves and no
    /// listener is added twice on re-enable.
    /// </summary>
    private void OnEnable()
    {
        if (toggle != null)
        {
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }
    }

    private void OnDisable()
    {
        if (toggle != null)
        {
            toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        }
    }

    private void OnToggleValueChanged(bool isOn)
    {
        // Turning a toggle off is ignored; in a group the newly selected toggle reports on and
        // saves its own index.
        if (isOn)
        {
            // Save the page when this toggle is turned ON
            TitleScreenManager.SaveGalleryPage(pageIndex);
        }
    }
    
    // Editor validation to ensure page index is valid
    private void OnValidate()
    {
        // Only warns in the editor; an out-of-range index is still passed to SaveGalleryPage at
        // runtime.
        if (pageIndex < 0 || pageIndex >= 6)
        {
            Debug.LogWarning($"[GalleryPageToggleHelper] Page index {pageIndex} is out of range! Must be between 0 and 5.");
        }
    }
}
