using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Manages loading screen flow for scene transitions
/// </summary>
public class LoadingScreenManager : MonoBehaviour
{
    public static LoadingScreenManager Instance { get; private set; }

    public string loadingScreenSceneName = "Loading";

    [Tooltip("Scene to load when loading times out (e.g. loading screen or target scene takes too long).")]
    public string fallbackSceneName = "Inn";

    private string sceneToLoad;
    private bool isLoading = false;

    public bool IsLoading => isLoading;

    /// <summary>Force complete loading and go to fallback (e.g. if loading seems stuck).</summary>
    public void ForceCompleteLoading()
    {
        if (isLoading)
        {
            Debug.LogWarning($"LoadingScreenManager: Force completing loading sequence to fallback: {fallbackSceneName}");
            // Any running LoadingSequence coroutine is stopped so it cannot load its own scenes
            // afterwards, then the flag is cleared.
            StopAllCoroutines();
            isLoading = false;
            // Falls back to the pending target only when no fallback name is set; with neither
            // set, the flag is cleared and nothing loads.
            string toLoad = !string.IsNullOrEmpty(fallbackSceneName) ? fallbackSceneName : sceneToLoad;
            if (!string.IsNullOrEmpty(toLoad))
                SceneManager.LoadScene(toLoad, UnityEngine.SceneManagement.LoadSceneMode.Single);
        }
    }

    private void Awake()
    {
        // Singleton pattern
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Load a scene with loading screen
    /// </summary>
    public void LoadSceneWithLoadingScreen(string sceneName)
    {
        // Calls made while a sequence is running are dropped, not queued.
        if (isLoading)
        {
            return;
        }

        // Loading the loading scene as the target would replace the loading screen with itself, so
        // that name is refused regardless of case.
        if (sceneName.Equals(loadingScreenSceneName, System.StringComparison.OrdinalIgnoreCase))
        {
            Debug.LogError($"LoadingScreenManager: Cannot load loading scene '{sceneName}' as target scene");
            return;
        }

        isLoading = true;
        sceneToLoad = sceneName;
        // The flag stays true until the coroutine ends on every path, so a sequence that never
        // finishes blocks all later loads until ForceCompleteLoading.
        StartCoroutine(LoadingSequence());
    }

    private IEnumerator LoadingSequence()
    {
        Debug.Log($"LoadingScreenManager: Starting loading sequence for scene: {sceneToLoad}");

        // Store target scene locally to prevent null reference
        string targetScene = sceneToLoad;

        // First, load the loading screen scene
        var loadingScreenOp = SceneManager.LoadSceneAsync(loadingScreenSceneName, LoadSceneMode.Single);
        // LoadSceneAsync returns null when the scene is not in the build settings.
        if (loadingScreenOp == null)
        {
            Debug.LogError($"LoadingScreenManager: Failed to start loading screen scene: {loadingScreenSceneName}, falling back to {fallbackSceneName}");
            SceneManager.LoadScene(fallbackSceneName, LoadSceneMode.Single);
            isLoading = false;
            yield break;
        }

        // Wait with timeout for loading screen to fully load
        float startTime = Time.time;
        float timeout = 10f; // 10 second timeout
        // Uses scaled time, so with timeScale at 0 the elapsed time never grows and the timeout
        // never fires.
        while (!loadingScreenOp.isDone && (Time.time - startTime < timeout))
        {
            yield return null;
        }

        if (!loadingScreenOp.isDone)
        {
            Debug.LogError($"LoadingScreenManager: Loading screen timeout after {timeout} seconds, falling back to {fallbackSceneName}");
            // The timed-out async load is not cancelled; a Single load of the fallback is issued
            // on top of it.
            SceneManager.LoadScene(fallbackSceneName, LoadSceneMode.Single);
            isLoading = false;
            yield break;
        }

        Debug.Log($"LoadingScreenManager: Loading screen loaded successfully");

        // Wait briefly to ensure loading screen is fully initialized
        yield return new WaitForSecondsRealtime(0.1f);

        // Check if this instance still exists
        if (this == null)
        {
            Debug.LogWarning($"LoadingScreenManager: Instance destroyed, cannot continue loading sequence");
            yield break;
        }

        Debug.Log($"LoadingScreenManager: Starting to load target scene: {targetScene}");

        // Now start loading the target scene (LoadingScreenUI will handle activation)
        var asyncLoad = SceneManager.LoadSceneAsync(targetScene, LoadSceneMode.Single);
        if (asyncLoad == null)
        {
            Debug.LogError($"LoadingScreenManager: Failed to start loading target scene: {targetScene}, falling back to {fallbackSceneName}");
            SceneManager.LoadScene(fallbackSceneName, LoadSceneMode.Single);
            isLoading = false;
            yield break;
        }

        // Wait for target scene to be fully loaded with timeout
        startTime = Time.time;
        timeout = 30f; // 30 second timeout for target scene
        // Both scenes load in Single mode, so this load replaces the loading scene; this object
        // survives because of DontDestroyOnLoad.
        while (!asyncLoad.isDone && (Time.time - startTime < timeout))
        {
            // Log progress if stuck
            if (Time.frameCount % 60 == 0) // Every 60 frames
            {
                Debug.Log($"LoadingScreenManager: Loading progress: {asyncLoad.progress:F2} ({(Time.time - startTime):F1}s elapsed)");
            }
            yield return null;
        }

        if (!asyncLoad.isDone)
        {
            Debug.LogError($"LoadingScreenManager: Target scene load timeout after {timeout} seconds, falling back to {fallbackSceneName}");
            SceneManager.LoadScene(fallbackSceneName, LoadSceneMode.Single);
            isLoading = false;
            yield break;
        }

        Debug.Log($"LoadingScreenManager: Loading sequence completed for scene: {targetScene}");
        isLoading = false;
    }
}
