/*
 * Shared lookups for the pause and resume commands. TryGetCombatManager prefers
 * CombatManager.instance, otherwise searches loaded objects including inactive ones, and returns
 * false only when neither exists. TrySetGameplayUiVisible finds the object named UiCamObjectName
 * even when it or a parent is inactive, then sets the alpha of a CanvasGroup on it or a descendant
 * and returns a message either way. Visibility changes only through alpha, so interactivity and
 * raycast blocking are left as they were.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Defensive helpers for @pauseGame / @resumeGame under auto+skip (e.g. Blue Mirror). Playback can overlap transitions
/// where CombatManager.instance is briefly null; scene UI may be toggled off (e.g. chronicle), so the UI Cam
/// is searched for among inactive objects too.
/// </summary>
public static class NaninovelPauseResumeSafety
{
    /// <summary>
    /// Exact, case-sensitive name used by both GameObject.Find and the recursive walk; renaming the
    /// object in a scene breaks both lookups.
    /// </summary>
    public const string UiCamObjectName = "UI Cam";

    public static bool TryGetCombatManager(out CombatManager manager)
    {
        manager = CombatManager.instance;
        if (manager != null)
        {
            return true;
        }

        // The true argument includes inactive objects. The result is not stored in
        // CombatManager.instance, so every call repeats this search until that field is set.
        var found = Object.FindObjectOfType<CombatManager>(true);
        if (found != null)
        {
            manager = found;
            Debug.LogWarning("[NaninovelPauseResumeSafety] CombatManager.instance was null; using FindObjectOfType fallback. Ensure CombatManager Awake runs before dialogue in this scene.");
            return true;
        }

        Debug.LogError("[NaninovelPauseResumeSafety] No CombatManager in loaded scenes; pauseGame/resumeGame cannot run.");
        return false;
    }

    public static bool TrySetGameplayUiVisible(bool visible, out string detailMessage)
    {
        detailMessage = null;
        var uiCam = FindSceneHierarchyObjectByName(UiCamObjectName);
        if (uiCam == null)
        {
            detailMessage = $"GameObject '{UiCamObjectName}' not found in any loaded scene (including inactive).";
            Debug.LogError("[NaninovelPauseResumeSafety] " + detailMessage);
            return false;
        }

        var canvasGroup = uiCam.GetComponent<CanvasGroup>();
        if (canvasGroup == null)
        {
            // The true argument includes inactive children; the search also checks the object
            // itself, and the first match wins.
            canvasGroup = uiCam.GetComponentInChildren<CanvasGroup>(true);
        }

        if (canvasGroup == null)
        {
            detailMessage = $"'{UiCamObjectName}' has no CanvasGroup on self or children.";
            Debug.LogError("[NaninovelPauseResumeSafety] " + detailMessage);
            return false;
        }

        // Only 1 or 0 is ever written. The message names the object that actually holds the group,
        // which may be a child of the one searched for.
        canvasGroup.alpha = visible ? 1f : 0f;
        detailMessage = $"Set CanvasGroup on '{canvasGroup.gameObject.name}' alpha={canvasGroup.alpha:F2}.";
        return true;
    }

    /// <summary>
    /// <see cref="GameObject.Find"/> only sees active objects; UI Cam can be inactive between chronicle steps.
    /// </summary>
    private static GameObject FindSceneHierarchyObjectByName(string objectName)
    {
        if (string.IsNullOrEmpty(objectName))
        {
            return null;
        }

        // Fast path for active objects; only when it fails does the full scene walk run.
        var go = GameObject.Find(objectName);
        if (go != null)
        {
            return go;
        }

        // Scenes are visited in SceneManager order and roots in their listed order, so with
        // duplicate names the first depth-first match in that order is returned.
        for (var i = 0; i < SceneManager.sceneCount; i++)
        {
            var scene = SceneManager.GetSceneAt(i);
            // Scenes that are invalid or not fully loaded are skipped before their root objects
            // are requested.
            if (!scene.IsValid() || !scene.isLoaded)
            {
                continue;
            }

            foreach (var root in scene.GetRootGameObjects())
            {
                var t = FindTransformRecursive(root.transform, objectName);
                if (t != null)
                {
                    return t.gameObject;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Pre-order depth-first search: a node is tested before its children, and children in sibling
    /// order. Recursion depth equals the hierarchy depth.
    /// </summary>
    private static Transform FindTransformRecursive(Transform parent, string objectName)
    {
        if (parent.name == objectName)
        {
            return parent;
        }

        for (var i = 0; i < parent.childCount; i++)
        {
            var found = FindTransformRecursive(parent.GetChild(i), objectName);
            if (found != null)
            {
                return found;
            }
        }

        return null;
    }
}
