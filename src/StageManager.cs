using UnityEngine;
using System;

/// <summary>
/// Persistent holder for the chosen stage scene and its optional locked character.
/// </summary>
public class StageManager : MonoBehaviour
{
    /// <summary>
    /// Instance is now public for external access
    /// </summary>
    public static StageManager Instance { get; private set; }
    
    private string selectedSceneName;
    /// <summary>
    /// Character ID that is unavailable for the selected stage (null or empty = no restriction).
    /// </summary>
    private string unavailableCharacterId;
    
    /// <summary>
    /// Event for notifying when a scene is selected
    /// </summary>
    public Action<string> OnSceneSelected;
    
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            
            // Force reset of the selected scene name on initialization
            selectedSceneName = null;
            unavailableCharacterId = null;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    /// <summary>
    /// This overload clears any earlier unavailableCharacterId, so a restriction from a previous
    /// stage does not carry over.
    /// </summary>
    public void SetSelectedStage(string sceneName)
    {
        if (string.IsNullOrEmpty(sceneName))
        {
            Debug.LogError("❌ Attempted to set empty scene name!");
            return;
        }
        
        selectedSceneName = sceneName;
        unavailableCharacterId = null;
        OnSceneSelected?.Invoke(sceneName);
        
        Debug.Log($"Selected scene: {sceneName} 🎯");
    }
    
    /// <summary>
    /// Sets the stage from a StageSelection (scene + optional unavailable character restriction).
    /// </summary>
    public void SetSelectedStage(StageSelection stageData)
    {
        if (stageData == null)
        {
            Debug.LogError("❌ Attempted to set stage with null StageSelection!");
            return;
        }
        
        if (string.IsNullOrEmpty(stageData.destinationScene))
        {
            Debug.LogError("❌ StageSelection has no destination scene!");
            return;
        }
        
        // Overwrites the restriction every time, with null when the stage has none.
        selectedSceneName = stageData.destinationScene;
        unavailableCharacterId = stageData.unavailableCharacter;
        OnSceneSelected?.Invoke(selectedSceneName);
        Debug.Log($"Selected stage: {selectedSceneName} 🎯 (unavailable: {unavailableCharacterId ?? "none"})");
    }
    
    public string GetSelectedStage()
    {
        return selectedSceneName;
    }
    
    /// <summary>
    /// Character ID that is not available for the currently selected stage (null or empty if none).
    /// </summary>
    public string GetUnavailableCharacterId()
    {
        return unavailableCharacterId;
    }
    
    /// <summary>
    /// Clears the current selection
    /// </summary>
    public void ClearSelection()
    {
        selectedSceneName = null;
        unavailableCharacterId = null;
        // Subscribers get null here and must treat it as "no selection".
        OnSceneSelected?.Invoke(null);
        Debug.Log("Stage selection cleared 🔄");
    }
}
