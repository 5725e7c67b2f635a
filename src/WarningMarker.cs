/*
 * Abstract base giving warning markers show, hide and collision-box hooks.
 */
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

// Base Class
public abstract class WarningMarker : MonoBehaviour
{
    public abstract void ShowMarker();
    public abstract void HideMarker();
    public abstract void CreateCollisionBox();
}
