/*
 * Defines an asset type that holds a playable character's fixed data. This covers ids and names,
 * sprites and a HUD prefab for different screens, starting and secondary weapon prefabs with their
 * upgrade ids, base health and recovery, related weapon and passive ids, limit-break entries, and
 * optional win and lose images, quotes and voice clips. Each value is a private serialized field
 * set in the inspector and exposed through a property whose setter is private, so other code can
 * read it but not reassign it. Assets are made from the ScriptableObjects/Character create menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "CharacterScriptableObject", menuName = "ScriptableObjects/Character")]
public class CharacterScriptableObject : ScriptableObject
{
    // 必填
    [SerializeField]
    private string characterId; // 角色唯一标识符
    /// <summary>
    /// The inspector writes the backing fields directly; the private setters only allow assignment
    /// from inside this class.
    /// </summary>
    public string CharacterId { get => characterId; private set => characterId = value; }

    [SerializeField]
    private Sprite characterPixel; // 角色像素图标
    public Sprite CharacterPixel { get => characterPixel; private set => characterPixel = value; }

    [SerializeField]
    private GameObject characterPortraitHUD; // 角色半身HUD样式
    /// <summary>
    /// The HUD portrait is a GameObject prefab, whereas the other portraits are plain sprites.
    /// </summary>
    public GameObject CharacterPortraitHUD { get => characterPortraitHUD; private set => characterPortraitHUD = value; }

    [SerializeField]
    private Sprite characterPortraitUI; // 角色半身UI样式1，选择角色界面显示
    public Sprite CharacterPortraitUI { get => characterPortraitUI; private set => characterPortraitUI = value; }

    [SerializeField]
    private Sprite characterPortraitRogueBox; // 角色半身UI样式2，抉择界面显示
    public Sprite CharacterPortraitRogueBox { get => characterPortraitRogueBox; private set => characterPortraitRogueBox = value; }

    [SerializeField]
    private Sprite characterBreak;
    public Sprite CharacterBreak { get => characterBreak; private set => characterBreak = value; }

    [SerializeField]
    private string internalName;
    public string InternalName { get => internalName; private set => internalName = value; }

    [SerializeField]
    private string displayName;
    public string DisplayName { get => displayName; private set => displayName = value; }

    [SerializeField]
    private GameObject startingWeapon;
    /// <summary>
    /// The weapon prefab and its upgrade id are stored separately, and nothing in this class checks
    /// that they agree.
    /// </summary>
    public GameObject StartingWeapon { get => startingWeapon; private set => startingWeapon = value; }

    [SerializeField]
    private string startingUpgradeId; // 起始武器的升级ID，用于在升级时识别
    public string StartingUpgradeId { get => startingUpgradeId; private set => startingUpgradeId = value; }

    [SerializeField]
    private GameObject subWeapon1;
    /// <summary>
    /// Each secondary weapon is likewise a prefab plus a separate id string.
    /// </summary>
    public GameObject SubWeapon1 { get => subWeapon1; private set => subWeapon1 = value; }

    [SerializeField]
    private string subWeapon1ID;
    public string SubWeapon1ID { get => subWeapon1ID; private set => subWeapon1ID = value; }

    [SerializeField]
    private GameObject subWeapon2;
    public GameObject SubWeapon2 { get => subWeapon2; private set => subWeapon2 = value; }

    [SerializeField]
    private string subWeapon2ID;
    public string SubWeapon2ID { get => subWeapon2ID; private set => subWeapon2ID = value; }

    [SerializeField]
    private float maxHealth; // 角色初始生命值
    /// <summary>
    /// Plain floats with no range check, so zero or negative values pass through as written.
    /// </summary>
    public float MaxHealth { get => maxHealth; private set => maxHealth = value; }

    [SerializeField]
    private float recovery; // 角色生命恢复值
    public float Recovery { get => recovery; private set => recovery = value; }

    [SerializeField]
    private string associatedWeapon1; // 角色相关武器ID
    public string AssociatedWeapon1 { get => associatedWeapon1; private set => associatedWeapon1 = value; }

    [SerializeField]
    private string associatedWeapon2; // 角色相关武器ID
    public string AssociatedWeapon2 { get => associatedWeapon2; private set => associatedWeapon2 = value; }

    [SerializeField]
    private string associatedWeapon3; // 角色相关武器ID
    public string AssociatedWeapon3 { get => associatedWeapon3; private set => associatedWeapon3 = value; }

    [SerializeField]
    private string passiveSkill; // 角色被动技能ID
    public string PassiveSkill { get => passiveSkill; private set => passiveSkill = value; }


    [SerializeField]
    private List<LimitBreakEntry> limitBreak = new List<LimitBreakEntry>();
    /// <summary>
    /// Returns the stored list itself, so callers can add or change entries even though the
    /// property has no setter. The list starts empty rather than null.
    /// </summary>
    public List<LimitBreakEntry> LimitBreak => limitBreak;


    // 可选
    [SerializeField]
    private Sprite winImage; // 角色胜利相关图像
    /// <summary>
    /// Fields from here on are optional; a reference field left unset in the inspector is null.
    /// </summary>
    public Sprite WinImage { get => winImage; private set => winImage = value; }

    [SerializeField]
    private string winQuote; // 角色胜利台词
    public string WinQuote { get => winQuote; private set => winQuote = value; }

    [SerializeField]
    private Sprite loseImage; // 角色战败相关图像
    public Sprite LoseImage { get => loseImage; private set => loseImage = value; }
    
    [SerializeField]
    private string loseQuote; // 角色战败台词
    public string LoseQuote { get => loseQuote; private set => loseQuote = value; }

    [SerializeField]
    private AudioClip winVoice; // 角色胜利语音
    public AudioClip WinVoice { get => winVoice; private set => winVoice = value; }

    [SerializeField]
    private AudioClip loseVoice; // 角色战败语音
    public AudioClip LoseVoice { get => loseVoice; private set => loseVoice = value; }

    [SerializeField]
    private string passive; // 角色被动技能ID
    /// <summary>
    /// A separate field from PassiveSkill, with its own property.
    /// </summary>
    public string Passive { get => passive; private set => passive = value; }    
}
