using UnityEngine;
using System;  

public class FormationSpawnManager : MonoBehaviour
{
    public Transform position1; // Assign your positions in the inspector
    public Transform position2;
    public Transform position3;
    public Transform position4;
    public Transform position5;
    public Transform position6;
    public Vector2 locationForTwo = new Vector2 (0f , 0f);
    public Vector2 locationForMore = new Vector2(0f, 0f);
    public Spawner1[] spawners;
    public InventoryManager inventory;
    

    [Header("InstaCompanion Settings")]
    public bool instaCompanionEnabled = false;
    public GameObject instaCompanionPrefab;
    private bool instaCompanionUsed = false;
    

    void Start()
    {
        
    }

    void Update()
    {
        // F11 works once per play session; instaCompanionUsed is set only after a prefab was
        // actually given to a spawner attempt, so a missing prefab leaves the key usable.
        if (instaCompanionEnabled && !instaCompanionUsed && Input.GetKeyDown(KeyCode.F11))
        {
            if (instaCompanionPrefab != null)
            {
                AddCharacterInAvailableSpawner(instaCompanionPrefab);
                instaCompanionUsed = true;
                Debug.Log("InstaCompanion activated! Character added to available spawner.");
            }
            else
            {
                Debug.LogWarning("InstaCompanion is enabled but no prefab is assigned!");
            }
        }
    }

    //just to check the heirarchy in the transform
    public Transform FindDeepChild(Transform aParent, string aName)
    {
        Transform result = aParent.Find(aName);
        if (result != null)
            return result;

        foreach (Transform child in aParent)
        {
            result = FindDeepChild(child, aName);
            if (result != null)
                return result;
        }

        return null;
    }

    /// <summary>
    /// Counts only direct children tagged Player; deeper descendants are not counted.
    /// </summary>
    private int CountPlayerUnits(Transform[] positions)
    {
        int totalPlayerUnits = 0;

        foreach (var position in positions)
        {
            int countInCurrentPosition = 0;
            foreach (Transform child in position)
            {
                if (child.CompareTag("Player"))
                {
                    countInCurrentPosition++;
                }
            }
            totalPlayerUnits += countInCurrentPosition;
        }

        return totalPlayerUnits;
    }

    /// <summary>
    /// Only position2 moves: two or fewer units use locationForTwo, three or more use
    /// locationForMore. The Vector3 parameters are not read; the fields are.
    /// </summary>
    private void ArrangePosition2(Transform position2, int playerUnitCount, Vector3 locationForTwoOrLess, Vector3 locationForMore)
    {
        if (playerUnitCount <= 2)
        {
            position2.localPosition = locationForTwo;
        }
        else
        {
            position2.localPosition = locationForMore;
        }
    }

    public void UpdateFormation()
    {
        // Assuming 'position1', 'position2', and 'position3' are the parent objects to count children with the "Player" tag

        Transform[] positions = { position1, position2, position3 };
        int totalPlayerUnits = CountPlayerUnits(positions);
        ArrangePosition2(position2, totalPlayerUnits, locationForTwo, locationForMore);
    }

    public void AddCharacterInAvailableSpawner(GameObject characterPrefab)
    {
        bool charactered = false;
        // Only the first three spawners are checked, so a free spawner beyond index 2 is never
        // used here; AddCharacterEX scans all of them.
        for (int i = 0; i < 3; i++)
        {
            // A spawner counts as free while its UnitCharacter is null or empty; AddNewCharacter
            // fills it.
            if (string.IsNullOrEmpty(spawners[i].UnitCharacter))
            {
                spawners[i].AddNewCharacter(characterPrefab);
                
                // Check if PartyHUD exists before calling its methods
                if (PartyHUD.Instance != null)
                {
                    // HUD is refreshed after the spawn so it sees the new unit, then the formation
                    // is recounted.
                    PartyHUD.Instance.GetPositionUnits();
                    PartyHUD.Instance.updateHUDControllerWeapon();
                }
                else
                {
                    Debug.Log("PartyHUD not available - skipping HUD updates");
                }
                
                UpdateFormation();
                charactered = true;
                break;
            }
        }
        if (!charactered)
        {
            Debug.Log("No available spawner found for " + characterPrefab.name);
        }
    }
    
