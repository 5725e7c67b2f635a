/*
 * Keeps track of module groups and their buttons and listens for clicks on those buttons. When a
 * registered button is clicked, it finds the group owning that button and has the fly-in
 * animatable fly out every item except that group's RectTransform. It then fades its own
 * CanvasGroup out and turns the layout group back on. Groups register themselves, and the button
 * lists keep the click subscriptions in step with registration.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class LayoutGroupFlyInController : MonoBehaviour
{
    [Header("References")]
    public LayoutGroupFlyInAnimatable flyInAnimatable;
    public CanvasGroup canvasGroup;

    private readonly List<ModuleGroupMarker> moduleGroups = new List<ModuleGroupMarker>();
    private readonly List<ModuleButton> moduleButtons = new List<ModuleButton>();

    public void RegisterModule(ModuleGroupMarker group, ModuleButton button)
    {
        Debug.Log("[LayoutGroupFlyInController] RegisterModule: group=" + group.gameObject.name + ", button=" + button.gameObject.name);
        // The Contains checks stop a repeated registration from subscribing the same handler
        // twice, which would run the fly-out twice per click.
        if (!moduleGroups.Contains(group))
            moduleGroups.Add(group);
        if (!moduleButtons.Contains(button))
        {
            moduleButtons.Add(button);
            button.onClicked += OnModuleClicked;
            Debug.Log("[LayoutGroupFlyInController] Added OnModuleClicked listener to " + button.gameObject.name);
        }
    }

    public void UnregisterModule(ModuleGroupMarker group, ModuleButton button)
    {
        Debug.Log("[LayoutGroupFlyInController] UnregisterModule: group=" + group.gameObject.name + ", button=" + button.gameObject.name);
        moduleGroups.Remove(group);
        moduleButtons.Remove(button);
        // Removing a handler that was never added leaves the delegate unchanged, so this is
        // harmless for unknown buttons.
        button.onClicked -= OnModuleClicked;
        Debug.Log("[LayoutGroupFlyInController] Removed OnModuleClicked listener from " + button.gameObject.name);
    }

    private void OnModuleClicked(ModuleButton clicked)
    {
        Debug.Log("[LayoutGroupFlyInController] OnModuleClicked: " + clicked.gameObject.name);
        // Takes the first registered group whose moduleButton is the clicked one.
        var group = moduleGroups.Find(g => g.moduleButton == clicked);
        if (group != null)
        {
            Debug.Log("[LayoutGroupFlyInController] Found group for clicked button: " + group.gameObject.name);
            // The group's RectTransform is the one kept in place, so it stays visible only if it
            // is also one of the animatable's items.
            var keepItem = group.GetComponent<RectTransform>();
            StartCoroutine(DoFlyOutExcept(keepItem));
        }
        else
        {
            Debug.LogWarning("Clicked ModuleButton is not registered with any ModuleGroupMarker!");
        }
    }

    private IEnumerator DoFlyOutExcept(RectTransform keepItem)
    {
        Debug.Log("[LayoutGroupFlyInController] DoFlyOutExcept: keepItem=" + keepItem?.gameObject.name);
        yield return flyInAnimatable.PlayOutExcept(keepItem);
        if (canvasGroup != null)
        {
            Debug.Log("[LayoutGroupFlyInController] Fading out canvas group");
            // Waits for the 0.4 second fade to finish before re-enabling the layout.
            yield return canvasGroup.DOFade(0f, 0.4f).WaitForCompletion();
        }
        if (flyInAnimatable.layoutGroup != null)
        {
            Debug.Log("[LayoutGroupFlyInController] Re-enabling layout group");
            // Forces the layout on regardless of the state the animatable saved, letting it re-lay
            // out the remaining item.
            flyInAnimatable.layoutGroup.enabled = true;
        }
    }

    public void ClearModules()
    {
        Debug.Log("[LayoutGroupFlyInController] ClearModules");
        foreach (var button in moduleButtons)
            button.onClicked -= OnModuleClicked;
        moduleGroups.Clear();
        moduleButtons.Clear();
    }
}
