/*
 * Spawns a character prefab as a child of parentObject at that object's position, names the
 * instance after the character's internal name, and shows its current health in healthText.
 */
using UnityEngine;
using TMPro;

public class SpawnerMenu : MonoBehaviour
{
    public GameObject parentObject;
    public CharacterScriptableObject characterData;
    public GameObject characterPrefab;

    public string UnitCharacter;
    public InventoryManager inventory;

    public TextMeshProUGUI healthText;

    void Start()
    {
    }

    /// <summary>
    /// Works from the prefab passed in, not from the characterPrefab or characterData fields.
    /// Nothing is spawned unless that prefab carries UnitsStats with characterData set.
    /// </summary>
    public void AddNewCharacter(GameObject characterPrefab)
    {
        if (parentObject == null)
        {
            Debug.LogError("Parent object not assigned");
            return;
        }

        UnitsStats unitStats = characterPrefab.GetComponent<UnitsStats>();
        if (unitStats != null)
        {
            CharacterScriptableObject characterData = unitStats.characterData;
            if (characterData != null)
            {
                GameObject character = Instantiate(characterPrefab, parentObject.transform.position, Quaternion.identity, parentObject.transform);
                // UnitCharacter holds the name of the most recent spawn, and each call overwrites
                // it.
                UnitCharacter = characterData.InternalName;
                character.name = UnitCharacter;

                // Health is read from the new instance rather than the prefab, so changes the
                // instance makes when it is created show up in the text.
                UnitsStats characterStats = character.GetComponent<UnitsStats>();
                if (characterStats != null)
                {
                    healthText.text = "Health: " + characterStats.currentHealth;
                }
                else
                {
                    Debug.LogError("UnitStats component is not found on the instantiated character");
                }
                Debug.Log("Current Character Name = " + UnitCharacter);
            }
            else
            {
                Debug.LogError("CharacterScriptableObject is not set on the characterPrefab");
            }
        }
        else
        {
            Debug.LogError("UnitStats component is not found on the characterPrefab");
        }
    }
}
