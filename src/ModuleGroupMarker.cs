/*
 * On Awake, registers this group and its moduleButton with a LayoutGroupFlyInController in the
 * scene. If no controller or button is found, it only logs a warning.
 */
using UnityEngine;
using Naninovel;

public class ModuleGroupMarker : MonoBehaviour
{
    public ModuleButton moduleButton;

    void Awake()
    {
        Debug.Log("[ModuleGroupMarker] Awake on " + gameObject.name);
        // FindObjectOfType only finds active objects, so the controller must already be active
        // when this Awake runs.
        var controller = FindObjectOfType<LayoutGroupFlyInController>();
        if (controller != null && moduleButton != null)
        {
            Debug.Log("[ModuleGroupMarker] Registering with controller: " + controller.gameObject.name + ", button: " + moduleButton.gameObject.name);
            controller.RegisterModule(this, moduleButton);
        }
        else
        {
            Debug.LogWarning($"[ModuleGroupMarker] Controller or moduleButton is null! Controller: {controller}, moduleButton: {moduleButton}");
        }
    }
}
