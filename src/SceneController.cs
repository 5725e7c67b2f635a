/*
 * Swaps between a main game scene and an additively loaded overlay scene. LoadOverlayScene
 * disables the active scene and then loads the overlay. UnloadOverlayScene unloads it, reactivates
 * the main scene by name, pauses combat for one second, raises OnMainSceneReactivated and then
 * resumes gameplay. Root objects holding a BGMController or a Naninovel-layer object stay active,
 * with most of their components and children switched off. Other roots are deactivated whole.
 * Switched-off components and children are recorded in disabledByController, and reactivation
 * turns back on only what that set holds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class SceneController : MonoBehaviour
{
    public static SceneController Instance { get; private set; }
    private Scene mainGameScene;
    /// <summary>
    /// Holds only the components and child objects this controller switched off, so items that were
    /// already disabled stay disabled when the scene returns.
    /// </summary>
    private readonly HashSet<Object> disabledByController = new HashSet<Object>();

    // Event to notify other components
    public event System.Action OnMainSceneReactivated;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void LoadOverlayScene(string overlaySceneName)
    {
        Scene currentScene = SceneManager.GetActiveScene();
        // If the overlay is already loaded, nothing is disabled and the recorded main scene is
        // left as it was.
        if (!SceneManager.GetSceneByName(overlaySceneName).isLoaded)
        {
            mainGameScene = currentScene;
            Debug.Log("Disabling main game scene: " + mainGameScene.name);
            DisableScene(currentScene);
            // The active scene is disabled before the overlay loads, so DisableScene never touches
            // the overlay's own objects.
            SceneManager.LoadScene(overlaySceneName, LoadSceneMode.Additive);
            Debug.Log("Loading " + overlaySceneName + " as an overlay.");
        }
        else
        {
            Debug.Log(overlaySceneName + " is already loaded.");
        }
    }

    public void UnloadOverlayScene(string overlaySceneName, string mainGameSceneName)
    {
        SceneManager.UnloadSceneAsync(overlaySceneName).completed += (op) =>
        {
            if (op.isDone)
            {
                // The coroutine runs on this persistent object, so it keeps running after the
                // overlay's objects are unloaded.
                StartCoroutine(ReactivateMainGameSceneWithDelay(mainGameSceneName, 1f));
            }
            else
            {
                Debug.LogError("Failed to unload " + overlaySceneName);
            }
        };
    }

    private IEnumerator ReactivateMainGameSceneWithDelay(string mainGameSceneName, float delay)
    {
        EnableScene(mainGameSceneName);
        // Combat is held in Paused while the scene comes back. WaitForSecondsRealtime keeps the
        // one-second wait counting even when the time scale is zero.
        CombatManager.instance.ChangeState(CombatManager.GameState.Paused);
        Debug.Log("Game paused. Waiting to reactivate...");
        yield return new WaitForSecondsRealtime(delay);
        
        // Notify other components that the main scene has been reactivated
        OnMainSceneReactivated?.Invoke();

        // Gameplay resumes only after the event subscribers have run, so they handle reactivation
        // while combat is still paused.
        CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
        Debug.Log("Game resumed.");
    }

    private void DisableScene(Scene scene)
    {
        GameObject[] rootObjects = scene.GetRootGameObjects();
        foreach (var rootObject in rootObjects)
        {
            BGMController bgmController = rootObject.GetComponent<BGMController>();
            if (bgmController == null)
            {
                bgmController = rootObject.GetComponentInChildren<BGMController>(true);
            }

            // Check for Naninovel objects - they might be on different layers
            bool hasNaninovelLayer = CheckForNaninovelLayer(rootObject);

            // Such roots stay active and are only partly disabled. Any other root is deactivated
            // whole and is not recorded in the set.
            if (bgmController != null || hasNaninovelLayer)
            {
                DisableNonEssentialComponents(rootObject);
            }
            else
            {
                rootObject.SetActive(false);
            }
        }
    }

    private bool CheckForNaninovelLayer(GameObject obj)
    {
        // Check if this object or its children have Naninovel layer
        if (obj.layer == LayerMask.NameToLayer("Naninovel"))
        {
            return true;
        }

        // The search includes inactive objects and obj itself. LayerMask.NameToLayer returns -1
        // when no layer has that name, and then nothing matches.
        Transform[] allTransforms = obj.GetComponentsInChildren<Transform>(true);
        foreach (var t in allTransforms)
        {
            if (t.gameObject.layer == LayerMask.NameToLayer("Naninovel"))
            {
                return true;
            }
        }

        return false;
    }

    private void DisableNonEssentialComponents(GameObject obj)
    {
        Component[] components = obj.GetComponents<Component>();
        foreach (var component in components)
        {
            // Only the root's own components are checked here. Transform, AudioSource,
            // BGMController and any type whose full name contains Naninovel are kept as they are.
            if (!(component is Transform) && !(component is AudioSource) &&
                !(component is BGMController) && !IsNaninovelComponent(component))
            {
                // Only Behaviours and Renderers that were enabled are switched off and recorded;
                // other component types are left unchanged.
                if (component is Behaviour behaviour && behaviour.enabled)
                {
                    behaviour.enabled = false;
                    disabledByController.Add(behaviour);
                }
                else if (component is Renderer renderer && renderer.enabled)
                {
                    renderer.enabled = false;
                    disabledByController.Add(renderer);
                }
            }
        }

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject child = obj.transform.GetChild(i).gameObject;
            // A child with a BGMController anywhere below it stays active; a child with a Naninovel
            // object deeper down is still deactivated.
            if (child.GetComponent<AudioSource>() == null &&
                child.GetComponentInChildren<BGMController>(true) == null &&
                child.layer != LayerMask.NameToLayer("Naninovel"))
            {
                // Children that were already inactive are not recorded, so EnableAllComponents
                // leaves them inactive.
                if (child.activeSelf)
                {
                    child.SetActive(false);
                    disabledByController.Add(child);
                }
            }
        }
    }

    private bool IsNaninovelComponent(Component component)
    {
        // Check if component's type name contains Naninovel
        return component.GetType().FullName.Contains("Naninovel");
    }

    private void EnableScene(string sceneName)
    {
        Scene scene = SceneManager.GetSceneByName(sceneName);
        // An unknown name gives an invalid scene, which only logs an error; the combat pause and
        // resume in the caller still run.
        if (scene.IsValid() && scene.isLoaded)
        {
            SceneManager.SetActiveScene(scene);
            GameObject[] rootObjects = scene.GetRootGameObjects();
            foreach (var rootObject in rootObjects)
            {
                BGMController bgmController = rootObject.GetComponent<BGMController>();
                if (bgmController == null)
                {
                    bgmController = rootObject.GetComponentInChildren<BGMController>(true);
                }

                // Check for Naninovel objects
                bool hasNaninovelLayer = CheckForNaninovelLayer(rootObject);

                if (bgmController != null || hasNaninovelLayer)
                {
                    EnableAllComponents(rootObject);
                }
                else
                {
                    // Roots are not tracked in the set. Every root without music or Naninovel
                    // content is set active, whatever its state was before the overlay opened.
                    rootObject.SetActive(true);
                }
            }
            Debug.Log("Scene " + scene.name + " has been reactivated.");
        }
        else
        {
            Debug.LogError("Attempted to activate a scene that is not currently loaded or is invalid: " + scene.name);
        }
    }

    private void EnableAllComponents(GameObject obj)
    {
        Component[] components = obj.GetComponents<Component>();
        foreach (var component in components)
        {
            // Remove both checks and clears membership, so each recorded item is restored once and
            // the set empties as items come back.
            if (component is Behaviour behaviour && disabledByController.Remove(behaviour))
                behaviour.enabled = true;
            else if (component is Renderer renderer && disabledByController.Remove(renderer))
                renderer.enabled = true;
        }
        // Only direct children that were deactivated when the overlay was opened are reactivated.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject child = obj.transform.GetChild(i).gameObject;
            if (disabledByController.Remove(child))
                child.SetActive(true);
        }
    }
}
