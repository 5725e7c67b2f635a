using UnityEngine;

/// <summary>
/// Icon sets this component's editor icon from the given path; the class body is empty.
/// </summary>
[Icon("Example/DashSpawnExample")]
public partial class DashSpawnGimmickExample : MonoBehaviour
{
}
