/*
 * Turns on character GameObjects to match the player's character list. In Start, each configured
 * entry whose criteriaString equals, with exact case-sensitive comparison, a name from
 * PlayerDataHolder.GetCharacters is activated; entries without a match are left as they are.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CharacterObjectData
{
    public GameObject characterObject;
    public string criteriaString;
}

public class CharacterObjectManager : MonoBehaviour
{
    [SerializeField] private List<CharacterObjectData> characterObjectDataList;

    void Start()
    {
        
        var playerDataHolder = FindObjectOfType<PlayerDataHolder>();
        // Without a PlayerDataHolder in the scene nothing is activated.
        if (playerDataHolder != null)
        {
            List<string> characters = playerDataHolder.GetCharacters();
            foreach(CharacterObjectData characterObjectData in characterObjectDataList)
            {
                foreach(string characterName in characters)
                {
                    // A name repeated in the list only activates the object again, which has no
                    // further effect.
                    if (characterName == characterObjectData.criteriaString)
                    {
                        characterObjectData.characterObject.SetActive(true);
                    }
                }
            }
        }
    }
}
