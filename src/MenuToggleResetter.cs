using UnityEngine;
using UnityEngine.UI;

public class MenuToggleResetter : MonoBehaviour
{
    /// <summary>
    /// Includes inactive children, so toggles on hidden sub-panels are also cleared before the menu
    /// is shown again.
    /// </summary>
    void OnDisable()
    {
        // Get all Toggle components in this menu and its children
        Toggle[] toggles = GetComponentsInChildren<Toggle>(true);
        foreach (Toggle toggle in toggles)
        {
            toggle.isOn = false;
        }

        Debug.Log("[MenuToggleResetter] All toggles reset on menu disable. 📴");
    }
}
