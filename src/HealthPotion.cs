using UnityEngine;

public class HealthPotion : MonoBehaviour, ICollectible
{
    public int healthToRestore;

    public void Collect(GameObject player)
    {
        // This heals the first UnitsStats found in the scene, not one taken from the player
        // argument.
        FindObjectOfType<UnitsStats>().RestoreHealth(healthToRestore);
    }
}
