using UnityEngine;

/// <summary>
/// On Start, applies StageManager.GetUnavailableCharacterId: deactivates the CharacterSelectButton
/// whose Character.upgradeId matches, so that character cannot be selected for this stage.
/// Attach to a scene object that persists (e.g. a manager in the character select scene).
/// </summary>
public class StageUnavailableCharacterHandler : MonoBehaviour
{
    /// <summary>
    /// Deactivates only the first matching button, including ones that are inactive. The comparison
    /// is an exact, case-sensitive match on upgradeId.
    /// </summary>
    private void Start()
    {
        if (StageManager.Instance == null)
        {
            return;
        }
        
        string unavailableCharacterId = StageManager.Instance.GetUnavailableCharacterId();
        if (string.IsNullOrEmpty(unavailableCharacterId))
        {
            return;
        }
        
        CharacterSelectButton[] buttons = FindObjectsOfType<CharacterSelectButton>(true);
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].Character != null && buttons[i].Character.upgradeId == unavailableCharacterId)
            {
                buttons[i].gameObject.SetActive(false);
                return;
            }
        }
    }
}
