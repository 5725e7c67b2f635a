/*
 * Records and resumes a restore point that PlayerDataHolder keeps in its settings.
 * SaveCurrentState captures the active scene and, when Naninovel reports one, the playing script
 * name; LoadRestorePointScene reads them back and asks GameManager to start that script for "AVG"
 * or to load the stored scene otherwise. When no valid point or no GameManager exists, it loads a
 * fallback scene instead. The first instance is kept across scene loads as the static Instance and
 * later ones are destroyed; every read and write goes through PlayerDataHolder.Instance.
 */
using System;
using Naninovel;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestorePointManager : MonoBehaviour
{
    public static RestorePointManager Instance { get; private set; }

    void Awake()
    {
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

    void Start()
    {
    }
    
    // Manual restore point saving (for unexpected crashes or testing)
    public void SaveCurrentState()
    {
        // With no PlayerDataHolder there is nowhere to store the point, so nothing is recorded.
        if (PlayerDataHolder.Instance == null)
        {
            return;
        }
        
        string currentScene = SceneManager.GetActiveScene().name;
        string currentScript = null;
        
        // Try to get current script from Naninovel
        try
        {
            // Any exception from the Naninovel service lookup is logged below and the point is
            // saved with a null script.
            var scriptPlayer = Engine.GetService<IScriptPlayer>();
            if (scriptPlayer != null && scriptPlayer.PlayedScript != null)
            {
                currentScript = scriptPlayer.PlayedScript.Name;
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning($"Could not get current script info: {e.Message}");
        }
        
        // An "AVG" scene with no script name is stored as invalid by SetRestorePoint.
        PlayerDataHolder.Instance.SetRestorePoint(currentScene, currentScript);
        Debug.Log($"💾 Manual restore point saved: Scene={currentScene}, Script={currentScript}");
    }

    public string GetRestorePointInfo()
    {
        if (PlayerDataHolder.Instance == null || !PlayerDataHolder.Instance.HasValidRestorePoint())
        {
            return "No valid restore point";
        }
        
        string scene = PlayerDataHolder.Instance.GetRestorePointScene();
        string script = PlayerDataHolder.Instance.GetRestorePointScript();
        
        return $"Scene: {scene}, Script: {script}";
    }

    /// <summary>
    /// Returns true only when the restore point itself was requested; any fallback path returns
    /// false, even when the fallback load could not start.
    /// </summary>
    public bool LoadRestorePointScene(string fallbackScene = "Inn", bool useLoadingScreen = true, bool useFade = true)
    {
        if (PlayerDataHolder.Instance == null || !PlayerDataHolder.Instance.HasValidRestorePoint())
        {
            Debug.Log($"🔄 No valid restore point found, loading fallback scene: {fallbackScene}");
            LoadFallbackScene(fallbackScene, useLoadingScreen, useFade);
            return false;
        }
        
        string restoreScene = PlayerDataHolder.Instance.GetRestorePointScene();
        string restoreScript = PlayerDataHolder.Instance.GetRestorePointScript();
        
        Debug.Log($"🔄 Loading restore point: Scene={restoreScene}, Script={restoreScript}");
        
        // Only the "AVG" scene with a stored script resumes by script; every other valid point
        // reloads its scene by name.
        if (restoreScene == "AVG" && !string.IsNullOrEmpty(restoreScript))
        {
            if (GameManager.Instance != null)
            {
                if (useLoadingScreen)
                {
                    GameManager.Instance.ChangeSceneWithScriptAndFade(restoreScript);
                }
                else
                {
                    GameManager.Instance.ChangeSceneWithScriptAndFade(restoreScript);
                }
            }
            else
            {
                Debug.LogError("❌ GameManager instance not found!");
                LoadFallbackScene(fallbackScene, useLoadingScreen, useFade);
                return false;
            }
        }
        else
        {
            if (GameManager.Instance != null)
            {
                if (useLoadingScreen)
                {
                    GameManager.Instance.ChangeSceneWithLoadingAndFade(restoreScene);
                }
                else
                {
                    GameManager.Instance.ChangeSceneWithLoadingAndFade(restoreScene);
                }
            }
            else
            {
                Debug.LogError("❌ GameManager instance not found!");
                LoadFallbackScene(fallbackScene, useLoadingScreen, useFade);
                return false;
            }
        }
        
        return true;
    }
    
    /// <summary>
    /// Logs an error and loads nothing when no GameManager exists.
    /// </summary>
    private void LoadFallbackScene(string fallbackScene, bool useLoadingScreen, bool useFade)
    {
        if (GameManager.Instance != null)
        {
            if (useLoadingScreen)
            {
                GameManager.Instance.ChangeSceneWithLoadingAndFade(fallbackScene);
            }
            else if (useFade)
            {
                GameManager.Instance.ChangeSceneWithLoadingAndFade(fallbackScene);
            }
            else
            {
                GameManager.Instance.ChangeSceneWithLoadingAndFade(fallbackScene);
            }
        }
        else
        {
            Debug.LogError("❌ GameManager instance not found! Cannot load fallback scene.");
        }
    }
    
    /// <summary>
    /// Wraps the holder check so callers need not test PlayerDataHolder.Instance themselves.
    /// </summary>
    public bool HasValidRestorePoint()
    {
        return PlayerDataHolder.Instance != null && PlayerDataHolder.Instance.HasValidRestorePoint();
    }
} 
