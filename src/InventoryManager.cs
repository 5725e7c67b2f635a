/*
 * Keeps parallel per-slot records of equipped weapons and passive items: the add methods store the
 * item at an index and copy its level, name and owner from its data into arrays at that same
 * index, and GetWeaponsByOwnerName reads those owner entries back to pick matching weapons. The
 * constructor capacities create no elements, so the lists must be filled, for example in the
 * Inspector, before slots are assigned by index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

public class InventoryManager : MonoBehaviour
{
    public int weaponIndex;
    public int passiveItemIndex;

    [Header("Weapon")]
    public List<WeaponController> weaponSlots = new List<WeaponController>(9);
    public int[] weaponLevels = new int[18];
    public string[] weaponName = new string[18];
    public string[] weaponOwner = new string[18];
    public List<Image> weaponUISlots = new List<Image>(18);
    public List<Image> weaponPauseSlots = new List<Image>(18);
    public List<TextMeshProUGUI> weaponLevelTexts = new List<TextMeshProUGUI>(18);

    [Header("Passive")]
    public List<PassiveItem> passiveItemSlots = new List<PassiveItem>(6);
    public int[] passiveItemLevels = new int[6];
    public List<Image> passiveItemUISlots = new List<Image>(6);
    public List<Image> passiveItemPauseSlots = new List<Image>(6);
    public List<TextMeshProUGUI> passiveLevelTexts = new List<TextMeshProUGUI>(6);

    public void AddWeapon(int slotIndex, WeaponController weapon)
    {
        weaponSlots[slotIndex] = weapon;
        // Use the weapon data's WeaponLevel
        weaponLevels[slotIndex] = weapon.weaponData.WeaponLevel;
        weaponName[slotIndex] = weapon.weaponData.WeaponName;
        weaponOwner[slotIndex] = weapon.weaponData.OwnerName;
    }

    public void AddPassiveItem(int slotIndex, PassiveItem passiveItem)
    {
        passiveItemSlots[slotIndex] = passiveItem;
        // Use the new Level property
        passiveItemLevels[slotIndex] = passiveItem.passiveItemData.Level;
    }

    public List<WeaponController> GetWeaponsByOwnerName(string ownerName)
    {
        List<WeaponController> result = new List<WeaponController>();

        for (int i = 0; i < weaponOwner.Length; i++)
        {
            if (weaponOwner[i] == ownerName)
            {
                result.Add(weaponSlots[i]);
            }
        }

        return result;
    }   
}
