using UnityEngine;
using TMPro;

//Handles the Character spawns, remove, replace of the characters
public class Spawner1 : MonoBehaviour
{
    public GameObject parentObject; //place where to be spawn
    public CharacterScriptableObject characterData = null;
    public GameObject characterPrefab;
    public string UnitCharacter;
    public InventoryManager inventory;
    
    public TextMeshProUGUI healthText;
    public GameObject wallCollider;



    void Start()
    {
  
    }

  
    public void AddNewCharacter(GameObject characterPrefab)
    {
        if (parentObject == null)
        {
            Debug.LogError("Parent object not assigned");
            return;
        }

        // Retrieve the unit name from the character prefab's CharacterScriptableObject
        UnitsStats stats = characterPrefab.GetComponent<UnitsStats>();
        if (stats != null)
        {
            // This local shadows the characterData field, which stays unassigned here.
            CharacterScriptableObject characterData = stats.characterData;
            if (characterData != null)
            {
                //Spawn new gameobject character and set as child of spawner, then update name to character
                GameObject spawner = Instantiate(characterPrefab, parentObject.transform.position, Quaternion.identity, parentObject.transform);
                // UnitCharacter is set only on success, so a failed spawn leaves the spawner free
                // for the next add.
                UnitCharacter = characterData.InternalName;
                spawner.name = UnitCharacter;
                Debug.Log("Current Character Name = " + UnitCharacter);


                UnitsStats spawnerStat = spawner.GetComponent<UnitsStats>();
                
                if (wallCollider != null)
                {
                    //Spawn wall GameObject to distribute Ranget Units around
                    GameObject wall = Instantiate(wallCollider, parentObject.transform.position, Quaternion.identity, parentObject.transform);
                }
                else
                {
                    Debug.LogError("wallCollider object not assigned");
                }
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

    public void ReplaceCharacter(GameObject characterPrefab, string name)
    {
        if (parentObject == null)
        {
            Debug.LogError("Parent object not assigned");
            return;
        }

        Debug.Log($"Looking for existing character with name: {name} among children of {parentObject.transform.name}");

        // Check if the parent has any child with the specified name
        Transform existingCharacter = null;
        foreach (Transform child in parentObject.transform)
        {
            Debug.Log($"Checking child: {child.name}");
            // Only direct children of parentObject are compared by exact name.
            if (child.name == name)
            {
                existingCharacter = child;
                break;
            }
        }

        if (existingCharacter != null)
        {
            Debug.Log($"Existing character found: {existingCharacter.name}. Destroying it.");
            
            // Remove character and their upgrades from the available pool before destroying
            if (RogueChoiceManager.Instance != null)
            {
                RogueChoiceManager.Instance.RemoveCharacterAndUpgradesFromPool(existingCharacter.gameObject);
            }
            
            Destroy(existingCharacter.gameObject);
        }
        else
        {
            Debug.LogWarning($"No existing character found with the name: {name} among children of {parentObject.transform.name}");
        }

        // Instantiate the characterPrefab and set it as a child of the parent
        Debug.Log($"Instantiating new character prefab: {characterPrefab.name} at the parent object's position");
        // The new character is added even when no old one was found; UnitCharacter is overwritten
        // either way.
        AddNewCharacter(characterPrefab);

        Debug.Log("New character instantiated successfully");
    }
}
