/*
 * Destroys tagged enemies and enemy projectiles that lie inside the main camera's view. It repeats
 * the sweep several times with a pause between sweeps, so objects that appear during or survive a
 * sweep are still caught.
 */
using System.Collections;
using UnityEngine;

public class EnemyScreenCleaner : MonoBehaviour
{
    [SerializeField] private string[] enemyTags = { "GroundEnemy", "AirEnemy", "EnemyBullet", "EnemyAttack" };

    [Header("Cleanup Settings")]
    [SerializeField] private int numberOfPasses = 3;
    [SerializeField] private float delayBetweenPasses = 0.1f; 

    private Camera mainCamera;

    private void Awake()
    {
        // The camera is cached once here, and every later pass projects positions through it.
        mainCamera = Camera.main;
    }

    public void ClearEnemiesInView()
    {
        StartCoroutine(MultiPassClear());
    }

    private IEnumerator MultiPassClear()
    {
        int totalDestroyCount = 0;

        for (int pass = 0; pass < numberOfPasses; pass++)
        {
            int currentPassCount = ExecuteCleanupPass();
            totalDestroyCount += currentPassCount;

            Debug.Log($"🧹 Pass {pass + 1}/{numberOfPasses}: Cleared {currentPassCount} enemies");

            // The loop stops once a pass after the first clears nothing; a first pass that finds
            // zero still runs a second. With three passes and counts of 5 then 0, the loop ends
            // after pass two with a total of 5.
            if (currentPassCount == 0 && pass > 0)
            {
                Debug.Log("✨ No more enemies found, stopping cleanup early");
                break;
            }

            yield return new WaitForSeconds(delayBetweenPasses);
        }

        Debug.Log($"🎯 Cleanup Complete: Removed {totalDestroyCount} enemies in total");
    }

    private int ExecuteCleanupPass()
    {
        int destroyedInPass = 0;

        foreach (string tag in enemyTags)
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag(tag);

            foreach (GameObject enemy in enemies)
            {
                if (enemy == null) continue;

                Vector3 screenPos = mainCamera.WorldToViewportPoint(enemy.transform.position);

                // Viewport x and y between 0 and 1 mean the position is inside the frame. The z >
                // 0 test keeps objects behind the camera from matching.
                if (screenPos.x >= 0f && screenPos.x <= 1f && 
                    screenPos.y >= 0f && screenPos.y <= 1f && 
                    screenPos.z > 0f)
                {
                    DespawnVFXManager.SpawnVFX(enemy);
                    Destroy(enemy);
                    destroyedInPass++;
                }
            }
        }

        return destroyedInPass;
    }
}
