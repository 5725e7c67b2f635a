using Naninovel;
using UnityEngine;

/// <summary>
/// Custom command to save game data from Naninovel scripts.
/// Usage: @saveGallery (saves the game data), @saveGallery new_item_name (saves the given gallery item)
/// Use wait=true to wait for the system to be ready before saving.
/// </summary>
[CommandAlias("saveGallery")]
public class SaveGallery : Command
{
    /// <summary>
    /// The item key to save. If null/empty, only saves game data.
    /// </summary>
    [ParameterAlias(NamelessParameterAlias)]
    public StringParameter ItemKey;

    /// <summary>
    /// Whether to wait for the GallerySave system to be ready before saving.
    /// </summary>
    [ParameterAlias("wait")]
    [ParameterDefaultValue("true")]
    public BooleanParameter WaitForReady = true;

    /// <summary>
    /// Maximum time to wait for the GallerySave system to be ready (in seconds).
    /// </summary>
    private const float DEPENDENCY_WAIT_TIMEOUT = 5f;

    /// <summary>
    /// When waiting times out, execution falls through to the null check and logs an error. No
    /// exception is raised, and the script continues.
    /// </summary>
    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Wait for GallerySave to be ready if requested
        if (WaitForReady)
        {
            await WaitForGallerySave();
        }
        
        // Check if GallerySave is available
        if (GallerySave.Instance == null)
        {
            Debug.LogError("❌ SaveGallery: GallerySave.Instance is null. Cannot save gallery item.");
            return;
        }

        // If an item key is provided, save that item
        if (Assigned(ItemKey) && !string.IsNullOrWhiteSpace(ItemKey.Value))
        {
            string itemKeyValue = ItemKey.Value;
            
            GallerySave.Instance.Save(itemKeyValue);
            Debug.Log($"💾 Gallery item saved via Naninovel command: {itemKeyValue}");
        }
        else
        {
            // If no item key, just save general game data
            GallerySave.Instance.SaveGame();
            Debug.Log("💾 Gallery data saved via Naninovel command (no new item added).");
        }
    }

    /// <summary>
    /// Waits for the GallerySave system to be ready.
    /// </summary>
    private async UniTask WaitForGallerySave()
    {
        if (GallerySave.Instance != null)
        {
            return; // Already ready
        }

        Debug.Log("⏳ Waiting for GallerySave to be ready...");

        // Wait for GallerySave.Instance to be available
        float startTime = Time.time;
        while (GallerySave.Instance == null)
        {
            if (Time.time - startTime > DEPENDENCY_WAIT_TIMEOUT)
            {
                Debug.LogWarning($"⚠️ Timeout waiting for GallerySave after {DEPENDENCY_WAIT_TIMEOUT} seconds.");
                return;
            }
            
            // This polls once per Update frame. The command's token is not passed, so cancelling
            // the script does not end this wait.
            await UniTask.Yield(PlayerLoopTiming.Update);
        }

        Debug.Log("✅ GallerySave is now ready.");
    }
}
