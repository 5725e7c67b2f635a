/*
 * Singleton that adjusts a proposed spawn position according to the spawn behaviour stored on the
 * enemy prefab. GetSpawnPosition loads the prefab by name from Resources, reads its EnemyStats
 * data, and either keeps originalPosition or, for OnScreen enemies, searches the visible area,
 * checking each point with SpawnManager.ValidateSpawnPosition.
 */
using UnityEngine;
using System;

public class SpawnOverrideManager : MonoBehaviour
{
    public static SpawnOverrideManager Instance { get; private set; }
    
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    public Vector3? GetSpawnPosition(string enemyType, Vector3? originalPosition)
    {
        // enemyType is used as the Resources path; a missing prefab, EnemyStats component or data
        // leaves originalPosition unchanged.
        GameObject enemyPrefab = Resources.Load<GameObject>(enemyType);
        if (enemyPrefab == null)
        {
            Debug.LogWarning($"⚠️ Could not load enemy prefab for type: {enemyType}");
            return originalPosition;
        }

        EnemyStats stats = enemyPrefab.GetComponent<EnemyStats>();
        if (stats == null || stats.enemyData == null) return originalPosition;

        return stats.enemyData.SpawnBehavior switch
        {
            EnemySpawnBehavior.Wander => originalPosition,
            EnemySpawnBehavior.OnScreen => CalculateOnScreenPosition(enemyType),
            _ => originalPosition
        };
    }
    
    private Vector3? CalculateOnScreenPosition(string enemyType)
    {
        Camera mainCamera = Camera.main;
        if (mainCamera == null) return null;
        
        float edgeOffset = 1f;
        
        // Up to 30 random points inside the view, inset edgeOffset from each side: a 10 by 17.78
        // view gives x within ±7.89 and y within ±4 of the camera. Returns null if none pass;
        // SpawnManager.Instance must exist.
        for (int i = 0; i < 30; i++)
        {
            float cameraHeight = 2f * mainCamera.orthographicSize;
            float cameraWidth = cameraHeight * mainCamera.aspect;
            Vector3 cameraPos = mainCamera.transform.position;
            
            Vector3 testPos = new Vector3(
                cameraPos.x + UnityEngine.Random.Range(-cameraWidth/2 + edgeOffset, cameraWidth/2 - edgeOffset),
                cameraPos.y + UnityEngine.Random.Range(-cameraHeight/2 + edgeOffset, cameraHeight/2 - edgeOffset),
                -1f
            );
            
            if (SpawnManager.Instance.ValidateSpawnPosition(testPos, enemyType))
            {
                return testPos;
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Rejects points outside the 0 to 1 viewport range, points failing the tile check when
    /// requireValidTile is set (with the enemy's tag as type), and points closer than
    /// minPlayerDistance to the player in 2D; anything else passes.
    /// </summary>
    private bool IsValidSpawnPosition(Vector3 position, GameObject enemy)
    {
        EnemyStats stats = enemy.GetComponent<EnemyStats>();
        
        // Check screen bounds
        Camera mainCamera = Camera.main;
        if (mainCamera != null)
        {
            Vector3 viewportPoint = mainCamera.WorldToViewportPoint(position);
            if (viewportPoint.x < 0 || viewportPoint.x > 1 || viewportPoint.y < 0 || viewportPoint.y > 1)
            {
                return false;
            }
        }
        
        // Check tile validity if required
        if (stats?.enemyData?.SpawnSettings?.requireValidTile == true)
        {
            if (SpawnManager.Instance?.ValidateSpawnPosition(position, enemy.tag) == false)
            {
                return false;
            }
        }
        
        // Check distance from player
        float minDistance = stats?.enemyData?.SpawnSettings?.minPlayerDistance ?? 0f;
        if (minDistance > 0)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null && Vector2.Distance(position, player.transform.position) < minDistance)
            {
                return false;
            }
        }

        return true;
    }
}
