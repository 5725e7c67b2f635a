// This project's own stand-in for Unity's Animator (not Unity's code): it keeps its parameters and
// current state; clips do not play. See README.
namespace UnityEngine
{
    public partial class Animator : Behaviour { }
}
