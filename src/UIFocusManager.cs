/*
 * Holds one UIFocusManager in Instance; its focus calls do nothing, and HasFocus returns true for
 * any menu.
 */
using UnityEngine;

public class UIFocusManager : MonoBehaviour
{
    public static UIFocusManager Instance { get; private set; }

    void Awake()
    {
        if (Instance != null && Instance != this) {
            // Removes only this duplicate component and leaves its GameObject.
            Destroy(this);
            return;
        }
        Instance = this;
    }

    public void SetFocus(UIInputHybrid menu) { }

    public bool HasFocus(UIInputHybrid menu)
    {
        return true;
    }

    public void OnMenuDisabled(UIInputHybrid disabledMenu) { }
}
