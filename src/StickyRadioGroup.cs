/*
 * Keeps keyboard or gamepad focus inside a toggle group: each toggle that turns on is recorded,
 * and whenever the EventSystem has nothing selected, the last recorded toggle is selected again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StickyRadioGroup : MonoBehaviour
{
    public List<Toggle> toggles;
    private Toggle lastSelected;

    void Start()
    {
        foreach (Toggle toggle in toggles)
        {
            toggle.onValueChanged.AddListener((isOn) =>
            {
                if (isOn)
                {
                    lastSelected = toggle;
                }
            });

            // Track initial state
            if (toggle.isOn)
            {
                // If several toggles start on, the last one in the list wins.
                lastSelected = toggle;
            }
        }
    }

    void Update()
    {
        if (EventSystem.current.currentSelectedGameObject == null && lastSelected != null)
        {
            // Re-select last active toggle
            lastSelected.Select();
        }
    }
}
