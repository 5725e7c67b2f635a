using UnityEngine;

/// <summary>
/// Asset for a limit break; orginalName must match the name of a unit object under a formation
/// position.
/// </summary>
[CreateAssetMenu(fileName = "LBData", menuName = "New Rogue Item/LB", order = 2)]
public class RogueLB : RogueItemBase
{
    /// <summary>
    /// Kept private and read only through GetLBVoice.
    /// </summary>
    [SerializeField] private AudioClip LBVoice; // Private field with [SerializeField] attribute
    public string orginalName;
    public GameObject LBCharPrefab;
    public Sprite LBSuperPortrait;
    public string lbDialogue;
    public string lbDescription;

    // Method to get LBVoice clip
    public AudioClip GetLBVoice()
    {
        return LBVoice;
    }
}
