using UnityEngine;

public class EnemyBulletDestroyer : MonoBehaviour
{
    public void DestroyAllEnemyBullets()
    {
        // Find all GameObjects with the "EnemyBullet" tag
        GameObject[] enemyBullets = GameObject.FindGameObjectsWithTag("EnemyBullet");

        int count = enemyBullets.Length;

        // Destroy each found GameObject
        foreach (GameObject bullet in enemyBullets)
        {
            Destroy(bullet);
        }

        // Log the number of enemy bullets for debugging
        Debug.Log($"🧹 Destroyed {count} enemy bullets!");
    }
}
