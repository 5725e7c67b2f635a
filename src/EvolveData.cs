/*
 * Defines editor-creatable evolve data: a serializable per-level description pair, and a
 * RogueEvolve asset that adds a controller prefab, an old icon and text fields to RogueItemBase.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EvolveDetail
{
    public int levelId; // 1, 2, 3 for description1 and description2
    public string description1;
    public string description2;
}

[CreateAssetMenu(fileName = "EvolveData", menuName = "New Rogue Item/Evolve", order = 2)]
public class RogueEvolve : RogueItemBase
{
    public GameObject weaponControllerE;
    public Sprite OldWeaponIcon;
    public string Description1;
    public string Description2;
    public string newEvolveGag;
}
