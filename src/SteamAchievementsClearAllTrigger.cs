using UnityEngine;

/// <summary>
/// Debug trigger to clear all Steam achievements. Use in editor/testing only.
/// Add this component to any GameObject; it listens for the key and calls SteamAchievements.ClearAll with the full achievement list.
/// </summary>
public class SteamAchievementsClearAllTrigger : MonoBehaviour
{
    [Tooltip("Key to press to clear all achievements (testing only).")]
    public KeyCode clearAllKey = KeyCode.F8;

    private void Update()
    {
        // Works in any build where this component is present; nothing limits it to the editor.
        if (Input.GetKeyDown(clearAllKey))
        {
            int cleared = SteamAchievements.ClearAll(SteamAchievementIds.All);
            // Comparing the count with the list length shows how many clears failed.
            Debug.Log($"[Steam] ClearAll: cleared {cleared} achievements. (List has {SteamAchievementIds.All?.Length ?? 0} entries.)");
        }
    }
}
