/// <summary>
/// Explosion spawned by FireBombBehaviour; all damage handling comes from MeleeWeaponBehaviour.
/// </summary>
public class FireBombExplosionBehaviour : MeleeWeaponBehaviour
{
    // Inherits all damage logic from MeleeWeaponBehaviour
    // No additional logic needed for static explosion damage
}
