/*
 * Debug panel for recovering from stuck scene loads. Start wires each assigned button to one
 * recovery action and fills the input field with emergencySceneName. Update shows GameManager's
 * loading status every frame. Most actions forward to GameManager and log an error when it is
 * absent; LoadEmergencySceneDirect alone calls SceneManager.LoadScene itself. Scene-loading
 * actions use the input field's text when it is non-empty, else emergencySceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 场景调试器 - 用于调试场景加载问题
/// </summary>
public class SceneLoadingDebugger : MonoBehaviour
{
    /// <summary>
    /// Every button and the text field are optional; unassigned ones are skipped in Start and
    /// Update.
    /// </summary>
    [Header("Debug UI")]
    [SerializeField] private Text statusText;
    [SerializeField] private Button forceActivateButton;
    [SerializeField] private Button emergencySceneButton;
    [SerializeField] private Button forceCompleteLoadingButton;
    [SerializeField] private Button emergencyDirectButton;
    [SerializeField] private Button forceContinueLoadingButton;
    [SerializeField] private InputField sceneNameInput;
    
    [Header("Emergency Scene")]
    [SerializeField] private string emergencySceneName = "Title"; // 紧急场景名称
    
    void Start()
    {
        // 设置按钮事件
        if (forceActivateButton != null)
        {
            forceActivateButton.onClick.AddListener(ForceActivateCurrentScene);
        }
        
        if (emergencySceneButton != null)
        {
            emergencySceneButton.onClick.AddListener(LoadEmergencyScene);
        }
        
        if (forceCompleteLoadingButton != null)
        {
            forceCompleteLoadingButton.onClick.AddListener(ForceCompleteStuckLoading);
        }
        
        if (emergencyDirectButton != null)
        {
            // Wired to the SceneManager load in LoadEmergencySceneDirect, not to
            // LoadEmergencySceneDirectViaGameManager despite the similar name.
            emergencyDirectButton.onClick.AddListener(LoadEmergencySceneDirect);
        }
        
        if (forceContinueLoadingButton != null)
        {
            forceContinueLoadingButton.onClick.AddListener(ForceContinueLoading);
        }
        
        // 设置默认场景名称
        if (sceneNameInput != null)
        {
            sceneNameInput.text = emergencySceneName;
        }
    }
    
    void Update()
    {
        // 更新状态显示
        if (statusText != null)
        {
            // Polled every frame, so the text follows GameManager appearing or disappearing
            // without any event.
            statusText.text = GetSceneLoadingStatus();
        }
    }
    
    /// <summary>
    /// 强制激活当前场景
    /// </summary>
    public void ForceActivateCurrentScene()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.ForceActivateCurrentScene();
            Debug.Log("SceneLoadingDebugger: Force activated current scene");
        }
        else
        {
            Debug.LogError("SceneLoadingDebugger: GameManager.Instance is null");
        }
    }
    
    /// <summary>
    /// 加载紧急场景
    /// </summary>
    public void LoadEmergencyScene()
    {
        if (GameManager.Instance != null)
        {
            string targetScene = emergencySceneName;
            // Whitespace-only text is not empty, so a field holding only spaces is passed on as
            // the scene name.
            if (sceneNameInput != null && !string.IsNullOrEmpty(sceneNameInput.text))
            {
                targetScene = sceneNameInput.text;
            }
            
            Debug.LogWarning($"SceneLoadingDebugger: Loading emergency scene: {targetScene}");
            // This is the fade variant; LoadEmergencySceneDirect skips GameManager, and
            // LoadEmergencySceneDirectViaGameManager uses GameManager's direct change.
            GameManager.Instance.EmergencyChangeSceneWithFade(targetScene);
        }
        else
        {
            Debug.LogError("SceneLoadingDebugger: GameManager.Instance is null");
        }
    }
    
    /// <summary>
    /// 加载紧急场景（直接模式）
    /// </summary>
    public void LoadEmergencySceneDirect()
    {
        string targetScene = emergencySceneName;
        if (sceneNameInput != null && !string.IsNullOrEmpty(sceneNameInput.text))
        {
            targetScene = sceneNameInput.text;
        }
        
        Debug.LogWarning($"SceneLoadingDebugger: Loading emergency scene directly: {targetScene}");
        // Called without any GameManager check, so this path still runs when GameManager.Instance
        // is null; the name must match a scene in the build settings.
        SceneManager.LoadScene(targetScene);
    }
    
    /// <summary>
    /// 强制完成卡住的加载
    /// </summary>
    public void ForceCompleteStuckLoading()
    {
        if (GameManager.Instance != null)
        {
            Debug.LogWarning("SceneLoadingDebugger: Force completing stuck loading");
            GameManager.Instance.ForceCompleteStuckLoading();
        }
        else
        {
            Debug.LogError("SceneLoadingDebugger: GameManager.Instance is null");
        }
    }
    
    /// <summary>
    /// 强制继续加载
    /// </summary>
    public void ForceContinueLoading()
    {
        if (GameManager.Instance != null)
        {
            Debug.LogWarning("SceneLoadingDebugger: Force continuing loading");
            GameManager.Instance.ForceContinueLoading();
        }
        else
        {
            Debug.LogError("SceneLoadingDebugger: GameManager.Instance is null");
        }
    }
    
    /// <summary>
    /// 加载紧急场景（直接模式，通过GameManager）
    /// </summary>
    public void LoadEmergencySceneDirectViaGameManager()
    {
        // This action has no button here; it can only be reached through its context menu or from
        // other code.
        if (GameManager.Instance != null)
        {
            string targetScene = emergencySceneName;
            if (sceneNameInput != null && !string.IsNullOrEmpty(sceneNameInput.text))
            {
                targetScene = sceneNameInput.text;
            }
            
            Debug.LogWarning($"SceneLoadingDebugger: Loading emergency scene via GameManager: {targetScene}");
            GameManager.Instance.EmergencyDirectSceneChange(targetScene);
        }
        else
        {
            Debug.LogError("SceneLoadingDebugger: GameManager.Instance is null");
        }
    }
    
    /// <summary>
    /// 获取场景加载状态
    /// </summary>
    private string GetSceneLoadingStatus()
    {
        if (GameManager.Instance == null)
        {
            // Returned as display text instead of failing, so the status label shows why the other
            // buttons do nothing.
            return "GameManager.Instance is null";
        }
        
        return GameManager.Instance.GetSceneLoadingStatus();
    }
    
    /// <summary>
    /// 在编辑器中添加右键菜单项
    /// </summary>
    [ContextMenu("Force Activate Current Scene")]
    private void ForceActivateCurrentSceneContext()
    {
        // Each context-menu entry calls the matching public action, so the same GameManager checks
        // and logging apply.
        ForceActivateCurrentScene();
    }
    
    [ContextMenu("Load Emergency Scene")]
    private void LoadEmergencySceneContext()
    {
        LoadEmergencyScene();
    }
    
    [ContextMenu("Load Emergency Scene Direct")]
    private void LoadEmergencySceneDirectContext()
    {
        LoadEmergencySceneDirect();
    }
    
    [ContextMenu("Force Complete Stuck Loading")]
    private void ForceCompleteStuckLoadingContext()
    {
        ForceCompleteStuckLoading();
    }
    
    [ContextMenu("Force Continue Loading")]
    private void ForceContinueLoadingContext()
    {
        ForceContinueLoading();
    }
    
    [ContextMenu("Emergency Direct Scene Change via GameManager")]
    private void EmergencyDirectSceneChangeContext()
    {
        // Context-menu route to the one action that has no button.
        LoadEmergencySceneDirectViaGameManager();
    }
} 
