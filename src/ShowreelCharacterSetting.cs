/*
 * Serializable record linking a character id to its portrait and display name.
 */
using UnityEngine;

[System.Serializable]
public class ShowreelCharacterSetting
{
    public string characterID;
    public Sprite portrait;
    public string displayName;
}
