// Borrowed skeletons of types other stand-in folders own (this project's own stand-ins, not Unity's
// code); at merge the owner's members win and these go.
namespace UnityEngine
{
    public partial class MeshRenderer : Renderer { } // borrowed: owned by issue 6
}
