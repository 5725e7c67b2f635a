/*
 * Records the inspector-set state of the toggles, input field and dropdown in Awake, then restores
 * those values and each listed object's active flag every time this object is enabled, so a
 * reopened menu starts from its initial state. Awake runs before the first OnEnable, so the first
 * enable reapplies the values just read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DefaultStateItem
{
    public GameObject obj;
    public bool enabledByDefault;
}

public class MenuDefaultState : MonoBehaviour
{
    [Header("UI Elements")]
    [Tooltip("Toggles that should reset to their default value when menu is enabled.")]
    public Toggle[] toggles;
    private bool[] toggleDefaults;

    [Tooltip("Input field to reset.")]
    public InputField inputField;
    private string inputDefault;

    [Tooltip("Dropdown to reset.")]
    public Dropdown dropdown;
    private int dropdownDefault;

    [Header("GameObjects With Default States")]
    [Tooltip("Assign GameObjects here and set their default enabled state.")]
    public List<DefaultStateItem> defaultStateItems = new List<DefaultStateItem>();

    private void Awake()
    {
        // Store initial values from inspector
        if (toggles != null)
        {
            toggleDefaults = new bool[toggles.Length];
            for (int i = 0; i < toggles.Length; i++)
            {
                // Each default shares its index with its toggle, which is what lets OnEnable pair
                // them back up.
                toggleDefaults[i] = toggles[i].isOn;
            }
        }

        if (inputField != null)
        {
            inputDefault = inputField.text;
        }

        if (dropdown != null)
        {
            dropdownDefault = dropdown.value;
        }
    }

    /// <summary>
    /// Setting isOn, text and value through these properties raises the controls' change events, so
    /// their listeners run on each reset.
    /// </summary>
    private void OnEnable()
    {
        // Reset UI elements
        if (toggles != null && toggleDefaults != null)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                toggles[i].isOn = toggleDefaults[i];
            }
        }

        if (inputField != null)
        {
            inputField.text = inputDefault;
        }

        if (dropdown != null)
        {
            dropdown.value = dropdownDefault;
        }

        // Reset GameObject active states from serialized list
        if (defaultStateItems != null)
        {
            // Objects left out of the list keep whatever active state they had, and an entry with
            // no object is skipped.
            foreach (var item in defaultStateItems)
            {
                if (item.obj != null)
                {
                    item.obj.SetActive(item.enabledByDefault);
                }
            }
        }
    }
}
