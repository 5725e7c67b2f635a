/*
 * A character asset made from the editor's asset menu, extending RogueItemBase with a description,
 * starter weapon icon and texts, a prefab, three associated weapon strings, passive texts and a
 * selection voice.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "RogueCharacterData", menuName = "New Rogue Item/Character", order = 2)]
public class RogueCharacter : RogueItemBase
{
    public string characterDescription;
    public Sprite starterWeapon;
    public string starterWeaponName;
    public string starterWeaponDescription1;
    public string starterWeaponDescription2;
    public GameObject characterPrefab;

    public string associatedWeapon1;
    public string associatedWeapon2;
    public string associatedWeapon3;

    public string passiveName;
    public string passiveDescription;
    public AudioClip SelectVoice;
}
