using UnityEngine;

public class HealthPotion : Pickup
{
    public int healthToRestore;

    public override void Collect(GameObject player)
    {
        // This heals the first UnitsStats found in the scene, not one taken from the player
        // argument.
        FindObjectOfType<UnitsStats>().RestoreHealth(healthToRestore);
    }
}
