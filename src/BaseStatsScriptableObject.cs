/*
 * A ScriptableObject asset that holds fifteen serialized float stat values. Designers edit them in
 * the Inspector through the private SerializeField fields. Other code reads them through
 * properties with private setters, so nothing outside the class can change an asset's values
 * through them.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Localization;

/// <summary>
/// The attribute adds an entry under ScriptableObjects/BaseStats in the editor's create-asset menu,
/// and new assets get this default file name.
/// </summary>
[CreateAssetMenu(fileName = "BaseStatsScriptableObject", menuName = "ScriptableObjects/BaseStats")]
public class BaseStatsScriptableObject : ScriptableObject
{
    [SerializeField] private float moveSpeed;
    [SerializeField] private float might;
    [SerializeField] private float projectileSpeed;
    [SerializeField] private float magnet;
    [SerializeField] private float healPower;
    [SerializeField] private float healSpeed;
    [SerializeField] private float cooldown;
    [SerializeField] private float yieldBonus;
    [SerializeField] private float critChance;
    [SerializeField] private float critDamage;
    [SerializeField] private float effectDuration;
    [SerializeField] private float attackSize;
    [SerializeField] private float damageMitigation;
    [SerializeField] private float healthBonus;
    [SerializeField] private float evade;
    
    /// <summary>
    /// The private setters are not called anywhere in this class, so values come only from what is
    /// serialized in the asset.
    /// </summary>
    public float MoveSpeed { get => moveSpeed; private set => moveSpeed = value; }
    public float Might { get => might; private set => might = value; }
    public float ProjectileSpeed { get => projectileSpeed; private set => projectileSpeed = value; }
    public float Magnet { get => magnet; private set => magnet = value; }
    public float HealPower { get => healPower; private set => healPower = value; }
    public float HealSpeed { get => healSpeed; private set => healSpeed = value; }
    public float Cooldown { get => cooldown; private set => cooldown = value; }
    public float YieldBonus { get => yieldBonus; private set => yieldBonus = value; }
    public float CritChance { get => critChance; private set => critChance = value; }
    public float CritDamage { get => critDamage; private set => critDamage = value; }
    public float EffectDuration { get => effectDuration; private set => effectDuration = value; }
    public float AttackSize { get => attackSize; private set => attackSize = value; }
    public float DamageMitigation { get => damageMitigation; private set => damageMitigation = value; }
    public float HealthBonus { get => healthBonus; private set => healthBonus = value; }
    public float Evade { get => evade; private set => evade = value; }
}
