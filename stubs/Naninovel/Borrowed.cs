// Types other issues own, borrowed minimally so the story files build (this project's own stand-ins,
// not the packages' code). At merge the owner's members win and these are deleted.
namespace UnityEngine.InputSystem
{
    public partial class Keyboard { } // borrowed: owned by issue 5
}
