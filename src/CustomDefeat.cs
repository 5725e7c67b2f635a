using UnityEngine;
using Naninovel;
using Naninovel.Commands;

/// <summary>
/// Both Unity messages are empty, so attaching this component has no effect.
/// </summary>
public class CustomDefeat : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
