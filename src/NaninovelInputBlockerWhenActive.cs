using Naninovel;
using UnityEngine;

/// <summary>
/// Attach to the Settings Menu panel. While the panel is active in the hierarchy, Naninovel
/// gameplay input (Enter, etc.) is ignored — without touching Confirmation or HandleLog.
/// Disables automatically when the panel is turned off.
/// </summary>
public class NaninovelInputBlockerWhenActive : MonoBehaviour
{
    /// <summary>
    /// Blocks are tracked by this id, so panels that share an id count as one requester.
    /// </summary>
    [Tooltip("Unique id for this blocker. Default is SettingsMenu; use different ids if you have multiple panels that each need to block Naninovel.")]
    [SerializeField] private string requesterId = "SettingsMenu";

    private void OnEnable()
    {
        // Register and unregister are paired on enable and disable, so deactivating or destroying
        // the panel removes its block.
        NaninovelDialogueInputGate.RegisterBlockRequester(requesterId);
    }

    private void OnDisable()
    {
        NaninovelDialogueInputGate.UnregisterBlockRequester(requesterId);
    }
}
