/*
 * Defines a data asset for one final-stage character, holding a string key, three prefabs, two
 * dialogue strings, pick music and two music loop strings. Values are set in the inspector on the
 * serialized private fields and read through properties.
 */
using UnityEngine;

/// <summary>
/// Adds a Create menu entry so these assets can be made from the Project window.
/// </summary>
[CreateAssetMenu(fileName = "FinalStageCharacterScriptableObject", menuName = "ScriptableObjects/FinalStageCharacter")]
public class FinalStageCharacterScriptableObject : ScriptableObject
{
    [SerializeField] private string key;
    [SerializeField] private GameObject characterPrefab;
    [SerializeField] private GameObject nonFormationPrefab;
    [SerializeField] private GameObject cutscenePrefab;
    [SerializeField] private string firstPickDialogue;
    [SerializeField] private string latterPickDialogue;
    [SerializeField] private AudioClip firstPickMusic;
    [SerializeField] private string musicLoopBegin;
    [SerializeField] private string musicLoopEnd;



    /// <summary>
    /// The setters are private, so other classes can only read. Each value comes from the
    /// serialized field stored in the asset.
    /// </summary>
    public string Key { get => key; private set => key = value; }
    public GameObject CharacterPrefab { get => characterPrefab; private set => characterPrefab = value; }
    public GameObject NonFormationPrefab { get => nonFormationPrefab; private set => nonFormationPrefab = value; }
    public GameObject CutscenePrefab { get => cutscenePrefab; private set => cutscenePrefab = value; }
    public string FirstPickDialogue { get => firstPickDialogue; private set => firstPickDialogue = value; }
    public string LatterPickDialogue { get => latterPickDialogue; private set => latterPickDialogue = value; }
    public AudioClip FirstPickMusic { get => firstPickMusic; private set => firstPickMusic = value; }
    public string MusicLoopBegin { get => musicLoopBegin; private set => musicLoopBegin = value; }
    public string MusicLoopEnd { get => musicLoopEnd; private set => musicLoopEnd = value; }
}
