using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Handles the integration between boss cutscenes and boss camera setup
/// Sets up boss fight before the cutscene starts, ensuring smooth transition
/// </summary>
public class BossCutsceneIntegration : MonoBehaviour
{
    [Header("Boss Fight Components")]
    [SerializeField] private BossFightSetup bossFightSetup;
    
    [Header("Cutscene Integration")]
    [SerializeField] private CutsceneController cutsceneController;
    /// <summary>
    /// Neither flag is read in this class; callers pick the sequence through the public methods.
    /// </summary>
    [SerializeField] private bool setupBossFightBeforeCutscene = true;
    [SerializeField] private bool activateBossCameraAfterCutscene = true;
    
    [Header("Boss Fight Events")]
    [SerializeField] private UnityEvent onBossFightSetupComplete;
    [SerializeField] private UnityEvent onBossCameraActivated;
    
    [Header("Debug")]
    [SerializeField] private bool debugMode = false;

    /// <summary>
    /// Auto-finding runs in Start, so other scripts calling these methods during Awake may see null
    /// references.
    /// </summary>
    void Start()
    {
        // Auto-find components if not assigned
        if (bossFightSetup == null)
            bossFightSetup = FindObjectOfType<BossFightSetup>();
            
        if (cutsceneController == null)
            cutsceneController = GetComponent<CutsceneController>();
            
        if (cutsceneController != null)
        {
            if (debugMode)
                Debug.Log("BossCutsceneIntegration: Connected to cutscene controller");
        }
    }

    /// <summary>
    /// Call this BEFORE starting the cutscene to set up the boss fight
    /// </summary>
    public void SetupBossFightBeforeCutscene()
    {
        if (debugMode)
            Debug.Log("BossCutsceneIntegration: Setting up boss fight before cutscene");
            
        if (bossFightSetup != null)
        {
            bossFightSetup.SetupBossFight();
            // Listeners run only when setup actually happened, not when BossFightSetup is missing.
            onBossFightSetupComplete?.Invoke();
            
            if (debugMode)
                Debug.Log("BossCutsceneIntegration: Boss fight setup complete, ready for cutscene");
        }
        else
        {
            Debug.LogError("BossCutsceneIntegration: BossFightSetup not found!");
        }
    }

    /// <summary>
    /// Call this AFTER the cutscene ends to resume boss camera mode
    /// </summary>
    public void ResumeBossCameraAfterCutscene()
    {
        if (debugMode)
            Debug.Log("BossCutsceneIntegration: Resuming boss camera after cutscene");
            
        if (CameraMovement.Instance != null)
        {
            // Goes through the CameraMovement singleton and does not call into BossFightSetup; the
            // event fires only when the instance exists.
            CameraMovement.Instance.ResumeCameraFollowing();
            onBossCameraActivated?.Invoke();
            
            if (debugMode)
                Debug.Log("BossCutsceneIntegration: Boss camera resumed, boss fight ready");
        }
        else
        {
            Debug.LogWarning("BossCutsceneIntegration: CameraMovement.Instance not found!");
        }
    }

    /// <summary>
    /// Call this to start the boss fight after cutscene and camera setup is complete
    /// </summary>
    public void StartBossFight()
    {
        if (debugMode)
            Debug.Log("BossCutsceneIntegration: Starting boss fight");
            
        if (bossFightSetup != null)
        {
            bossFightSetup.StartFight();
            
            if (debugMode)
                Debug.Log("BossCutsceneIntegration: Boss fight started!");
        }
        else
        {
            Debug.LogError("BossCutsceneIntegration: BossFightSetup not found!");
        }
    }

    /// <summary>
    /// Complete sequence: setup boss fight, then play cutscene
    /// Use this for automatic integration
    /// </summary>
    public void ExecuteFullBossTransition()
    {
        if (debugMode)
            Debug.Log("BossCutsceneIntegration: Executing full boss transition");
            
        // Step 1: Setup boss fight before cutscene
        SetupBossFightBeforeCutscene();
        
        // Step 2: Play cutscene (if there's a cutscene controller)
        if (cutsceneController != null)
        {
            // Plays the cutscene only; the camera resume and StartBossFight calls are left to the
            // caller after it ends.
            cutsceneController.PlayCutscene();
        }
    }

    /// <summary>
    /// Call this when the boss fight ends to return to normal camera mode
    /// </summary>
    public void EndBossFight()
    {
        if (debugMode)
            Debug.Log("BossCutsceneIntegration: Ending boss fight");
            
        // When BossFightSetup is missing, nothing happens and nothing is logged, unlike the other
        // methods.
        if (bossFightSetup != null)
        {
            bossFightSetup.ExitBossCameraMode();
            
            if (debugMode)
                Debug.Log("BossCutsceneIntegration: Boss fight ended, returned to normal camera");
        }
    }

    // Public setters for manual configuration
    public void SetBossFightSetup(BossFightSetup setup)
    {
        bossFightSetup = setup;
    }
    
    public void SetCutsceneController(CutsceneController controller)
    {
        cutsceneController = controller;
    }
}
