using UnityEngine;

/// <summary>
/// ScriptableObject to store scene choice configuration data
/// Allows configuring Gallery and Replay scene names, and Replay can either:
/// - Load a Unity scene (Replay Is Script = false)
/// - Run a Naninovel script inside "AVG" scene (Replay Is Script = true)
/// </summary>
[CreateAssetMenu(fileName = "New Scene Choice Data", menuName = "Game/Scene Choice Data")]
public class SceneChoiceData : ScriptableObject
{
    [Header("Scene Names")]
    [Tooltip("The scene name for the Gallery option")]
    [SerializeField] private string gallerySceneName;
    [Tooltip("The scene name (or script name if Replay Is Script is checked) for the Replay option")]
    [SerializeField] private string replaySceneName;
    [Tooltip("If true, Replay uses the name above as a Naninovel script (AVG + script). If false, loads as Unity scene.")]
    [SerializeField] private bool replayIsScript;

    /// <summary>
    /// Gets the gallery scene name
    /// </summary>
    public string GallerySceneName => gallerySceneName;

    /// <summary>
    /// Gets the replay scene name
    /// </summary>
    public string ReplaySceneName => replaySceneName;

    /// <summary>
    /// Gets whether the Replay option should run a Naninovel script instead of loading a Unity scene
    /// </summary>
    public bool ReplayIsScript => replayIsScript;

    /// <summary>
    /// Sets the gallery scene name at runtime
    /// </summary>
    public void SetGallerySceneName(string sceneName)
    {
        // Changing the asset at runtime changes it for every button that references it.
        gallerySceneName = sceneName;
    }

    /// <summary>
    /// Sets the replay scene name at runtime
    /// </summary>
    public void SetReplaySceneName(string sceneName)
    {
        replaySceneName = sceneName;
    }

    /// <summary>
    /// Sets whether Replay uses a Naninovel script instead of loading a Unity scene
    /// </summary>
    public void SetReplayIsScript(bool isScript)
    {
        replayIsScript = isScript;
    }

    /// <summary>
    /// Validates that both scene names are set
    /// </summary>
    public bool IsValid()
    {
        // Only checks that the names are non-empty; it does not check that the scenes or scripts
        // exist. When this returns false, SceneChoiceButton uses its own fields instead.
        return !string.IsNullOrEmpty(gallerySceneName) && 
               !string.IsNullOrEmpty(replaySceneName);
    }
}
