// This project's own stand-in for what the game names of Unity's render pipeline types (not Unity's
// code): plain, nothing is drawn. See README.
namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10 }
}

namespace UnityEngine
{
    /// <summary>A light's anchor component: the game only imports its members' names.</summary>
    public partial class LightAnchor : Behaviour { }
}
