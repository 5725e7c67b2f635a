using UnityEngine;

// Add this component to each plate prefab in Unity:
// 1. Select the plate prefab
// 2. Add Component -> PlateController
// 3. Make sure it has a Collider2D component
// 4. The component will handle the plate's behavior independently
[RequireComponent(typeof(Collider2D))]
public class PlateController : MonoBehaviour
{
    private SequentialPuzzleManager puzzleManager;
    private bool isActive;
    private Collider2D plateCollider;

    /// <summary>
    /// Must run before SetActive or any trigger, since both use the manager and collider cached
    /// here.
    /// </summary>
    public void Initialize(SequentialPuzzleManager manager)
    {
        puzzleManager = manager;
        plateCollider = GetComponent<Collider2D>();
    }

    public void SetActive(bool active)
    {
        isActive = active;
        // Turning the collider off as well means an inactive plate raises no trigger events at
        // all.
        plateCollider.enabled = active;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Steps are ignored while the manager is in its pause between steps, even if this plate's
        // collider is still on.
        if (!isActive || puzzleManager.ArePlatesDisabled()) return;
        
        if (other.CompareTag("Player"))
        {
            puzzleManager.OnPlateStepped(gameObject);
        }
    }
}
