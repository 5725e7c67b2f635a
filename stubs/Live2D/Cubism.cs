// This project's own stand-in for the Live2D Cubism SDK's components (not that SDK's code): plain, as
// only the renderer would act on them; they keep the values set on them. Nothing is drawn. See README.
using UnityEngine;

namespace Live2D.Cubism.Core
{
    public partial class CubismModel : MonoBehaviour
    {
        /// <summary>Updates the model's drawables now: nothing to compute without the SDK's core.</summary>
        public void ForceUpdateNow() { }
    }
}

namespace Live2D.Cubism.Framework.Physics
{
    public partial class CubismPhysicsController : MonoBehaviour { }
}

namespace Live2D.Cubism.Rendering
{
    public enum CubismSortingMode { BackToFrontZ, FrontToBackZ, BackToFrontOrder, FrontToBackOrder }

    public partial class CubismRenderController : MonoBehaviour
    {
        public CubismSortingMode SortingMode { get; }
        public int SortingLayerId { get; }
        public int SortingOrder { get; }
    }

    /// <summary>One drawable's renderer: its colours and local sorting order are kept.</summary>
    public partial class CubismRenderer : MonoBehaviour
    {
        public Color Color { get; set; } = Color.white;
        public Color MultiplyColor { get; set; } = Color.white;
        public Color LastMultiplyColor { get; set; } = Color.white;
        public bool OverwriteFlagForDrawableMultiplyColors { get; set; }
        public int LocalSortingOrder { get; set; }
        public MeshRenderer MeshRenderer => GetComponent<MeshRenderer>();

        /// <summary>Sends MultiplyColor to the mesh: nothing is drawn here.</summary>
        public void ApplyMultiplyColor() => LastMultiplyColor = MultiplyColor;
    }
}
