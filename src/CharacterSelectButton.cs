using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Links a select button to its character so it can be found by upgradeId.
/// </summary>
public class CharacterSelectButton : MonoBehaviour
{
    [Tooltip("The character this button selects. Assign the same RogueCharacter used in the button's onClick.")]
    [SerializeField]
    private RogueCharacter character;

    /// <summary>
    /// The character bound to this button. Used by StageUnavailableCharacterHandler to disable by upgradeId.
    /// </summary>
    public RogueCharacter Character => character;
}
