using Naninovel;
using UnityEngine;


/// <summary>
/// Plays ScriptName from Label once per enable cycle after Naninovel and its services are ready.
/// </summary>
public class StageStartDialogue : MonoBehaviour
{
    public string ScriptName;
    public string Label;

    [Header("Service Retry Settings")]
    [Tooltip("Maximum number of retries for service retrieval")]
    [SerializeField] private int maxRetries = 50;
    [Tooltip("Delay between retry attempts in seconds")]
    [SerializeField] private float retryDelay = 0.1f;
    [Tooltip("Enable debug logging for service retrieval")]
    [SerializeField] private bool enableDebugLogs = false;

    private bool hasBeenTriggered = false;
    private IScriptPlayer scriptPlayer;
    private IInputManager inputManager;
    private bool isInitialized = false;

    /// <summary>
    /// Start waits for InitializeServices before playing; the OnEnable call may run a second copy
    /// at the same time.
    /// </summary>
    private System.Collections.IEnumerator Start()
    {
        // Wait for end of frame to ensure Naninovel is ready
        yield return new WaitForEndOfFrame();

        // Initialize services with retry logic
        yield return StartCoroutine(InitializeServices());

        // Start the dialogue once services are ready
        if (!hasBeenTriggered && isInitialized)
        {
            BeginDialogue();
        }
    }

    private void OnEnable()
    {
        // Reinitialize services if needed (for scene transitions)
        if (!isInitialized)
        {
            StartCoroutine(InitializeServices());
        }
    }

    private System.Collections.IEnumerator InitializeServices()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🔄 StageStartDialogue: Starting service initialization...");
        }

        // Wait for Naninovel Engine to be ready
        while (!Engine.Initialized)
        {
            if (enableDebugLogs)
            {
                Debug.Log("⏳ StageStartDialogue: Waiting for Naninovel Engine to initialize...");
            }
            yield return new WaitForSeconds(retryDelay);
        }

        // Additional wait to ensure engine is fully ready
        yield return new WaitForSeconds(retryDelay);

        // Get services with retry logic
        scriptPlayer = NaninovelServiceRetriever.GetService<IScriptPlayer>(maxRetries, retryDelay, enableDebugLogs);
        inputManager = NaninovelServiceRetriever.GetService<IInputManager>(maxRetries, retryDelay, enableDebugLogs);

        if (scriptPlayer != null && inputManager != null)
        {
            isInitialized = true;
            if (enableDebugLogs)
            {
                Debug.Log("✅ StageStartDialogue: All services initialized successfully!");
            }
        }
        else
        {
            Debug.LogError("❌ StageStartDialogue: Failed to initialize all required services!");
        }
    }

    /// <summary>
    /// Wraps the retriever as a coroutine that finishes at once.
    /// </summary>
    private System.Collections.IEnumerator GetServiceWithRetry<T>(System.Action<T> setService, string serviceName) where T : class, IEngineService
    {
        // Uses the centralized retriever, which handles the retry logic
        var service = NaninovelServiceRetriever.GetService<T>(maxRetries, retryDelay, enableDebugLogs);
        setService(service);
        yield break;
    }

    private async void BeginDialogue()
    {
        Debug.Log("DialogueTrigger activated by Formation.");

        // FORCE locale sync before starting script to ensure translations are correct
        if (LocaleSyncManager.Instance != null)
        {
            Debug.Log("🌐 Forcing locale sync before script load...");
            // Awaited before input and playback so the script loads with the synced language.
            await LocaleSyncManager.Instance.ForceLocaleSyncBeforeScriptLoad();
            Debug.Log("✅ Locale sync completed before script load.");
        }

        // Enable Naninovel input with safety check
        if (inputManager != null)
        {
            inputManager.ProcessInput = true;

            if (enableDebugLogs)
            {
                Debug.Log("✅ Naninovel input enabled successfully");
            }
        }
        else
        {
            Debug.LogError("❌ StageStartDialogue: InputManager service not available!");
            return;
        }

        // Start dialogue with safety checks
        if (scriptPlayer != null)
        {
            if (enableDebugLogs)
            {
                Debug.Log($"🎭 StageStartDialogue: Playing script {ScriptName} with label {Label}");
            }

            // Forget(): load or play errors are not awaited here, and hasBeenTriggered is set
            // before playback finishes.
            scriptPlayer.PreloadAndPlayAsync(ScriptName, Label).Forget();
        }
        else
        {
            Debug.LogError("❌ StageStartDialogue: ScriptPlayer service not available!");
            return;
        }

        // Only set when playback was started; the early returns leave it false.
        hasBeenTriggered = true;
    }

    /// <summary>
    /// Manually reinitialize services (useful for scene transitions)
    /// </summary>
    public void ReinitializeServices()
    {
        if (enableDebugLogs)
        {
            Debug.Log("🔄 StageStartDialogue: Manually reinitializing services...");
        }

        // Clears the cached services so nothing is used until InitializeServices succeeds again.
        isInitialized = false;
        scriptPlayer = null;
        inputManager = null;

        StartCoroutine(InitializeServices());
    }

    /// <summary>
    /// Check if services are properly initialized
    /// </summary>
    public bool IsInitialized => isInitialized;
}