    public void AddCharacterEX(GameObject characterPrefab)
    {
        bool found = false;
        for (int i = 0; i < spawners.Length; i++)
        {
            if (string.IsNullOrEmpty(spawners[i].UnitCharacter))
            {
                spawners[i].AddNewCharacter(characterPrefab);
                Debug.Log("Spawned " + characterPrefab.name + " in spawner " + spawners[i].name);
                
                // Check if PartyHUD exists before calling its methods
                if (PartyHUD.Instance != null)
                {
                    PartyHUD.Instance.GetPositionUnits();
                    PartyHUD.Instance.updateHUDControllerWeapon();
                }
                else
                {
                    Debug.Log("PartyHUD not available - skipping HUD updates");
                }
                
                UpdateFormation();
                found = true;
                break;
            }
        }

        if (!found)
        {
            Debug.Log("No available spawner found for " + characterPrefab.name);
        }
    }

    public void CharacterLBSwap(GameObject characterPrefab, string name)
    {
        Debug.Log("Starting CharacterLBSwap with characterPrefab: " + characterPrefab.name + ", name: " + name);

        // Find the child GameObject with the specified name in all positions
        Transform targetTransform = FindDeepChild(position1, name);
        if (targetTransform != null)
        {
            Debug.Log("Found target position in position1: " + targetTransform.name);
        }

        if (targetTransform == null)
        {
            Debug.Log("Target position not found in position1, searching in position2...");
            targetTransform = FindDeepChild(position2, name);
            if (targetTransform != null)
            {
                Debug.Log("Found target position in position2: " + targetTransform.name);
            }
        }

        if (targetTransform == null)
        {
            Debug.Log("Target position not found in position2, searching in position3...");
            targetTransform = FindDeepChild(position3, name);
            if (targetTransform != null)
            {
                Debug.Log("Found target position in position3: " + targetTransform.name);
            }
        }

        if (targetTransform != null)
        {
            Debug.Log("Swapping character " + name + " with new character prefab " + characterPrefab.name + " at position " + targetTransform.name);

            // Find the spawner whose transform is the child of the target transform
            bool spawnerFound = false;
            foreach (var spawner in spawners)
            {
                Debug.Log("Checking spawner: " + spawner.name + " with transform: " + spawner.transform.name);
                // A spawner matches when it shares a parent with the found object, not when it
                // contains it.
                if (spawner.transform.parent == targetTransform.parent)
                {
                    Debug.Log("Matching spawner found: " + spawner.name + ", triggering ReplaceCharacter");
                    spawner.ReplaceCharacter(characterPrefab, name);
                    spawnerFound = true;
                    break;
                }
            }

            if (!spawnerFound)
            {
                Debug.LogWarning("No matching spawner found for the target position");
            }
        }
        else
        {
            Debug.LogWarning("Position with the specified name '" + name + "' not found in any of the specified positions");
        }
    }

    public void SpawnPassiveItem(GameObject passiveItem)
    {
        // Nothing happens once passiveItemIndex reaches the slot count; the index only advances on
        // a successful add.
        if (inventory.passiveItemIndex < inventory.passiveItemSlots.Count)
        {
            GameObject spawnedPassiveItem = Instantiate(passiveItem, transform.position, Quaternion.identity);
            spawnedPassiveItem.transform.SetParent(transform);

            PassiveItem passiveItemComponent = spawnedPassiveItem.GetComponent<PassiveItem>();
            if (passiveItemComponent != null)
            {
                inventory.AddPassiveItem(inventory.passiveItemIndex, passiveItemComponent);
                RogueChoiceManager.Instance.AddToChosenRogue(passiveItemComponent.passiveItemData.SkillId);
                inventory.passiveItemIndex++;
            }
            else
            {
                Debug.LogError("PassiveItem component not found on the spawned item.");
                // The instance is discarded so an item without PassiveItem never remains under
                // this object.
                Destroy(spawnedPassiveItem);
            }
        }
    }
 
