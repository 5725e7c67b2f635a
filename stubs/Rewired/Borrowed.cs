// This project's own stand-in (not Unity's code): members of Unity's EventSystems that the Rewired
// integration files need, borrowed until their owner's stand-in is merged.
namespace UnityEngine.EventSystems
{
    public partial class EventSystem : UIBehaviour // borrowed: owned by issue 3
    {
        public static EventSystem current { get; set; } // borrowed: owned by issue 3
        protected virtual void Update() { } // borrowed: owned by issue 3
    }
}
