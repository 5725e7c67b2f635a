// This project's own stand-in (not Unity's code): the members of the core's BoundsInt that the
// tilemap callers use. See README.
namespace UnityEngine
{
    public partial struct BoundsInt
    {
        public int x { get => position.x; }
        public int y { get => position.y; }
    }
}