    //Called by RogueChoiceManager or Rogue UIButton if a passive you have is selcected
    public void LevelUpPassiveItem(string passiveName)
    {
        Debug.Log("Formation Spawn Manager LevelUpPassiveItem order: " + passiveName);
        // Find the index of the passive item with the specified name in the inventory
        int passiveIndex = inventory.passiveItemSlots.FindIndex(p => p != null && p.passiveItemData != null && p.passiveItemData.SkillName == passiveName);

        if (passiveIndex == -1)
        {
            return; // No matching passive item found
        }

         // Get the actual instance of the passive item from passiveItemSlots
        PassiveItem existingPassive = inventory.passiveItemSlots[passiveIndex];
        
        if (!existingPassive.passiveItemData.NextLevelPrefab)
        {
            Debug.Log("passiveItem.passiveItemData.NextLevelPrefab not found");
            return; // No prefab for the next level found
        }
        Debug.Log("Next Level is " + existingPassive.passiveItemData.NextLevelPrefab);

        // Instantiate the upgraded passive item prefab at the location of the current passive item
        GameObject upgradedPassive = Instantiate(existingPassive.passiveItemData.NextLevelPrefab, existingPassive.transform.position, Quaternion.identity);
        upgradedPassive.transform.SetParent(existingPassive.transform.parent); // Ensure it stays within the same parent, maintaining the hierarchy
        // The new object keeps the requested name so later lookups by name still find it.
        upgradedPassive.name = passiveName; // Ensure the name remains the same to keep track

        PassiveItem passiveScript = upgradedPassive.GetComponent<PassiveItem>();

        // Add the upgraded passive item to the inventory at the same slot as the old one
        inventory.AddPassiveItem(passiveIndex, passiveScript);

        // Destroy the current passive item GameObject
        Destroy(existingPassive.gameObject);

        // Update the level in the inventory's passiveItemLevels list
        inventory.passiveItemLevels[passiveIndex] = passiveScript.passiveItemData.Level;
        
        // Add the upgraded passive item to the Chosen rogue
        RogueChoiceManager.Instance.AddToChosenRogue(passiveScript.passiveItemData.SkillId);

    }

    //Called by RogueChoiceManager or Rogue UIButton if a weapon you have is selcected
    public void LevelUpWeapon(string weaponName)
    {
        Debug.Log($"Attempting to level up weapon: {weaponName}");

        // Find the index of the weapon with the specified name in the inventory
        int weaponIndex = inventory.weaponSlots.FindIndex(w => 
        {
            if (w == null)
            {
                Debug.Log("Found a null weapon slot.");
                return false;
            }
            if (w.weaponData == null)
            {
                Debug.Log("Found a weapon slot with null weaponData.");
                return false;
            }
            return w.weaponData.WeaponName == weaponName;
        });

        if (weaponIndex == -1)
        {
            Debug.LogWarning($"Weapon with the name '{weaponName}' not found in inventory.");
            return; // No matching weapon found
        }

        Debug.Log($"Found weapon '{weaponName}' at index {weaponIndex}");

        // Get the actual instance of the weapon from weaponSlots
        WeaponController existingWeapon = inventory.weaponSlots[weaponIndex];

        // Find the weapon's transform in the hierarchy
        string objectName = existingWeapon.transform.name;
        // The weapon is located again by object name under this manager; a duplicate name earlier
        // in the hierarchy would be found first.
        Transform weaponTransform = FindDeepChild(transform, objectName);
        if (weaponTransform == null)
        {
            Debug.LogError($"Weapon transform not found for '{objectName}'.");
            return;
        }
        Debug.Log($"Weapon transform found for '{objectName}'.");

        if (!existingWeapon.weaponData.NextLevelPrefab)
        {
            Debug.LogWarning($"No next level prefab found for weapon '{weaponName}'. Cannot level up.");
            return; // No prefab for the next level found
        }

        Debug.Log($"Leveling up weapon '{weaponName}'.");

        // Instantiate the upgraded weapon prefab at the location and rotation of the current weapon
        GameObject upgradedWeaponPrefab = Instantiate(existingWeapon.weaponData.NextLevelPrefab, weaponTransform.position, weaponTransform.rotation);
        upgradedWeaponPrefab.transform.SetParent(weaponTransform.parent); // Ensure it stays within the same parent, maintaining the hierarchy
        
        // The upgrade keeps the weapon name so the next level-up finds it by name again.
        upgradedWeaponPrefab.name = weaponName; // Ensure the name remains the same to keep track
        
        
        WeaponController upgradedWeapon = upgradedWeaponPrefab.GetComponent<WeaponController>();

        // On this return the instantiated upgrade stays in the scene while the inventory keeps the
        // old weapon.
        if (upgradedWeapon == null)
        {
            Debug.LogError($"WeaponController component not found on the upgraded weapon prefab for '{weaponName}'.");
            return;
        }

        Debug.Log($"Adding upgraded weapon to inventory slot {weaponIndex}");

        // Add the upgraded weapon to the inventory at the same slot as the old weapon
        inventory.AddWeapon(weaponIndex, upgradedWeapon);

        // Check if weaponData is not null before logging
        if (upgradedWeapon.weaponData != null)
        {
            var scoreRecord = upgradedWeapon.weaponData;
            Debug.Log($"New weapon record for '{scoreRecord.WeaponDisplayName}', Level: {scoreRecord.WeaponLevel}");
        }
        else
        {
            Debug.LogError($"weaponData not found on the WeaponController component for '{weaponName}'.");
        }

        // Destroy the current weapon GameObject
        Debug.Log($"Destroying old weapon: {existingWeapon.name}");
        // Destroy is deferred to the end of the frame, so the old object's name can still be read
        // in the log.
        Destroy(existingWeapon.gameObject);

        // Add the upgraded weapon to the Chosen rogue
        Debug.Log($"Adding weapon ID to ChosenRogue: {upgradedWeapon.weaponData.WeaponId}");
        RogueChoiceManager.Instance.AddToChosenRogue(upgradedWeapon.weaponData.WeaponId);
        Debug.Log($"{upgradedWeapon.weaponData.WeaponId} has been added to ChosenRogue");

        // Update the level in the inventory's weaponLevels list
        Debug.Log($"Updating weapon level for slot {weaponIndex} to {upgradedWeapon.weaponData.WeaponLevel}");
        // The level list is kept in step with the slot index used by AddWeapon.
        inventory.weaponLevels[weaponIndex] = upgradedWeapon.weaponData.WeaponLevel;

        Debug.Log($"Weapon level up process completed for '{weaponName}'.");
    }


