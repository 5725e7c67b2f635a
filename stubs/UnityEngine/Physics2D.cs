// This project's own stand-in for Unity's 2D physics (not Unity's code): queries and trigger/collision
// messages computed from the collider shapes; Rigidbody2D velocity moves bodies on the fixed step.
namespace UnityEngine
{
    public partial class Collider2D : Behaviour { }
    public partial class Rigidbody2D : Component { }
}
