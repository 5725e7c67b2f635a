/*
 * Stores a weapon's configuration as an asset made from the editor's asset menu: identifiers and
 * names, two prefab references, numeric combat values, knockback behavior, status effects, level
 * value, evolve and next-level prefabs, icons, a portrait and two sounds. Every value lives in a
 * private serialized field filled in the inspector and is read through a matching property.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "WeaponScriptableObject", menuName = "ScriptableObjects/Weapon")]
public class WeaponScriptableObject : ScriptableObject
{
    /// <summary>
    /// Each field follows this pattern: the serialized private field is what the asset stores, and
    /// the property's private setter leaves it read-only to other classes.
    /// </summary>
    [SerializeField]
    private string weaponId;
    public string WeaponId { get => weaponId; private set => weaponId = value; }

    [SerializeField]
    private string weaponName;
    public string WeaponName { get => weaponName; private set => weaponName = value; }

    [SerializeField]
    private string weaponDisplayName;
    public string WeaponDisplayName { get => weaponDisplayName; private set => weaponDisplayName = value; }

    [SerializeField]
    private string weaponOldDisplayName;
    public string WeaponOldDisplayName { get => weaponOldDisplayName; private set => weaponOldDisplayName = value; }

    [SerializeField]
    private string ownerName;
    public string OwnerName { get => ownerName; private set => ownerName = value; }

    [SerializeField]
    private GameObject prefab;
    public GameObject Prefab { get => prefab; private set => prefab = value; }

    [SerializeField]
    private GameObject prefab2;
    public GameObject Prefab2 { get => prefab2; private set => prefab2 = value; }

    [SerializeField]
    private float range;
    public float Range { get => range; private set => range = value; }

    [SerializeField]
    private float damage;
    public float Damage { get => damage; private set => damage = value; }

    [SerializeField]
    private float speed;
    public float Speed { get => speed; private set => speed = value; }

    [SerializeField]
    private int amount;
    public int Amount { get => amount; private set => amount = value; }

    [SerializeField]
    private float fireDelay;
    public float FireDelay { get => fireDelay; private set => fireDelay = value; }

    [SerializeField]
    private float cooldownDuration;
    public float CooldownDuration { get => cooldownDuration; private set => cooldownDuration = value; }

    [SerializeField]
    private int pierce;
    public int Pierce { get => pierce; private set => pierce = value; }

    [SerializeField]
    private int knockBack;
    public int KnockBack { get => knockBack; private set => knockBack = value; }

    [SerializeField]
    private KnockbackBehavior knockbackBehavior;
    /// <summary>
    /// The only property with a public setter; assigning through it changes the shared asset, so
    /// every reference to this asset sees the new behavior, and in the editor the change can
    /// persist in the asset.
    /// </summary>
    public KnockbackBehavior KnockbackBehavior { get => knockbackBehavior; set => knockbackBehavior = value; }

    /// <summary>
    /// The initializer gives new assets an empty list instead of null. The private setter only
    /// blocks replacing the list; callers can still add or remove effects through the getter,
    /// changing the shared asset.
    /// </summary>
    [SerializeField]
    private List<StatusEffect> statusEffect = new List<StatusEffect>(); // Initialize to empty list
    public List<StatusEffect> StatusEffect { get => statusEffect; private set => statusEffect = value; }

    /// <summary>
    /// Stored as authored; nothing here checks it against nextLevelPrefab or evolvePrefab.
    /// </summary>
    [SerializeField]
    private int weaponLevel;
    public int WeaponLevel { get => weaponLevel; private set => weaponLevel = value; }

    [SerializeField]
    private GameObject evolvePrefab;
    public GameObject EvolvePrefab { get => evolvePrefab; private set => evolvePrefab = value; }

    [SerializeField]
    private string evolveWeaponName;
    public string EvolveWeaponName { get => evolveWeaponName; private set => evolveWeaponName = value; }

    [SerializeField]
    private GameObject nextLevelPrefab;
    public GameObject NextLevelPrefab { get => nextLevelPrefab; private set => nextLevelPrefab = value; }

    [SerializeField]
    private Sprite icon;
    public Sprite Icon { get => icon; private set => icon = value; }

    [SerializeField]
    private Sprite evolveIcon;
    public Sprite EvolveIcon { get => evolveIcon; private set => evolveIcon = value; }

    [SerializeField]
    private Sprite ownerPortrait;
    public Sprite OwnerPortrait { get => ownerPortrait; private set => ownerPortrait = value; }

    [SerializeField]
    private AudioClip weaponSound;
    public AudioClip WeaponSound { get => weaponSound; private set => weaponSound = value; }

    [SerializeField]
    private AudioClip onHitSound;
    public AudioClip OnHitSound { get => onHitSound; private set => onHitSound = value; }
}