    //Called ONLY by RogueChoiceManager if a weapon is present in the inventory and the character is present. Stats and traits eligibilty check will be in the rogue managers themselves
    public void EvolveWeapon(GameObject weaponPrefab)
    {
        Debug.Log("EvolveWeapon called.");

        WeaponController weaponPrefabController = weaponPrefab.GetComponent<WeaponController>();
        if (weaponPrefabController == null || weaponPrefabController.weaponData == null)
        {
            Debug.LogError("WeaponController or weaponData is null.");
            return;
        }
        Debug.Log($"WeaponController found with weaponData: {weaponPrefabController.weaponData.WeaponName}");

        int weaponIndex = inventory.weaponSlots.FindIndex(w => 
        {
            if (w == null)
            {
                Debug.Log("Weapon slot is null.");
                return false;
            }
            if (w.weaponData == null)
            {
                Debug.Log("WeaponData is null for weapon slot.");
                return false;
            }
            return w.weaponData.WeaponName == weaponPrefabController.weaponData.WeaponName;
        });

        if (weaponIndex == -1)
        {
            Debug.LogError("Weapon not found in inventory.");
            return; // No matching weapon found
        }

        Debug.Log($"Weapon index found: {weaponIndex}");

        // Get the actual instance of the weapon from weaponSlots
        WeaponController existingWeapon = inventory.weaponSlots[weaponIndex];

        // Find the weapon's transform in the hierarchy
        string weaponPrefabName = existingWeapon.transform.name;

        Transform weaponTransform = FindDeepChild(transform, weaponPrefabName);
        if (weaponTransform == null)
        {
            Debug.LogError("Weapon transform not found: " + weaponPrefabName);
            return;
        }
        Debug.Log($"Weapon transform found: {weaponTransform.name}");


        // Instantiate the evolved weapon prefab at the location and rotation of the current weapon
        GameObject evolvedWeapon = Instantiate(weaponPrefab, weaponTransform.position, weaponTransform.rotation);
        evolvedWeapon.transform.SetParent(weaponTransform.parent);// Ensure it stays within the same parent, maintaining the hierarchy
        // Named after the evolved weapon's own WeaponName, which the FindIndex above required to
        // equal the existing weapon's name.
        evolvedWeapon.name = weaponPrefabController.weaponData.WeaponName; // Ensure the name remains the same to keep track
        Debug.Log("Evolved weapon instantiated and set to parent.");

        // Add the evolved weapon to the inventory at the same slot as the old weapon
        inventory.AddWeapon(weaponIndex, evolvedWeapon.GetComponent<WeaponController>());
        Debug.Log("Evolved weapon added to inventory.");

        if (weaponPrefabController.weaponData != null)
        {
            var newWeapon = weaponPrefabController.weaponData;
            Debug.Log("Created new score record for weapon: " + newWeapon.WeaponDisplayName);
        }
        else
        {
            Debug.LogError("Weapon data is null for " + weaponPrefabController.gameObject.name);
        }
        
        // Destroy the current weapon GameObject
        Destroy(existingWeapon.gameObject);
        Debug.Log("Old weapon destroyed: " + existingWeapon.gameObject.name);


        // Add the evolved weapon to the Chosen rogue
        RogueChoiceManager.Instance.AddToChosenRogue(weaponPrefabController.weaponData.WeaponId);
        

        // Update the level in the inventory's weaponLevels list
        inventory.weaponLevels[weaponIndex] = weaponPrefabController.weaponData.WeaponLevel;
        Debug.Log("Updated weapon level for index: " + weaponIndex);
    }
    

