using UnityEngine;

public class HealthPotion : Pickup
{
    public int healthToRestore;

    public override void Collect(GameObject player)
    {
        // This heals the UnitsStats taken from the player
        // argument.
        player.GetComponent<UnitsStats>().RestoreHealth(healthToRestore);
    }
}
