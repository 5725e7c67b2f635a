using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rolls an item drop when this object is destroyed.
/// </summary>
public class DropRateManager : MonoBehaviour
{
    [System.Serializable]
    public class Drops
    {
        public string name;
        public GameObject itemPrefab;
        public float dropRate;
    }

    public List<Drops> drops;
    private static bool isQuitting = false;

    private void Awake()
    {
        isQuitting = false;
    }

    /// <summary>
    /// The static flag stops OnDestroy from spawning drops while the scene is torn down on quit.
    /// </summary>
    void OnApplicationQuit()
    {
        isQuitting = true;
    }

    private void OnDestroy()
    {
        // Only spawn DropRate when the game is running and the object has been destroyed, and it is not going to be spawned when game over
        if (!isQuitting && gameObject.scene.isLoaded && !CombatManager.instance.isGameOver)
        {
            // The roll is one number from 0 to 100. Every entry whose dropRate is at least that
            // number qualifies, so a rate of 100 always qualifies. With rates 10 and 50, a roll of
            // 30 allows only the 50 entry.
            float randomNumber = Random.Range(0f, 100f);

            List<Drops> possibleDrops = new List<Drops>();
            foreach (Drops rate in drops)
            {
                if (randomNumber <= rate.dropRate)
                {
                    possibleDrops.Add(rate);
                }
            }

            if (possibleDrops.Count > 0)
            {
                // One drop is chosen uniformly among the qualifying entries, not weighted by their
                // rates.
                Drops drops = possibleDrops[Random.Range(0, possibleDrops.Count)];
                Instantiate(drops.itemPrefab, transform.position, Quaternion.identity);
            }                   
        }
    }
}
