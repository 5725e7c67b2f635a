// This project's own stand-in for Unity's rendering types (not Unity's code): drawing is plain, the
// values set on these objects are kept and returned. See README.
namespace UnityEngine
{
    public partial class Sprite : Object { }
    public partial class Material : Object { }
    public partial class Shader : Object { }
    public partial class Renderer : Component { }
    public partial class SpriteRenderer : Renderer { }
    public partial class Camera : Behaviour { }
}
