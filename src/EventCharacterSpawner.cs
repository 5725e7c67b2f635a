/*
 * Spawns a character prefab into a formation and falls back to spare slots when the formation does
 * not take it. SpawnCharacter rejects a null prefab or a missing FormationSpawnManager and skips
 * characters already present. It then asks the manager to place the prefab and starts VerifySpawn.
 * VerifySpawn waits until the end of the frame, checks the formation again by name, and if the
 * character is still absent puts the prefab in the first empty backup slot.
 */
using System.Collections;
using UnityEngine;

public class EventCharacterSpawner : MonoBehaviour
{
    public Spawner1[] characterSlots;
    /// <summary>
    /// A backup slot counts as free only while it has no child transforms.
    /// </summary>
    public Transform[] backupSlots;

    public FormationSpawnManager formationSpawnManager;

    private bool isCurrentlySpawning = false;

    public void SpawnCharacter(GameObject characterPrefab)
    {
        Debug.Log($"[START] SpawnCharacter called for {(characterPrefab != null ? characterPrefab.name : "null")}");

        if (characterPrefab == null)
        {
            Debug.LogError("Attempted to spawn null character prefab!");
            return;
        }

        if (formationSpawnManager == null)
        {
            Debug.LogError("FormationSpawnManager is null!");
            return;
        }

        // Debug current spawner state
        Debug.Log("Current spawners state:");
        foreach (var spawner in formationSpawnManager.spawners)
        {
            Debug.Log($"Spawner: {(spawner == null ? "null" : spawner.name)}, " +
                     $"UnitCharacter: {(spawner == null ? "null" : spawner.UnitCharacter)}");
        }

        // Check initial state
        bool isAlreadySpawned = IsCharacterSpawned(characterPrefab);
        Debug.Log($"Initial IsCharacterSpawned check: {isAlreadySpawned}");

        // Presence is judged by name through IsCharacterSpawned, so a second call for a character
        // already in the formation ends here without spawning.
        if (isAlreadySpawned)
        {
            Debug.Log($"Character {characterPrefab.name} is already spawned!");
            return;
        }

        Debug.Log("Attempting to spawn in main formation...");
        // Try to spawn in formation
        formationSpawnManager.AddCharacterInAvailableSpawner(characterPrefab);

        // Wait a frame and check if spawn was successful
        StartCoroutine(VerifySpawn(characterPrefab));
    }

    private IEnumerator VerifySpawn(GameObject characterPrefab)
    {
        // Wait for end of frame to ensure everything is properly set up
        yield return new WaitForEndOfFrame();

        bool wasSpawned = IsCharacterSpawned(characterPrefab);
        Debug.Log($"After main formation spawn check: {wasSpawned}");

        if (!wasSpawned)
        {
            Debug.Log("Main formation spawn failed, trying backup slots...");
            if (!TrySpawnInBackupSlots(characterPrefab))
            {
                Debug.LogError($"Failed to spawn {characterPrefab.name} in any slot!");
            }
        }
        else
        {
            Debug.Log($"Successfully spawned {characterPrefab.name} in main formation");
        }
    }

    private bool IsCharacterSpawned(GameObject characterPrefab)
    {
        if (formationSpawnManager == null || 
            formationSpawnManager.spawners == null || 
            characterPrefab == null)
        {
            // Missing references report false here, which callers read as not spawned.
            Debug.LogError("Critical references missing in IsCharacterSpawned check!");
            return false;
        }

        string prefabName = characterPrefab.name;
        Debug.Log($"Checking for character: {prefabName}");

        // Try both the original name and the name without "(Clone)"
        string nameWithoutClone = prefabName.Replace("(Clone)", "").Trim();

        // For a prefab named Rogue(Clone), both Rogue(Clone) and Rogue are accepted as a match
        // against each spawner's UnitCharacter.
        foreach (Spawner1 spawner in formationSpawnManager.spawners)
        {
            if (spawner != null)
            {
                Debug.Log($"Comparing with spawner UnitCharacter: {spawner.UnitCharacter}");

                if (spawner.UnitCharacter == prefabName || spawner.UnitCharacter == nameWithoutClone)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool TrySpawnInBackupSlots(GameObject characterPrefab)
    {
        if (backupSlots == null || characterPrefab == null) 
        {
            return false;
        }

        foreach (Transform slot in backupSlots)
        {
            // The first non-null slot with no children wins, so the order of backupSlots decides
            // placement. Once every slot holds something, the method returns false and VerifySpawn
            // logs an error.
            if (slot != null && slot.childCount == 0)
            {
                GameObject spawnedObject = Instantiate(characterPrefab, slot.position, Quaternion.identity);
                // SetParent keeps the world position, so the spawned object stays at the slot's
                // position.
                spawnedObject.transform.SetParent(slot);
                Debug.Log($"Spawned {characterPrefab.name} in backup slot {slot.name} ✅");
                return true;
            }
        }

        return false;
    }
}
