using UnityEngine;

/// <summary>
/// Grants an evolve when the checker has options; otherwise it forces a level-up. Either way the
/// orb is destroyed on pickup.
/// </summary>
public class EvolveOrb : MonoBehaviour
{
    private RogueEvolveChecker evolveChecker;

    void Awake()
    {
        // Look for the RogueEvolveChecker instance in the scene
        evolveChecker = FindObjectOfType<RogueEvolveChecker>();

        if (evolveChecker == null)
        {
            Debug.LogError("RogueEvolveChecker not found in the scene.");
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void Collect(GameObject player)
    {
        // Notify receivers on this orb that it was collected by the player
        SendMessage("OnEvolveOrbCollected", player, SendMessageOptions.DontRequireReceiver);

        // An empty validEvolves list, or no checker in the scene, falls through to the forced
        // level-up.
        if (evolveChecker != null && evolveChecker.validEvolves.Count > 0)
        {
            // If instance is valid, proceed
            if (evolveChecker != null)
            {
                evolveChecker.EvolveOrbGet();
            }
            else
            {
                Debug.LogWarning("RogueInitializeRandomizer instance is not available.");
            }

        }
        else
        {
            // Force level up in LevelingStat if evolveList isn't set up yet
                LevelingStat.Instance.TryForceLevelUp();
            // Assumes LevelingStat.Instance exists; if it is null this throws before Destroy, and
            // the orb stays in the scene.
            Debug.Log("Triggered LevelUp in LevelingStat.Instance.");
        }

        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Check if the object that collided is the player
        if (col.CompareTag("Player"))
        {
            // Call the Collect method
            Collect(col.gameObject);
        }
    }
}
