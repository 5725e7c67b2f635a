// This project's own stand-in for Unity's Input System package (not its code): the game only turns a
// PlayerInput component on and off; its devices are not used.
namespace UnityEngine.InputSystem
{
    public class PlayerInput : MonoBehaviour { }
}

namespace UnityEngine.InputSystem.OnScreen
{
    // src/ imports this namespace but names none of its types; this marker only makes it exist.
    internal static class NamespaceMarker { }
}
