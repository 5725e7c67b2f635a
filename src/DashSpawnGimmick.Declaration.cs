using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// An empty component, still listed by name among the AotStubs methods.
/// </summary>
public partial class DashSpawnGimmick : MonoBehaviour
{
}
