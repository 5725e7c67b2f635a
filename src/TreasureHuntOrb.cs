using UnityEngine;

/// <summary>
/// Reports collection to TreasureHuntController. Use on the Evolve Orb that the player must collect for marks/achievements.
/// Assign the same TreasureHuntController instance to every orb that should count.
/// </summary>
[RequireComponent(typeof(EvolveOrb))]
public class TreasureHuntOrb : MonoBehaviour
{
    [Header("Controller")]
    [Tooltip("Controller that tracks collected orbs. If null, will try to find one in the scene.")]
    [SerializeField] private TreasureHuntController controller;

    private void Start()
    {
        // Falls back to the first controller found in the scene.
        if (controller == null)
            controller = FindObjectOfType<TreasureHuntController>();

        if (controller == null)
            Debug.LogWarning($"TreasureHuntOrb on {gameObject.name}: No TreasureHuntController found. Assign one or add a controller to the scene.", this);
    }

    /// <summary>
    /// Each call adds one to the count. Nothing here stops the same orb from counting twice.
    /// </summary>
    private void OnEvolveOrbCollected(GameObject player)
    {
        if (controller != null)
            controller.OnOrbCollected(this);
    }
}
