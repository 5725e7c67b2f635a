// This project's own stand-in for what the game names of Unity's render pipeline types (not Unity's
// code): plain, nothing is drawn. See README.
namespace UnityEngine.Rendering
{
    public enum BlendMode { SrcAlpha = 5, OneMinusSrcAlpha = 10 }
}
