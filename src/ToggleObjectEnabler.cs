using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows targetObject while the toggle is on. disableIfOn starts opposite to the toggle, but once
/// it is hidden it never comes back.
/// </summary>
public class ToggleObjectEnabler : MonoBehaviour
{
    [Header("Assign in Inspector")]
    public Toggle toggle;           // The toggle to listen to 🎚️
    public GameObject targetObject; // The PNG sprite to enable/disable 🎨
    public GameObject disableIfOn;  // Optional second object 🔁

    private void Start()
    {
        // Skips subscribing too, so a missing reference leaves this component inert for its whole
        // lifetime.
        if (toggle == null || targetObject == null)
        {
            Debug.LogWarning("ToggleObjectEnabler: Assign both Toggle and Target Object! 🚨");
            return;
        }

        // Set initial state
        targetObject.SetActive(toggle.isOn);

        // Set opposite state for second object if assigned
        if (disableIfOn != null)
        {
            disableIfOn.SetActive(!toggle.isOn);
        }

        // Listen for toggle changes
        toggle.onValueChanged.AddListener(OnToggleChanged);
    }

    private void OnToggleChanged(bool isOn)
    {
        // Toggle main target
        targetObject.SetActive(isOn);

        // Ensure disableIfOn is permanently disabled when toggle is ON
        if (disableIfOn != null && isOn)
        {
            disableIfOn.SetActive(false);
            Debug.Log("Toggle turned ON, disableIfOn permanently disabled");
        }
    }

    private void OnDestroy()
    {
        // Cleanup listener when destroyed
        if (toggle != null)
        {
            toggle.onValueChanged.RemoveListener(OnToggleChanged);
        }
    }
}
