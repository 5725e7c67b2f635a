// This project's own stand-in for Unity's UI base types (not Unity's code): values and their events are
// real, layout and drawing are plain. See README.
namespace UnityEngine
{
    public partial class RectTransform : Transform { }
    public partial class Canvas : Behaviour { }
    public partial class CanvasGroup : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour { }
    public abstract partial class BaseInputModule : UIBehaviour { }
}

namespace UnityEngine.UI
{
    public abstract partial class Graphic : EventSystems.UIBehaviour { }
    public abstract partial class MaskableGraphic : Graphic { }
    public partial class Image : MaskableGraphic { }
    public partial class Text : MaskableGraphic { }
    public partial class Selectable : EventSystems.UIBehaviour { }
    public partial class Button : Selectable { }
}
