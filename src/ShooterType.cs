/*
 * A serializable spawn entry that pairs a shooter prefab and spawn effect with a count, an
 * interval and a runtime next-spawn time.
 */
using UnityEngine;

[System.Serializable]
public class ShooterType
{
    public string name;
    public GameObject shooterPrefab;
    public GameObject spawnVFXPrefab;
    
    [HideInInspector]
    public float nextSpawnTime;
    
    // Add wave specific settings
    public int spawnCount = 1;
    public float waveInterval = 5f;
}
