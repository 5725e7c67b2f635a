/*
 * Relays a UI Toggle's value changes to two inspector events and swaps the material of a target
 * Image to match the new state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomToggle : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent onToggleOn;
    public UnityEngine.Events.UnityEvent onToggleOff;

    Toggle toggle;

    public Image targetImage;

    public Material onMaterial;
    public Material offMaterial;

    private void Awake()
    {
        toggle = GetComponent<Toggle>();
        // Set before the listener is added, so forcing the toggle off here raises neither event
        // nor material change.
        toggle.isOn = false;
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    private void OnToggleValueChanged(bool isOn)
    {
        if (isOn)
        {
            onToggleOn.Invoke();
            ChangeImageMaterial(onMaterial);
        }
        else
        {
            onToggleOff.Invoke();
            ChangeImageMaterial(offMaterial);
        }
    }

    private void ChangeImageMaterial(Material newMaterial)
    {
        if (targetImage != null)
        {
            targetImage.material = newMaterial;
        }
        else
        {
            Debug.LogError("Target image is not assigned! Please assign it in the inspector.");
        }
    }

    /// <summary>
    /// Removes before adding so repeated calls leave one registration, and fetches the Toggle
    /// itself when called before Awake has run.
    /// </summary>
    public void AddListener()
    {
        if (toggle == null)
            toggle = GetComponent<Toggle>();

        toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }
}