    public void AddNewWeapon(GameObject weaponPrefab)
    {
        WeaponController weaponComponent = weaponPrefab.GetComponent<WeaponController>();
        if (weaponComponent == null || weaponComponent.weaponData == null)
        {
            return;
        }

        string ownerName = weaponComponent.weaponData.OwnerName;
        string weaponName = weaponComponent.weaponData.WeaponName;

        // Check if any weapon slot has the same weapon name
        foreach (var weaponSlot in inventory.weaponSlots)
        {
            // A weapon already held by name is not added twice.
            if (weaponSlot != null && weaponSlot.weaponData.WeaponName == weaponName)
            {
                return;
            }
        }

        Debug.Log("Current weaponIndex: " + inventory.weaponIndex);
        Debug.Log("Number of weapon slots filled: " + inventory.weaponSlots.Count);
        // Capacity is the slot list length; weaponIndex advances only after a weapon is placed.
        if (inventory.weaponIndex >= inventory.weaponSlots.Count)
        {
            Debug.LogError("Weapon Inventory slots already full");
            return;
        }

        // The weapon goes under the first Player-tagged object whose name equals OwnerName; none
        // found means nothing is spawned.
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        foreach (var player in players)
        {
            if (player.name == ownerName)
            {
                var spawnedWeapon = Instantiate(weaponPrefab, player.transform.position, Quaternion.identity);
                spawnedWeapon.transform.SetParent(player.transform);

                weaponComponent = spawnedWeapon.GetComponent<WeaponController>();
                spawnedWeapon.name = weaponName;

                inventory.AddWeapon(inventory.weaponIndex, weaponComponent);

                if (weaponComponent.weaponData != null)
                {
                    RogueChoiceManager.Instance.AddToChosenRogue(weaponComponent.weaponData.WeaponId);
                    Debug.Log(weaponComponent.weaponData.WeaponId + " has been added to ChosenRogue");
                }
                else
                {
                    Debug.LogError("Weapon data is null for " + weaponComponent.gameObject.name);
                }

                inventory.weaponIndex++;
                return;
            }
        }

        Debug.LogError("No GameObject found with 'Player' tag and name: " + ownerName);
    }
    
    private void OnGUI()
    {
        // The on-screen hint shows only when the companion option is enabled.
        if (instaCompanionEnabled)
        {
            GUIStyle style = new GUIStyle();
            style.fontSize = 16;
            style.normal.textColor = Color.white;
            style.fontStyle = FontStyle.Bold;
            
            if (!instaCompanionUsed)
            {
                GUI.Label(new Rect(10, 10, 300, 30), "InstaCompanion Ready - Press F11 to activate", style);
            }
            else
            {
                GUI.Label(new Rect(10, 10, 300, 30), "InstaCompanion Used", style);
            }
        }
    }
}
