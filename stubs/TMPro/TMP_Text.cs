// This project's own stand-in for TextMeshPro's text types (not that package's code): text and its
// values are kept; nothing is drawn. See README.
namespace TMPro
{
    public abstract partial class TMP_Text : UnityEngine.UI.MaskableGraphic { }
    public partial class TextMeshProUGUI : TMP_Text { }
    public partial class TMP_FontAsset : UnityEngine.ScriptableObject { }
}
