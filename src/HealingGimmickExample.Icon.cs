using UnityEngine;

/// <summary>
/// Icon picks the editor icon for this component; the class is empty.
/// </summary>
[Icon("Example/HealingGimmickExample")]
public partial class HealingGimmickExample : MonoBehaviour
{
}
