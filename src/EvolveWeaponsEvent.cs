using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// Defines a character ID and their 3 evolved weapon controller prefabs for weapon slots 1, 2, 3.
/// </summary>
[Serializable]
public class EvolveWeaponEntry
{
    /// <summary>
    /// Must equal CharacterData.CharacterId exactly. Matching is ordinal and case-sensitive through
    /// a Dictionary.
    /// </summary>
    [Tooltip("Character ID from the CharacterScriptableObject (must match exactly).")]
    public string characterId;

    [Tooltip("Evolved weapon controller prefab for this character's first weapon slot.")]
    public GameObject evolvedWeapon1;

    [Tooltip("Evolved weapon controller prefab for this character's second weapon slot.")]
    public GameObject evolvedWeapon2;

    [Tooltip("Evolved weapon controller prefab for this character's third weapon slot.")]
    public GameObject evolvedWeapon3;
}

/// <summary>
/// Runtime event: destroys the player's current weapons and replaces them with evolved weapon
/// controllers for matched players; players not in the list get their original weapons restored.
/// </summary>
public class EvolveWeaponsEvent : MonoBehaviour
{
    [Tooltip("List of character IDs and their evolved weapon controller prefabs (1–3 per character).")]
    public List<EvolveWeaponEntry> characterEvolvedWeapons = new List<EvolveWeaponEntry>();

    /// <summary>
    /// Call this from your Timeline/event: destroy all current weapons and replace with evolved ones for matched player units only.
    /// </summary>
    public void ReplaceAllWithEvolved()
    {
        if (characterEvolvedWeapons == null || characterEvolvedWeapons.Count == 0)
        {
            Debug.LogWarning("[EvolveWeaponsEvent] No character evolved weapon entries assigned.");
            return;
        }

        // Build dictionary: characterId -> list of valid evolved weapon prefabs (1, 2, or 3)
        var characterToEvolvedList = new Dictionary<string, List<GameObject>>();
        // If characterId is repeated, the later entry replaces the earlier one in the dictionary.
        foreach (var entry in characterEvolvedWeapons)
        {
            if (string.IsNullOrEmpty(entry.characterId)) continue;
            var list = new List<GameObject>();
            if (entry.evolvedWeapon1 != null) list.Add(entry.evolvedWeapon1);
            if (entry.evolvedWeapon2 != null) list.Add(entry.evolvedWeapon2);
            if (entry.evolvedWeapon3 != null) list.Add(entry.evolvedWeapon3);
            // Null slots are skipped, so a character can evolve into one, two or three weapons.
            if (list.Count == 0) continue;
            foreach (var prefab in list)
            {
                if (prefab.GetComponent<WeaponController>() == null)
                {
                    Debug.LogError($"[EvolveWeaponsEvent] Evolved prefab '{prefab.name}' for character '{entry.characterId}' has no WeaponController.");
                    // A single bad prefab aborts the whole event before anything is destroyed, so
                    // the player keeps the current weapons.
                    return;
                }
            }
            characterToEvolvedList[entry.characterId] = list;
        }

        if (characterToEvolvedList.Count == 0)
        {
            Debug.LogWarning("[EvolveWeaponsEvent] No valid character entries (need non-empty characterId and at least one evolved prefab).");
            return;
        }

        // This finds every UnitsStats in the scene, not only player ones.
        UnitsStats[] playerUnits = Object.FindObjectsByType<UnitsStats>(FindObjectsSortMode.InstanceID);
        if (playerUnits == null || playerUnits.Length == 0)
        {
            Debug.LogWarning("[EvolveWeaponsEvent] No UnitsStats (player units) found in scene.");
            return;
        }

        // Sort by sibling index for deterministic order
        Array.Sort(playerUnits, (a, b) =>
        {
            int cmp = a.transform.GetSiblingIndex().CompareTo(b.transform.GetSiblingIndex());
            return cmp != 0 ? cmp : a.GetInstanceID().CompareTo(b.GetInstanceID());
        });

        // The first unit after sorting decides which InventoryManager is reset. Units under a
        // different parent still get new weapons.
        InventoryManager inventory = playerUnits[0].transform.GetComponentInParent<InventoryManager>();
        if (inventory == null)
        {
            Debug.LogError("[EvolveWeaponsEvent] No InventoryManager found in parent hierarchy of player units.");
            return;
        }

        // Slots are cleared instead of removed so the slot count stays the same for the spawns
        // that follow.
        for (int i = 0; i < inventory.weaponSlots.Count; i++)
        {
            inventory.weaponSlots[i] = null;
        }

        // Destroy all current weapon GameObjects (children of player units that have WeaponController)
        for (int i = 0; i < playerUnits.Length; i++)
        {
            UnitsStats unit = playerUnits[i];
            // Iterates backwards because Destroy is deferred. The children still exist this frame,
            // so the old weapons coexist with the new ones until the end of the frame.
            for (int j = unit.transform.childCount - 1; j >= 0; j--)
            {
                Transform child = unit.transform.GetChild(j);
                if (child.GetComponent<WeaponController>() != null)
                    Destroy(child.gameObject);
            }
        }

        // The weapon index is reset so the spawns below fill slots from the start.
        inventory.weaponIndex = 0;

        // Get current sub-weapon power from PlayerDataHolder for evolved path
        int playerSubWeaponPower = 0;
        if (PlayerDataHolder.Instance != null)
            playerSubWeaponPower = PlayerDataHolder.Instance.GetShopItem("ShopPrepare");

        int replacedCount = 0;
        for (int i = 0; i < playerUnits.Length; i++)
        {
            UnitsStats unit = playerUnits[i];
            // Units without character data get no weapons at all after the wipe above.
            if (unit.characterData == null) continue;
            string characterId = unit.characterData.CharacterId;

            if (characterToEvolvedList.TryGetValue(characterId, out List<GameObject> evolvedList))
            {
                // Evolve: spawn all evolved prefabs this character has
                for (int j = 0; j < evolvedList.Count; j++)
                    unit.SpawnWeapon(evolvedList[j]);
                replacedCount++;
            }
            else
            {
                // Restore original: StartingWeapon always; sub-weapons only if power in shop (ShopPrepare) > 0
                if (unit.characterData.StartingWeapon != null)
                    unit.SpawnWeapon(unit.characterData.StartingWeapon);
                if (playerSubWeaponPower > 0)
                {
                    if (unit.characterData.SubWeapon1 != null)
                        unit.SpawnWeapon(unit.characterData.SubWeapon1);
                    if (unit.characterData.SubWeapon2 != null)
                        unit.SpawnWeapon(unit.characterData.SubWeapon2);
                }
            }
        }

        Debug.Log($"[EvolveWeaponsEvent] Replaced weapons for {replacedCount} matching player unit(s); restored originals for the rest.");
    }
}
