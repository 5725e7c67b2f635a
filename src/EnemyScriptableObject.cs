/*
 * Defines an enemy data asset created from the Assets menu. It holds stats and spawn rules in
 * serialized fields, which are edited on the asset and read through public properties.
 * EnemySpawnSettings groups the extra spawn numbers that travel with each asset.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySpawnSettings
{
    /// <summary>
    /// These field defaults, 0 distance, valid tiles required and a 5 radius, apply to new assets
    /// and to instances made with new.
    /// </summary>
    [Tooltip("Minimum distance from player (if applicable)")]
    public float minPlayerDistance = 0f;
    
    [Tooltip("Whether to check for valid tiles")]
    public bool requireValidTile = true;
    
    [Tooltip("Custom spawn radius (if applicable)")]
    public float spawnRadius = 5f;
}

[CreateAssetMenu(fileName = "EnemyScriptableObject", menuName = "ScriptableObjects/Enemy")]
public class EnemyScriptableObject : ScriptableObject
{
    [SerializeField] private float moveSpeed;
    [SerializeField] private float maxHealth;
    [SerializeField] private float damage;
    [SerializeField] private int exp;
    [SerializeField] private string enemyName;
    [SerializeField] private int tier;

    [Header("Spawn Settings")]
    [SerializeField] private EnemySpawnBehavior spawnBehavior;
    [Tooltip("Only used for certain spawn behaviors")]
    [SerializeField] private EnemySpawnSettings spawnSettings;

    /// <summary>
    /// The private setters are not called in this class, so the values come only from what is saved
    /// on the asset.
    /// </summary>
    public float MoveSpeed { get => moveSpeed; private set => moveSpeed = value; }
    public float MaxHealth { get => maxHealth; private set => maxHealth = value; }
    public float Damage { get => damage; private set => damage = value; }
    public int Exp { get => exp; private set => exp = value; }
    public string EnemyName { get => enemyName; private set => enemyName = value; }
    public int Tier { get => tier; private set => tier = value; }
    public EnemySpawnBehavior SpawnBehavior => spawnBehavior;
    public EnemySpawnSettings SpawnSettings => spawnSettings;
}
