/*
 * Data asset for one stage entry: sprites, the localization keys StagePanel looks up in the
 * "Stage" table, difficulty, dialogue and destination scene.
 */
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
[CreateAssetMenu(fileName = "New Stage Selection", menuName = "Stage Selection")]
public class StageSelection : ScriptableObject
{
    public Sprite buttonImage;
    public string stageText;
    public Sprite additionalImage;
    public Sprite additionalImageAfterClear;

    [TextArea(3, 10)]
    public string stageDescription;
    public string stageObjective;

    public string preStageDialogue;
    public string destinationScene;

    [Tooltip("When true, if the stage starts without pre-stage dialogue (none set or already seen), skip character selection and go straight to the destination scene.")]
    public bool skipCharacterSelection = false;

    [Header("Stage Configuration")]
    public string mapSize;
    /// <summary>
    /// Number of difficulty stars StagePanel shows.
    /// </summary>
    public int difficulties;

    [Header("Availability")]
    public string unavailableCharacter;
}
