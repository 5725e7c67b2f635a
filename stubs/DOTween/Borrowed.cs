// Borrowed members of types other stand-in folders own (this project's own stand-ins, not Unity's
// code), the ones the tween shortcuts move; at merge the owner's members win and these go.
namespace UnityEngine
{
    public partial class CanvasGroup
    {
        public float alpha { get; set; } = 1f; // borrowed: owned by issue 3
    }

    public partial class RectTransform
    {
        public Vector2 anchoredPosition { get; set; } // borrowed: owned by issue 3
    }
}

namespace UnityEngine.UI
{
    public abstract partial class Graphic
    {
        public virtual Color color { get; set; } = Color.white; // borrowed: owned by issue 3
    }
}
