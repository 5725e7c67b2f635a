/*
 * Keeps every UIFocusHandle under this object pointed at the current RewiredUINavigator across
 * scene loads. Enabling subscribes to scene loads and starts a polling coroutine, and each load
 * restarts it. The coroutine prefers the serialized navigator and otherwise searches the loaded
 * scenes. It pushes a target to the handles only when it differs from the last bound one.
 * Disabling stops the loop and rebinds all handles to null.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogueRewiredNavigationBridge : MonoBehaviour
{
    [Tooltip("Optional explicit navigator. If empty, this component auto-finds one in each scene.")]
    [SerializeField] private RewiredUINavigator navigator;
    [Tooltip("When true, searches repeatedly so it can catch late-created UICam navigators.")]
    [SerializeField] private bool keepSearchingForNavigator = true;
    [SerializeField] private float searchIntervalSeconds = 0.5f;
    [SerializeField] private bool logDebug = false;

    private UIFocusHandle[] focusHandles = new UIFocusHandle[0];
    private RewiredUINavigator boundNavigator;
    private Coroutine bindRoutine;

    private void Awake()
    {
        // Collected once, inactive children included; handles added under this object later are
        // never bound.
        focusHandles = GetComponentsInChildren<UIFocusHandle>(true);
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
        StartBindingLoop();
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
        StopBindingLoop();
        BindToNavigator(null);
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        StartBindingLoop();
    }

    private void StartBindingLoop()
    {
        // Stopping first keeps at most one loop running, even when a scene load arrives while one
        // is active.
        StopBindingLoop();
        bindRoutine = StartCoroutine(BindLoop());
    }

    private void StopBindingLoop()
    {
        if (bindRoutine != null)
        {
            StopCoroutine(bindRoutine);
            bindRoutine = null;
        }
    }

    private IEnumerator BindLoop()
    {
        while (enabled)
        {
            RewiredUINavigator current = navigator != null ? navigator : FindObjectOfType<RewiredUINavigator>();
            if (current != boundNavigator)
            {
                BindToNavigator(current);
            }

            // With continuous search off, the loop ends after the first non-null navigator; while
            // none exists it keeps polling.
            if (!keepSearchingForNavigator && current != null)
            {
                yield break;
            }

            // The wait is in real time, so polling continues while timeScale is zero; at 0.5
            // seconds that is two lookups per second.
            yield return new WaitForSecondsRealtime(searchIntervalSeconds);
        }
    }

    private void BindToNavigator(RewiredUINavigator target)
    {
        boundNavigator = target;
        for (int i = 0; i < focusHandles.Length; i++)
        {
            if (focusHandles[i] == null)
            {
                continue;
            }

            focusHandles[i].RebindNavigator(target);
        }

        if (logDebug)
        {
            Debug.Log(
                "[DialogueRewiredNavigationBridge] " + name + " bound handles to " +
                (target != null ? target.name : "null") + ".");
        }
    }
}
