/*
 * At Start, if PlayerDataHolder reports a pending unlock, switches on the notification object that
 * the inspector pairs with the unlocked character's id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so the inspector list can map each character id to one notification object.
/// </summary>
[System.Serializable]
public class CharacterNotificationPair
{
    public string characterId;
    public GameObject notificationObject;
}

public class InnUnlockNotification : MonoBehaviour
{
    [SerializeField]
    private List<CharacterNotificationPair> characterNotifications = new List<CharacterNotificationPair>();

    void Start()
    {
        CheckForUnlock();
    }

    void CheckForUnlock()
    {
        if (PlayerDataHolder.Instance != null && PlayerDataHolder.Instance.HasPendingUnlock())
        {
            string newCharacter = PlayerDataHolder.Instance.GetRecentUnlock();
            if (!string.IsNullOrEmpty(newCharacter))
            {
                // Find returns the first pair with a matching id, so with duplicate ids only the
                // first object is enabled, and no match leaves every notification inactive.
                CharacterNotificationPair notificationPair = characterNotifications.Find(x => x.characterId == newCharacter);
                if (notificationPair != null && notificationPair.notificationObject != null)
                {
                    notificationPair.notificationObject.SetActive(true);
                    Debug.Log("✨ Enabled notification for: " + newCharacter);
                }
            }
        }
    }
}
